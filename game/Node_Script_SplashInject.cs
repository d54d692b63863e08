/*
 * Injects a script into each matching unit within radius of a position, skips heavier units when
 * check_mass is 1, and succeeds at once.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_SplashInject : ScriptNode<Script_SplashInject>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit u = agent.AsComponent<Unit>();
			Transform t = agent.AsComponent<Transform>();
			Vector3 target_pos = Vector3.zero;

			if( conf.pos.type != PosUtils.TypeValue.Undefined )
			{
				PosUtils.Apply( conf.pos, t, ref target_pos );
			}
			else
			{
				target_pos = t.position;
			}

			HList<Unit> targets = ScriptUtils.GetUnitsByMatcher( u, conf.matcher );

			for( int i = 0; i < targets.Count; i++ )
			{
				Unit target = targets[ i ];

				// A radius of 0 or less skips the distance test, so every matched unit qualifies.
				if( conf.radius > 0 && Combat.IsAttackDistanceOk( target_pos, conf.radius, 0, target.combat ) == false )
					continue;

				if( conf.check_mass == 1 && u.mass < target.mass )
					continue;

				// Keyed by the script config's hash, so repeated injections of the same script
				// share one id. The last argument is true when the agent is a live GameObject.
				target.ai.AddUnique( Script.MakeSequence( conf.inject_script ),
					conf.inject_script.GetHashCode(),
					( agent as GameObject ) == true );
			}

			return BHS.SUCCESS;
		}
	}
}
