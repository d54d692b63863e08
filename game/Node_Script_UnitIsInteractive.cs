/*
 * Condition node: succeeds while the agent unit's is_interactive is true and fails otherwise.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_UnitIsInteractive : ScriptNode<Script_UnitIsInteractive>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();

			if( !unit.is_interactive )
				return BHS.FAILURE;

			return BHS.SUCCESS;
		}
	}
}
