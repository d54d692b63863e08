/*
 * Condition node: succeeds while the agent unit's is_active is true and fails otherwise.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_UnitIsActive : ScriptNode<Script_UnitIsActive>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();

			if( !unit.is_active )
				return BHS.FAILURE;

			return BHS.SUCCESS;
		}
	}
}
