using UnityEngine;

namespace game {
	/// <summary>
	/// Rotations of script configs, and turning units. A ConfRotation is resolved against the
	/// agent's transform by its type; var is a memory variable holding a quaternion as a Vector4,
	/// sval an object path.
	/// </summary>
	public static class RotationUtils {

		/// <summary>
		/// The rotation, or the agent's own rotation when it cannot be resolved.
		/// </summary>
		public static Quaternion Apply(ConfRotation r, Transform t) {
			Quaternion res = t != null ? t.rotation : Quaternion.identity;
			TryApply(r, t, ref res);
			return res;
		}

		/// <summary>
		/// Turns dst to the rotation; dst keeps its rotation when none is given or resolved.
		/// </summary>
		public static void Apply(ConfRotation r, Transform t, ref Transform dst) {
			Quaternion rot = dst.rotation;
			if (TryApply(r, t, ref rot))
				dst.rotation = rot;
		}

		static bool TryApply(ConfRotation r, Transform t, ref Quaternion res) {
			switch (r.type) {
			case EnumRotationType.CURRENT:
				if (t == null)
					return false;
				res = t.rotation;
				return true;
			case EnumRotationType.VAR: {
				Memory mem = t != null ? t.GetComponent<Memory>() : null;
				DynVal val;
				if (mem == null || r.var == null || !mem.TryGet(r.var, out val))
					return false;
				Vector4 v = val.v;
				res = new Quaternion(v.x, v.y, v.z, v.w);
				return true;
			}
			case EnumRotationType.OBJECT: {
				GameObject go = ScriptUtils.ResolvePath(r.sval);
				if (go == null)
					return false;
				res = go.transform.rotation;
				return true;
			}
			case EnumRotationType.PLAYER:
				if (G.self == null || G.self.player == null)
					return false;
				res = G.self.player.transform.rotation;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Turns the unit about the up axis towards a direction at speed degrees a second. Returns 1
		/// when it already faced it within angle_threshold degrees (nothing turned), else 0.
		/// </summary>
		public static int RotateTowards(Unit u, Vector3 dir, float dt, float speed, float angle_threshold = 0f) {
			dir.y = 0;
			if (dir.sqrMagnitude < 1e-8f)
				return 1;
			return Rotate(u, Quaternion.LookRotation(dir), dt, speed, angle_threshold);
		}

		/// <summary>
		/// Turns the unit towards a rotation at speed degrees a second. Returns 1 when it already had
		/// it within angle_threshold degrees (nothing turned), else 0.
		/// </summary>
		public static int Rotate(Unit u, Quaternion rot, float dt, float speed, float angle_threshold = 0f) {
			Transform t = u.transform;
			if (Quaternion.Angle(t.rotation, rot) <= angle_threshold)
				return 1;
			t.rotation = Quaternion.RotateTowards(t.rotation, rot, speed * dt);
			return 0;
		}
	}
}
