// Writes the config bundle (Resources/Build/configs/packed_bundle.en) from its readable source (host/configs.json) with the game's own record classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using game;

static class ConfigWriter {
	static readonly Assembly game_asm = typeof(ConfBase).Assembly;

	/// <summary>
	/// The source is a JSON array of records: "class" names the record class, "strid" its key, the
	/// other members set its fields. A string given for a number field is a config key and is
	/// written as that config's id. The id is Configs.ID(strid) unless the record gives one: the
	/// code names some configs by id alone. Each record goes into the bundle as a raw entry
	/// [0, id, CRC28(strid), class id, bin(record)], the array Configs.Load reads: resolved on first
	/// use, and again after a release. With meta_path, the bundle is an extra-config overlay
	/// (ext_cfg/bundle.bytes) and its meta (ext_cfg/meta.bytes) is written too: one
	/// ConfExternalConfigBundleInfo at id 0 with the bundle's checksum, for this client's version.
	/// </summary>
	public static int Write(string src_path, string dst_path, string meta_path = null) {
		using (var doc = JsonDocument.Parse(File.ReadAllText(src_path), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true })) {
			var confs = new List<ConfBase>();
			foreach (var e in doc.RootElement.EnumerateArray()) {
				var conf = (ConfBase)Make(e, typeof(ConfBase));
				if (conf.id == 0) { conf.id = Configs.ID(conf.strid); }
				confs.Add(conf);
			}
			byte[] bundle = Bundle(confs);
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dst_path)));
			File.WriteAllBytes(dst_path, bundle);
			Console.WriteLine("Written " + confs.Count + " configs, " + bundle.Length + " bytes to " + dst_path);
			if (meta_path != null) {
				var meta = new ConfExternalConfigBundleInfo();
				meta.reset();
				meta.checksum = Hash.CRC28(bundle);
				meta.max_client_ver = Settings.VERSION_CODE;
				File.WriteAllBytes(meta_path, Bundle(new List<ConfBase> { meta }));
				Console.WriteLine("Written the overlay's meta to " + meta_path);
			}
		}
		return 0;
	}

	static byte[] Bundle(List<ConfBase> confs) {
		var ms = new MemoryStream();
		var w = new MsgPackDataWriter(ms);
		Check(w.BeginArray(confs.Count));
		foreach (var conf in confs) {
			Check(w.BeginArray(5));
			Check(w.WriteI32(0));
			Check(w.WriteU32(conf.id));
			Check(w.WriteU32(Hash.CRC28(conf.strid)));
			Check(w.WriteI32((int)((IMetaStruct)conf).CLASS_ID()));
			var record = new MemoryStream();
			Check(((IMetaStruct)conf).write(new MsgPackDataWriter(record)));
			WriteBin(ms, record.ToArray());
			Check(w.EndArray());
		}
		Check(w.EndArray());
		return ms.ToArray();
	}

	// msgpack bin 32: 0xc6, the length big-endian, the bytes
	static void WriteBin(Stream s, byte[] bytes) {
		s.WriteByte(0xc6);
		for (int shift = 24; shift >= 0; shift -= 8) { s.WriteByte((byte)(bytes.Length >> shift)); }
		s.Write(bytes, 0, bytes.Length);
	}

	static void Check(MetaIoError err) {
		if (err != MetaIoError.SUCCESS) { throw new Exception("Write error: " + err); }
	}

	static object Make(JsonElement e, Type type) {
		JsonElement cls;
		if (e.TryGetProperty("class", out cls)) {
			type = game_asm.GetType("game." + cls.GetString(), true);
		}
		object obj = Activator.CreateInstance(type);
		// As a read does: reset() gives every field, nested structs too, its empty value.
		if (obj is IMetaStruct) { ((IMetaStruct)obj).reset(); }
		foreach (var p in e.EnumerateObject()) {
			if (p.Name == "class") { continue; }
			var f = type.GetField(p.Name, BindingFlags.Public | BindingFlags.Instance);
			if (f == null) { throw new Exception(type.Name + " has no field " + p.Name); }
			f.SetValue(obj, Value(p.Value, f.FieldType));
		}
		return obj;
	}

	static object Value(JsonElement v, Type type) {
		if (type == typeof(string)) { return v.GetString(); }
		if (type.IsEnum) {
			return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString()) : Enum.ToObject(type, v.GetInt64());
		}
		if (type.IsPrimitive) {
			if (v.ValueKind == JsonValueKind.String) { return Convert.ChangeType(Configs.ID(v.GetString()), type); }
			return Convert.ChangeType(v.GetDouble(), type);
		}
		if (typeof(IList).IsAssignableFrom(type)) {
			var list = (IList)Activator.CreateInstance(type);
			var elem = type.GetGenericArguments()[0];
			foreach (var x in v.EnumerateArray()) { list.Add(Value(x, elem)); }
			return list;
		}
		return Make(v, type);
	}
}
