using UnityEngine;

namespace game
{
	/// <summary>
	/// Answer of Combat.RequestTargetInfo: err 0 with the target and its attack spot, else the reason.
	/// </summary>
	public struct CombatInfo
	{
		public int err;
		public CombatUnit target;
		public Vector2 target_pos2D;
	}
}
