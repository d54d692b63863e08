using System;
using System.Collections.Generic;

namespace game {
	/// <summary>
	/// Hands out integer handles for objects without keeping them alive, so a handle can sit in
	/// script memory (a DynVal) in place of the object itself.
	/// </summary>
	public static class WeakRegistry {
		static Dictionary<int, WeakReference> entries = new Dictionary<int, WeakReference>();
		static int last_handle;

		public static int Add(object obj) {
			// Entries whose object is gone are dropped as new ones come in.
			var dead = new List<int>();
			foreach (var e in entries)
				if (!e.Value.IsAlive)
					dead.Add(e.Key);
			for (int i = 0; i < dead.Count; ++i)
				entries.Remove(dead[i]);

			int handle = ++last_handle;
			entries.Add(handle, new WeakReference(obj));
			return handle;
		}
	}
}
