/*
 * Clears the player's combat target when it points at the agent unit, leaves any other target
 * alone, and always succeeds.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_PlayerClearMeAsTarget : ScriptNode<Script_PlayerClearMeAsTarget>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			if( G.self.player.combat.target == unit )
				G.self.player.combat.target = null;

			return BHS.SUCCESS;
		}
	}
}
