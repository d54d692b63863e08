/*
 * Makes the agent unit fight whatever the player is targeting, falls back to the unit's own
 * FindTarget when the player has none, and fails when neither gives a target.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_CopyPlayerTarget : ScriptNode<Script_CopyPlayerTarget>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			Unit prev = unit.combat.target;

			Unit player_target = G.self.player.combat.target;

			if( player_target == null )
				player_target = unit.combat.FindTarget();

			if( player_target == null )
				return BHS.FAILURE;

			// Already on this target, so it succeeds without repeating the screen check.
			if( player_target == prev )
				return BHS.SUCCESS;

			// With screen_check set, both units must be at least partly inside the world camera
			// view before the target is switched.
			if( unit.combat.screen_check )
			{
				if( !G.self.wcamera.IsPartiallyInBounds( unit ) || !G.self.wcamera.IsPartiallyInBounds( player_target ) )
				{
					return BHS.FAILURE;
				}
			}

			unit.combat.target = player_target;

			return BHS.SUCCESS;
		}
	}
}
