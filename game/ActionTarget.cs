/*
 * Value type for one player command; None() gives ability_idx -1 so the empty target names no
 * ability slot.
 */
using UnityEngine;

namespace game
{
	public enum ActionType
	{
		NONE,
		UNIT,
		POSITION,
		ABILITY,
	}

	/// <summary>
	/// A player command: go to a position, attack a unit or use an ability.
	/// </summary>
	public struct ActionTarget
	{
		public ActionType type;
		public Unit unit;
		public Vector3 position;
		public ProtoAbility ability;
		public int ability_idx;
		public bool is_autopilot;

		public static ActionTarget None()
		{
			var at = new ActionTarget();
			at.type = ActionType.NONE;
			at.ability_idx = -1;
			return at;
		}

		public bool Empty()
		{
			return type == ActionType.NONE;
		}

		/// <summary>
		/// Matches by type first, then only on the fields that type uses: two NONE targets are
		/// always equal, and is_autopilot is never compared.
		/// </summary>
		public bool Equal(ActionTarget other)
		{
			if (type != other.type)
				return false;
			switch (type)
			{
				case ActionType.UNIT: return unit == other.unit;
				case ActionType.POSITION: return position == other.position;
				case ActionType.ABILITY: return ability == other.ability && ability_idx == other.ability_idx;
			}
			return true;
		}
	}
}
