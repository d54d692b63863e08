using System;
using System.Collections.Generic;
using System.Reflection;

namespace game
{
	/// <summary>
	/// The class id registry: every record type of this assembly by its static STATIC_CLASS_ID.
	/// </summary>
	public static class AutogenBundle
	{
		static readonly Dictionary<int, Type> types = Collect();

		static Dictionary<int, Type> Collect()
		{
			var map = new Dictionary<int, Type>();
			foreach(var t in typeof(IMetaStruct).Assembly.GetTypes())
			{
				if(t.IsInterface || t.IsAbstract || !typeof(IMetaStruct).IsAssignableFrom(t))
					continue;
				var f = t.GetField("STATIC_CLASS_ID", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if(f != null)
					map[(int)Convert.ToUInt32(f.GetValue(null))] = t;
			}
			return map;
		}

		/// <summary>The record type with this class id, or null.</summary>
		public static Type id2type(int class_id)
		{
			Type t;
			return types.TryGetValue(class_id, out t) ? t : null;
		}

		/// <summary>A new record of this class id, or null for an unknown id.</summary>
		public static IMetaStruct createById(int class_id)
		{
			var t = id2type(class_id);
			return t == null ? null : (IMetaStruct)Activator.CreateInstance(t);
		}
	}
}
