// The engine stand-in's prefab format (instead of Unity's serialized scenes) and the copying that Instantiate does.
// A prefab is `<name>.prefab` under Resources/: one line per object, `path/of/child: Component Component field=value ...`;
// the root's line has the path `.`; a field= after a component sets that component's field or property (a path to an object
// or component of the prefab, a Resources path of another asset, a number, a quoted string, `x,y,z` for vectors, `a,b` for lists
// (`;` between vectors), or the text a type's static Parse(string) reads;
// it goes to the nearest component before it on the line that has that member); active=, tag=, layer=, name= that no such
// component has set the object's own (active= always is); `active=false` is the inactive mark: the object starts hidden (Unity's unticked box) until
// the code shows it with SetActive(true). A path segment may end in ~N to hold a second sibling of the same name
// (`content/txt_level~2` is named txt_level). Lines starting with # are comments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Prefab
	{
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static Dictionary<string, Type> s_types;

		internal static Type FindType(string name)
		{
			for (int pass = 0; pass < 2; pass++)
			{
				if (s_types == null || pass == 1)
				{
					s_types = new Dictionary<string, Type>();
					foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
					{
						Type[] ts; try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(t => t != null).ToArray(); }
						foreach (var t in ts)
							if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
							{
								s_types[t.FullName] = t;
								if (!s_types.ContainsKey(t.Name) || t.Assembly != typeof(Prefab).Assembly) s_types[t.Name] = t;
							}
					}
				}
				if (s_types.TryGetValue(name, out var r)) return r;
			}
			return null;
		}

		internal static List<string> Tokens(string s)
		{
			var r = new List<string>(); var cur = new System.Text.StringBuilder(); bool q = false, any = false;
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (q) { if (c == '\\' && i + 1 < s.Length) cur.Append(s[++i] == 'n' ? '\n' : s[i]); else if (c == '"') q = false; else cur.Append(c); }
				else if (c == '"') { q = true; any = true; }
				else if (char.IsWhiteSpace(c)) { if (cur.Length > 0 || any) r.Add(cur.ToString()); cur.Clear(); any = false; }
				else cur.Append(c);
			}
			if (cur.Length > 0 || any) r.Add(cur.ToString());
			return r;
		}

		internal static GameObject Load(string file, string name)
		{
			bool saved = Engine.LoadingAsset;
			Engine.LoadingAsset = true;
			try
			{
				var root = new GameObject(name, true);
				var byPath = new Dictionary<string, GameObject> { ["."] = root };
				GameObject Obj(string path)
				{
					path = path.Trim().Trim('/');
					if (path == "" || path == ".") return root;
					if (byPath.TryGetValue(path, out var g)) return g;
					int i = path.LastIndexOf('/');
					var parent = i < 0 ? root : Obj(path.Substring(0, i));
					var seg = path.Substring(i + 1);
					int same = seg.IndexOf('~');
					g = new GameObject(same < 0 ? seg : seg.Substring(0, same), true);
					g.transform.SetParentRaw(parent.transform);
					return byPath[path] = g;
				}
				var sets = new List<(GameObject go, Component[] comps, string field, string value)>();
				foreach (var raw in File.ReadAllLines(file))
				{
					var line = raw.Trim();
					if (line.Length == 0 || line.StartsWith("#")) continue;
					int colon = line.IndexOf(':');
					var go = Obj(colon < 0 ? line : line.Substring(0, colon));
					if (colon < 0) continue;
					var comps = new List<Component>();
					foreach (var tok in Tokens(line.Substring(colon + 1)))
					{
						int eq = tok.IndexOf('=');
						if (eq > 0) { sets.Add((go, comps.ToArray(), tok.Substring(0, eq), tok.Substring(eq + 1))); continue; }
						var type = FindType(tok) ?? throw new InvalidDataException($"{file}: no component type '{tok}'");
						comps.Add(go.GetComponent(type) is Component c && type == c.GetType() ? c : go.AddComponent(type));
					}
				}
				foreach (var (g, comps, field, value) in sets)
				{
					var target = field == "active" ? null : comps.Reverse().FirstOrDefault(c => FindMember(c.GetType(), field) != null);
					if (target == null)
					{
						switch (field)
						{
							case "active": g.m_activeSelf = bool.Parse(value); break;
							case "tag": g.tag = value; break;
							case "layer": g.layer = int.TryParse(value, out var l) ? l : LayerMask.NameToLayer(value); break;
							case "name": g.name = value; break;
							default: throw new InvalidDataException($"{file}: no component on '{g.name}' has a member '{field}'");
						}
						continue;
					}
					SetMember(target, field, value, p => byPath.TryGetValue(p.Trim('/') == "" ? "." : p.Trim('/'), out var o) ? o : null, file);
				}
				return root;
			}
			finally { Engine.LoadingAsset = saved; }
		}

		static MemberInfo FindMember(Type type, string member)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				var f = t.GetField(member, Inst | BindingFlags.DeclaredOnly);
				if (f != null) return f;
				var p = t.GetProperty(member, Inst | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) return p;
			}
			return null;
		}
		static void SetMember(object target, string member, string value, Func<string, GameObject> find, string file)
		{
			var m = FindMember(target.GetType(), member);
			if (m is FieldInfo f) f.SetValue(target, Parse(f.FieldType, value, find, file));
			else if (m is PropertyInfo p) p.SetValue(target, Parse(p.PropertyType, value, find, file));
		}

		static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
		static object Parse(Type type, string v, Func<string, GameObject> find, string file)
		{
			if (v == "null") return null;
			if (type == typeof(string)) return v;
			if (type.IsEnum) return Enum.Parse(type, v.Replace('|', ','), true);
			if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(v, type, CultureInfo.InvariantCulture);
			if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
			{
				var et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				var items = v.Length == 0 ? new string[0] : v.Split(et.IsValueType && !et.IsPrimitive && !et.IsEnum ? ';' : ',');
				var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
				foreach (var i in items) list.Add(Parse(et, i, find, file));
				if (!type.IsArray) return list;
				var arr = Array.CreateInstance(et, list.Count); list.CopyTo(arr, 0); return arr;
			}
			var n = v.Split(',');
			if (type == typeof(Vector2)) return new Vector2(F(n[0]), F(n[1]));
			if (type == typeof(Vector3)) return new Vector3(F(n[0]), F(n[1]), n.Length > 2 ? F(n[2]) : 0f);
			if (type == typeof(Vector4)) return new Vector4(F(n[0]), F(n[1]), F(n[2]), F(n[3]));
			if (type == typeof(Quaternion)) return n.Length == 3 ? Quaternion.Euler(F(n[0]), F(n[1]), F(n[2])) : new Quaternion(F(n[0]), F(n[1]), F(n[2]), F(n[3]));
			if (type == typeof(Color)) return new Color(F(n[0]), F(n[1]), F(n[2]), n.Length > 3 ? F(n[3]) : 1f);
			if (type == typeof(Rect)) return new Rect(F(n[0]), F(n[1]), F(n[2]), F(n[3]));
			if (typeof(Object).IsAssignableFrom(type))
			{
				var go = find(v);
				if (go != null)
				{
					if (type == typeof(GameObject) || type == typeof(Object)) return go;
					return go.GetComponent(type) ?? throw new InvalidDataException($"{file}: '{v}' has no {type.Name}");
				}
				return Resources.Load(v, type == typeof(Object) ? typeof(Object) : type) ?? throw new InvalidDataException($"{file}: no object or resource '{v}'");
			}
			var parse = type.GetMethod("Parse", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
			if (parse != null && parse.ReturnType == type) return parse.Invoke(null, new object[] { v });
			throw new InvalidDataException($"{file}: can't set a {type.Name} from '{v}'");
		}
	}

	internal static class Cloner
	{
		const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, Transform parent)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.m_activeSelf = src.m_activeSelf;
			map[src] = g; map[src.transform] = g.transform;
			if (parent != null) g.transform.SetParentRaw(parent);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (var c in src.m_components)
				if (!(c is Transform) && !c.m_destroyed) map[c] = g.AddComponentSilent(c.GetType());
			foreach (Transform ch in src.transform) CloneTree(ch.gameObject, map, g.transform);
			return g;
		}

		internal static void FixRefs(Dictionary<Object, Object> map)
		{
			foreach (var kv in map.ToList())
			{
				if (!(kv.Key is Component src) || src is Transform) continue;
				for (var t = src.GetType(); t != null && t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(Inst))
					{
						if (f.IsInitOnly || f.IsLiteral || f.IsNotSerialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
						// Fields of this assembly's own engine types are copied whatever their
						// visibility, while Behaviour and MonoBehaviour give only m_enabled;
						// fields of other types are copied only when public or [SerializeField]
						// and of a type Serialized accepts, as Unity's serializer picks them.
						bool engineBase = t == typeof(Behaviour) || t == typeof(MonoBehaviour);
						if (engineBase) { if (f.Name != "m_enabled") continue; }
						else if (t.Assembly != typeof(Cloner).Assembly && (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || !Serialized(f.FieldType))) continue;
						f.SetValue(kv.Value, Copy(f.GetValue(src), map));
					}
			}
		}

		// The field types Unity keeps in a prefab (others start afresh in a copy, from the field's initializer).
		static bool Serialized(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return t.GetArrayRank() == 1 && Serialized(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
			if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
			return !t.IsGenericType && !t.IsAbstract && !t.IsInterface && t.IsDefined(typeof(SerializableAttribute), false);
		}

		static object Copy(object v, Dictionary<Object, Object> map)
		{
			switch (v)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case string _: return v;
				case Array a:
					var na = (Array)a.Clone();
					for (int i = 0; i < na.Length; i++) na.SetValue(Copy(na.GetValue(i), map), i);
					return na;
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var nl = (IList)Activator.CreateInstance(v.GetType());
					foreach (var i in l) nl.Add(Copy(i, map));
					return nl;
				default:
					var type = v.GetType();
					if (type.IsPrimitive || type.IsEnum || !type.IsDefined(typeof(SerializableAttribute), false) || type.Namespace == "UnityEngine") return v;
					object copy;
					try { copy = Activator.CreateInstance(type, true); } catch (MissingMethodException) { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type); }
					for (var t = type; t != null && t != typeof(object); t = t.BaseType)
						foreach (var f in t.GetFields(Inst))
							if (!f.IsLiteral && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serialized(f.FieldType)) f.SetValue(copy, Copy(f.GetValue(v), map));
					return copy;
			}
		}
	}
}
