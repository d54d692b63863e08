/*
 * Checks whether the configured target stands in a hit area placed at pos relative to the agent.
 * The area is a cone along the agent's forward when sector is strictly between 0 and 360,
 * otherwise a circle.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_TargetLocatedInHitArea : ScriptNode<Script_TargetLocatedInHitArea>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();

			Unit target = null;
			Vector3 pos = PosUtils.Apply( conf.pos, unit.transform );
			Vector3 target_pos = Vector3.zero;

			if( conf.target.type != TargetUtils.TypeValue.Undefined )
			{
				target = TargetUtils.Resolve( conf.target, unit.gameObject ).AsComponent<Unit>();
			}

			if( target == null )
				return BHS.FAILURE;

			target_pos = target.transform.position;

			if( conf.sector > 0 && conf.sector < 360 )
			{
					
				if( !Combat.IsAttackSectorOk( pos, unit.transform.forward, conf.radius, 0, conf.sector, target.combat ) )
					return BHS.FAILURE;
			}
			else if( !Collision.TestCircles( pos.FromXZ(), conf.radius + 0.25f, target_pos.FromXZ(), 1f ) )
				return BHS.FAILURE;

			return BHS.SUCCESS;
		}
	}
}
