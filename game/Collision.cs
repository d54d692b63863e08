using UnityEngine;

/// <summary>
/// The game's 2D/3D overlap tests. It stands in the global namespace, as the callers' using alias
/// (Collision.CollisionType) needs, and so it is found before UnityEngine.Collision in files that
/// use UnityEngine. Planar tests work on (x, z) ground positions held in Vector2s; angles are in
/// degrees, measured around the up axis from +Z towards +X.
/// </summary>
public static class Collision {
	public enum CollisionType {
		NONE,
		CIRCLE,
		SECTOR,
		OBB,
		SPHERE,
	}

	/// <summary>
	/// True when the circles touch or overlap; a negative total radius never does.
	/// </summary>
	public static bool TestCircles(Vector2 c1, float r1, Vector2 c2, float r2) {
		float r = r1 + r2;
		if (r < 0)
			return false;
		return (c1 - c2).sqrMagnitude <= r * r;
	}

	public static bool TestSpheres(Vector3 c1, float r1, Vector3 c2, float r2) {
		float r = r1 + r2;
		if (r < 0)
			return false;
		return (c1 - c2).sqrMagnitude <= r * r;
	}

	/// <summary>
	/// A sector with its apex at pos, the given radius, facing heading and opening angle degrees in
	/// all (half to each side), against a circle.
	/// </summary>
	public static bool TestSectorVsCircle(Vector2 pos, float radius, Vector2 heading, float angle, Vector2 c, float r) {
		if (radius <= 0 || r < 0)
			return false;
		if (!TestCircles(pos, radius, c, r))
			return false;
		Vector2 d = c - pos;
		if (d.sqrMagnitude <= r * r)
			return true;
		float half = angle * 0.5f;
		if (half >= 180f)
			return true;
		if (heading.sqrMagnitude == 0)
			return false;
		float dir = Mathf.Atan2(heading.x, heading.y) * Mathf.Rad2Deg;
		float to_c = Mathf.Atan2(d.x, d.y) * Mathf.Rad2Deg;
		if (Mathf.Abs(Mathf.DeltaAngle(dir, to_c)) <= half)
			return true;
		// Outside the opening, the circle can still cross one of the two edges.
		return SegmentVsCircle(pos, pos + Dir(dir - half) * radius, c, r)
			|| SegmentVsCircle(pos, pos + Dir(dir + half) * radius, c, r);
	}

	/// <summary>
	/// A box on the ground centred at center, width across and length along its heading, turned
	/// by angle degrees, against a circle at c (ground x, z).
	/// </summary>
	public static bool SimpleOBBvsCircle(Vector3 center, float width, float length, float angle, Vector2 c, float r) {
		if (r < 0)
			return false;
		float a = angle * Mathf.Deg2Rad;
		float sin = Mathf.Sin(a), cos = Mathf.Cos(a);
		float dx = c.x - center.x, dz = c.y - center.z;
		// Into the box's frame: z along the heading (sin a, cos a), x to its right.
		float lz = dx * sin + dz * cos;
		float lx = dx * cos - dz * sin;
		float hx = width * 0.5f, hz = length * 0.5f;
		float px = Mathf.Clamp(lx, -hx, hx) - lx;
		float pz = Mathf.Clamp(lz, -hz, hz) - lz;
		return px * px + pz * pz <= r * r;
	}

	/// <summary>
	/// Where the segment p0-p1 first meets the box min-max, found by clipping against its slabs.
	/// </summary>
	public static bool IntersectLineAABB(Vector3 p0, Vector3 p1, Vector3 min, Vector3 max, ref Vector3 point) {
		Vector3 d = p1 - p0;
		float t0 = 0f, t1 = 1f;
		for (int i = 0; i < 3; ++i) {
			float o = p0[i], dir = d[i];
			if (Mathf.Abs(dir) < 1e-8f) {
				if (o < min[i] || o > max[i])
					return false;
				continue;
			}
			float ta = (min[i] - o) / dir, tb = (max[i] - o) / dir;
			if (ta > tb) {
				float t = ta;
				ta = tb;
				tb = t;
			}
			if (ta > t0)
				t0 = ta;
			if (tb < t1)
				t1 = tb;
			if (t0 > t1)
				return false;
		}
		point = p0 + d * t0;
		return true;
	}

	static Vector2 Dir(float deg) {
		float a = deg * Mathf.Deg2Rad;
		return new Vector2(Mathf.Sin(a), Mathf.Cos(a));
	}

	static bool SegmentVsCircle(Vector2 a, Vector2 b, Vector2 c, float r) {
		Vector2 ab = b - a;
		float len2 = ab.sqrMagnitude;
		float t = len2 > 0 ? Mathf.Clamp01(Vector2.Dot(c - a, ab) / len2) : 0f;
		return (a + ab * t - c).sqrMagnitude <= r * r;
	}
}
