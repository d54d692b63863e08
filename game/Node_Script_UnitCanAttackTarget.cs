/*
 * Succeeds when the unit has a combat target it can attack, with check_sector passed on as the
 * facing check.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_UnitCanAttackTarget : ScriptNode<Script_UnitCanAttackTarget>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();

			Unit target = unit.combat.target;
			if( target == null )
				return BHS.FAILURE;

			// A positive radius overrides the reach together with radius_min; otherwise the
			// CanAttack overload without radii is used.
			if( conf.radius > 0 )
			{
				if( !unit.combat.CanAttack( target, conf.radius, conf.radius_min, conf.check_sector == 1 ) )
					return BHS.FAILURE;
			}
			else
			{
				if( !unit.combat.CanAttack( target, conf.check_sector == 1 ) )
					return BHS.FAILURE;
			}

			return BHS.SUCCESS;
		}
	}
}
