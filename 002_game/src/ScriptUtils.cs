using UnityEngine;

namespace game {
	public static class ScriptUtils {
		// The comparisons past EQ, by their config value.
		const EnumCompareOp NE = (EnumCompareOp)1;
		const EnumCompareOp LT = (EnumCompareOp)2;
		const EnumCompareOp LE = (EnumCompareOp)3;
		const EnumCompareOp GT = (EnumCompareOp)4;
		const EnumCompareOp GE = (EnumCompareOp)5;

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
			case NE: return a != b;
			case LT: return a < b;
			case LE: return a <= b;
			case GT: return a > b;
			case GE: return a >= b;
			}
			Log.Error("Unknown compare op " + op);
			return false;
		}
	}
}
