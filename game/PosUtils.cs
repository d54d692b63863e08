using UnityEngine;
using Pathfinding;

namespace game {
	/// <summary>
	/// Positions of script configs and the navigation limits on them. A ConfPosition is resolved
	/// against the agent's transform by its type; x, y, z are an offset (or the point itself for
	/// ABSOLUTE, LOCAL and ViewportB), var a memory variable, sval a path or bone name.
	/// </summary>
	public static class PosUtils {
		public static class TypeValue {
			public const EnumPositionType Undefined = EnumPositionType.NotSet;
		}

		/// <summary>
		/// The position, or the agent's own position when it cannot be resolved.
		/// </summary>
		public static Vector3 Apply(ConfPosition p, Transform t) {
			Vector3 res = t.position;
			TryApply(p, t, ref res);
			return res;
		}

		/// <summary>
		/// Sets res to the position; res is left as it was when the position cannot be resolved.
		/// </summary>
		public static void Apply(ConfPosition p, Transform t, ref Vector3 res) {
			TryApply(p, t, ref res);
		}

		/// <summary>
		/// Moves dst to the position; dst stays where it is when the position cannot be resolved.
		/// </summary>
		public static void Apply(ConfPosition p, Transform t, ref Transform dst) {
			Vector3 pos = dst.position;
			if (TryApply(p, t, ref pos))
				dst.position = pos;
		}

		public static bool TryApply(ConfPosition p, Transform t, ref Vector2 res) {
			Vector3 v = Vector3.zero;
			if (!TryApply(p, t, ref v))
				return false;
			res = v.FromXZ();
			return true;
		}

		public static bool TryApply(ConfPosition p, Transform t, ref Vector3 res) {
			Vector3 offset = new Vector3(p.x, p.y, p.z);
			Transform base_t;
			switch (p.type) {
			case EnumPositionType.CURRENT:
				if (t == null)
					return false;
				res = t.position + offset;
				return true;
			case EnumPositionType.ABSOLUTE:
				res = offset;
				return true;
			case EnumPositionType.LOCAL:
				if (t == null)
					return false;
				res = t.TransformPoint(offset);
				return true;
			case EnumPositionType.VAR: {
				Memory mem = t != null ? t.GetComponent<Memory>() : null;
				DynVal val;
				if (mem == null || p.var == null || !mem.TryGet(p.var, out val))
					return false;
				res = (Vector3)val + offset;
				return true;
			}
			case EnumPositionType.OBJECT: {
				GameObject go = ScriptUtils.ResolvePath(p.sval);
				if (go == null)
					return false;
				res = go.transform.position + offset;
				return true;
			}
			case EnumPositionType.BONE:
			case EnumPositionType.BoneOnFrontUI:
			case EnumPositionType.BoneGlobalUI:
				base_t = t != null ? (string.IsNullOrEmpty(p.sval) ? t : t.FindRecursive(p.sval)) : null;
				if (base_t == null)
					return false;
				res = base_t.position + offset;
				return true;
			case EnumPositionType.PLAYER:
				if (G.self == null || G.self.player == null)
					return false;
				res = G.self.player.transform.position + offset;
				return true;
			case EnumPositionType.TARGET: {
				CombatUnit cu = t != null ? t.GetComponent<CombatUnit>() : null;
				if (cu == null || cu.cutarget == null)
					return false;
				res = cu.cutarget.transform.position + offset;
				return true;
			}
			case EnumPositionType.ViewportB: {
				Camera cam = Camera.main;
				if (cam == null)
					return false;
				res = cam.ViewportToWorldPoint(offset);
				return true;
			}
			}
			return false;
		}

		/// <summary>
		/// Whether a unit may stand at pos where the nodes tagged with these bits are barred (Combat's
		/// attack spots bar UNIT): the ground's own tag, LAND, is not.
		/// </summary>
		public static bool IsTraversablePosition(Vector3 pos, int barred_bits) {
			return MayStandAt(pos, ~barred_bits);
		}

		/// <summary>
		/// Whether a unit with these nav tag bits may stand at pos: the nearest graph node is
		/// walkable, carries one of the tags and lies within a node's size of pos. Without a graph
		/// every position is.
		/// </summary>
		static bool MayStandAt(Vector3 pos, int tag_bits) {
			AstarPath astar = AstarPath.active;
			if (astar == null)
				return true;
			NNInfo nn = astar.GetNearest(pos, NNConstraint.None);
			if (nn.node == null)
				return true;
			if (!nn.node.Walkable || ((tag_bits >> (int)nn.node.Tag) & 1) == 0)
				return false;
			Vector3 np = (Vector3)nn.node.position;
			return new Vector2(np.x - pos.x, np.z - pos.z).magnitude <= NodeSize();
		}

		/// <summary>
		/// The nearest position to pos that a unit with these nav tag bits may stand on.
		/// </summary>
		public static Vector3 CapNavPosition(Vector3 pos, int tag_bits) {
			AstarPath astar = AstarPath.active;
			if (astar == null || MayStandAt(pos, tag_bits))
				return pos;
			var c = new NNConstraint();
			c.constrainWalkability = true;
			c.walkable = true;
			c.constrainTags = true;
			c.tags = tag_bits;
			NNInfo nn = astar.GetNearest(pos, c);
			if (nn.node == null)
				return pos;
			Vector3 np = (Vector3)nn.node.position;
			return new Vector3(np.x, pos.y, np.z);
		}

		public static Vector3 CapNavPosition(Vector3 pos, EnumNavTag tag) {
			return CapNavPosition(pos, tag.ToBit());
		}

		public static Vector3 CapNavPosition(Unit u, Vector3 pos) {
			return CapNavPosition(pos, u.nav_tags_bits);
		}

		/// <summary>
		/// The last position on the straight way from one point to another, in steps of half a node,
		/// that a unit with these nav tag bits may stand on; the start capped when none is.
		/// </summary>
		public static Vector3 CapNavPosition(Vector3 from, Vector3 to, int tag_bits) {
			float step = NodeSize() * 0.5f;
			float dist = Vector3.Distance(from, to);
			int steps = Mathf.Max(1, Mathf.CeilToInt(dist / step));
			Vector3 last = Vector3.zero;
			bool found = false;
			for (int i = 0; i <= steps; ++i) {
				Vector3 p = Vector3.Lerp(from, to, (float)i / steps);
				if (MayStandAt(p, tag_bits)) {
					last = p;
					found = true;
				} else if (found) {
					break;
				}
			}
			return found ? last : CapNavPosition(from, tag_bits);
		}

		/// <summary>
		/// A random point in the zone that a walking unit may stand on and that is at least
		/// min_gap away from every unit, trying up to attempts points; the last one tried otherwise.
		/// </summary>
		public static Vector3 RandomPosInZone(SpawnZone zone, float min_gap, int attempts) {
			Vector3 pos = zone.RandomPos();
			for (int i = 0; i < attempts; ++i) {
				pos = zone.RandomPos();
				if (MayStandAt(pos, EnumNavTag.LAND.ToBit()) && IsFree(pos, min_gap))
					break;
			}
			return pos;
		}

		/// <summary>
		/// A point offset beyond the screen edge nearest to pos (nearest true) or farthest from it,
		/// on the ground level of pos; the offset is in viewport units. False without a camera.
		/// </summary>
		public static bool NearestScreenBoundaryPos(Vector3 pos, float offset, bool nearest, ref Vector3 res) {
			Camera cam = Camera.main;
			if (cam == null)
				return false;
			Vector3 vp = cam.WorldToViewportPoint(pos);
			Vector2[] edges = {
				new Vector2(-offset, Mathf.Clamp01(vp.y)),
				new Vector2(1f + offset, Mathf.Clamp01(vp.y)),
				new Vector2(Mathf.Clamp01(vp.x), -offset),
				new Vector2(Mathf.Clamp01(vp.x), 1f + offset),
			};
			int best = 0;
			float best_d = 0;
			for (int i = 0; i < edges.Length; ++i) {
				float d = (edges[i] - new Vector2(vp.x, vp.y)).sqrMagnitude;
				if (i == 0 || (nearest ? d < best_d : d > best_d)) {
					best = i;
					best_d = d;
				}
			}
			Ray ray = cam.ViewportPointToRay(new Vector3(edges[best].x, edges[best].y, 0));
			var ground = new Plane(Vector3.up, pos);
			float enter;
			if (!ground.Raycast(ray, out enter))
				return false;
			res = ray.GetPoint(enter);
			return true;
		}

		static bool IsFree(Vector3 pos, float min_gap) {
			if (G.self == null)
				return true;
			for (int i = 0; i < G.self.units.Count; ++i)
				if ((G.self.units[i].transform.position - pos).sqrMagnitude < min_gap * min_gap)
					return false;
			return true;
		}

		static float NodeSize() {
			AstarPath astar = AstarPath.active;
			GridGraph gg = astar != null ? astar.astarData.gridGraph : null;
			return gg != null ? gg.nodeSize : 1f;
		}
	}
}
