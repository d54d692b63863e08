/*
 * Resolves the configured target relative to the agent unit, clears that object's combat target,
 * then succeeds.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_ClearTarget : ScriptNode<Script_ClearTarget>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			GameObject target = TargetUtils.Resolve( conf.target, unit.gameObject );

			// The resolved object must carry a CombatUnit component for this line to work.
			target.GetComponent<CombatUnit>().target = null;

			return BHS.SUCCESS;
		}
	}
}
