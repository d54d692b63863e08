// Stand-in for the Unity JSONObject library (the parser the sign-in plugins' answers go through): parses JSON text into a tree.
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL, BAKED }
	public Type type = Type.NULL;
	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();
	public string str;
	public float n;
	public bool b;
	public int Count => list.Count;
	public bool IsNull => type == Type.NULL;

	public JSONObject() { }
	public JSONObject(Type t) { type = t; }
	public JSONObject(string json)
	{
		if (string.IsNullOrEmpty(json)) return;
		try { using (var doc = JsonDocument.Parse(json)) From(doc.RootElement); }
		catch (JsonException) { type = Type.NULL; }
	}
	JSONObject(JsonElement e) { From(e); }
	void From(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object: type = Type.OBJECT; foreach (var p in e.EnumerateObject()) { keys.Add(p.Name); list.Add(new JSONObject(p.Value)); } break;
			case JsonValueKind.Array: type = Type.ARRAY; foreach (var i in e.EnumerateArray()) list.Add(new JSONObject(i)); break;
			case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
			case JsonValueKind.Number: type = Type.NUMBER; n = (float)e.GetDouble(); break;
			case JsonValueKind.True: type = Type.BOOL; b = true; break;
			case JsonValueKind.False: type = Type.BOOL; b = false; break;
			default: type = Type.NULL; break;
		}
	}
	public JSONObject GetField(string name) { int i = keys.IndexOf(name); return type == Type.OBJECT && i >= 0 ? list[i] : null; }
	public bool HasField(string name) => GetField(name) != null;
	public JSONObject this[int index] => list[index];
	public JSONObject this[string name] => GetField(name);
	public override string ToString()
	{
		switch (type)
		{
			case Type.STRING: return JsonSerializer.Serialize(str);
			case Type.NUMBER: return n.ToString(CultureInfo.InvariantCulture);
			case Type.BOOL: return b ? "true" : "false";
			case Type.ARRAY: return "[" + string.Join(",", list) + "]";
			case Type.OBJECT:
				var parts = new List<string>();
				for (int i = 0; i < keys.Count; i++) parts.Add(JsonSerializer.Serialize(keys[i]) + ":" + list[i]);
				return "{" + string.Join(",", parts) + "}";
			// A BAKED object prints as null here, though the library prints its str text as it
			// stands.
			default: return "null";
		}
	}
}
