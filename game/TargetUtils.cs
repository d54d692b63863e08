using UnityEngine;

namespace game {
	/// <summary>
	/// Targets of script configs: a ConfTarget is resolved against the agent by its type; var is a
	/// memory variable holding a unit's instance id, sval an object path.
	/// </summary>
	public static class TargetUtils {
		public static class TypeValue {
			public const EnumTargetType Undefined = EnumTargetType.NONE;
		}

		/// <summary>
		/// The target object, or null when there is none.
		/// </summary>
		public static GameObject Resolve(ConfTarget target, GameObject agent) {
			switch (target.type) {
			case EnumTargetType.SELF:
				return agent;
			case EnumTargetType.PLAYER:
				return G.self != null && G.self.player != null ? G.self.player.gameObject : null;
			case EnumTargetType.VAR: {
				Memory mem = agent != null ? agent.GetComponent<Memory>() : null;
				DynVal val;
				if (mem == null || target.var == null || !mem.TryGet(target.var, out val))
					return null;
				return FindById(val.i);
			}
			case EnumTargetType.PATH:
				return ScriptUtils.ResolvePath(target.sval);
			case EnumTargetType.TARGET: {
				CombatUnit cu = agent != null ? agent.GetComponent<CombatUnit>() : null;
				return cu != null && cu.cutarget != null ? cu.cutarget.gameObject : null;
			}
			case EnumTargetType.LAST_HITTER: {
				CombatUnit cu = agent != null ? agent.GetComponent<CombatUnit>() : null;
				return cu != null ? cu.last_hitter.ptr : null;
			}
			}
			return null;
		}

		/// <summary>
		/// The unit, chest or script target whose component or game object has that instance id.
		/// </summary>
		static GameObject FindById(int id) {
			if (G.self == null)
				return null;
			for (int i = 0; i < G.self.units.Count; ++i) {
				Unit u = G.self.units[i];
				if (u.GetInstanceID() == id || u.gameObject.GetInstanceID() == id)
					return u.gameObject;
			}
			for (int i = 0; i < G.self.chests.Count; ++i) {
				Chest c = G.self.chests[i];
				if (c.GetInstanceID() == id || c.gameObject.GetInstanceID() == id)
					return c.gameObject;
			}
			for (int i = 0; i < G.self.script_targets.Count; ++i) {
				ScriptTarget st = G.self.script_targets[i];
				if (st.GetInstanceID() == id || st.gameObject.GetInstanceID() == id)
					return st.gameObject;
			}
			return null;
		}
	}
}
