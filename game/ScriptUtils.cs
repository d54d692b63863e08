using UnityEngine;

namespace game {
	public static class ScriptUtils {

		/// <summary>
		/// The units in play that the matcher accepts, seen from self.
		/// </summary>
		public static HList<Unit> GetUnitsByMatcher(Unit self, ConfMatcher conf) {
			var res = new HList<Unit>();
			UnitMatcher matcher = UnitMatcher.Create(self, conf);
			for (int i = 0; i < G.self.units.Count; ++i) {
				Unit u = G.self.units[i];
				if (matcher.Match(u))
					res.Add(u);
			}
			return res;
		}

		/// <summary>
		/// An object of the current location by path ("a/b") or, failing that, by name at any depth,
		/// hidden ones included; else searched globally.
		/// </summary>
		public static GameObject ResolvePath(string path) {
			if (string.IsNullOrEmpty(path))
				return null;
			if (G.self != null && G.self.curr_loc != null) {
				Transform root = G.self.curr_loc.transform;
				Transform t = root.Find(path);
				if (t == null && path.IndexOf('/') < 0)
					t = root.FindRecursive(path);
				if (t != null)
					return t.gameObject;
			}
			return ObjectSearchRef.Resolve(path);
		}

		public static bool Compare(float a, float b, EnumCompareOp op) {
			switch (op) {
			case EnumCompareOp.EQ: return a == b;
			case EnumCompareOp.NE: return a != b;
			case EnumCompareOp.LT: return a < b;
			case EnumCompareOp.LE: return a <= b;
			case EnumCompareOp.GT: return a > b;
			case EnumCompareOp.GE: return a >= b;
			}
			Log.Error("Unknown compare op " + op);
			return false;
		}
	}
}
