using UnityEngine;

namespace game {
	public static class MathUtils {
		/// <summary>
		/// The signed angle in degrees from one direction to another around an axis, both taken in
		/// the plane normal to it; positive is clockwise looking down the axis.
		/// </summary>
		public static float AngleAroundAxis(Vector3 from, Vector3 to, Vector3 axis) {
			from = Vector3.ProjectOnPlane(from, axis);
			to = Vector3.ProjectOnPlane(to, axis);
			float angle = Vector3.Angle(from, to);
			return Vector3.Dot(axis, Vector3.Cross(from, to)) < 0 ? -angle : angle;
		}

		public static Bounds MakeBounds(Vector3 min, Vector3 max) {
			var b = new Bounds();
			b.SetMinMax(min, max);
			return b;
		}
	}
}
