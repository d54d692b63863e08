using UnityEngine;

namespace game {
	/// <summary>
	/// Finds scene objects by path ("root/child") or name.
	/// </summary>
	public static class ObjectSearchRef {
		/// <summary>
		/// An active object at that path or with that name anywhere; else one below the game's own
		/// object or the current location, hidden ones included.
		/// </summary>
		public static GameObject Resolve(string path) {
			if (string.IsNullOrEmpty(path))
				return null;
			GameObject go = GameObject.Find(path);
			if (go != null)
				return go;
			if (G.self == null)
				return null;
			Transform[] roots = { G.self.transform, G.self.curr_loc != null ? G.self.curr_loc.transform : null };
			for (int i = 0; i < roots.Length; ++i) {
				if (roots[i] == null)
					continue;
				Transform t = roots[i].Find(path);
				if (t == null && path.IndexOf('/') < 0)
					t = roots[i].FindRecursive(path);
				if (t != null)
					return t.gameObject;
			}
			return null;
		}
	}
}
