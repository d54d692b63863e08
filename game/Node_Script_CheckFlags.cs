/*
 * Condition node: succeeds when the agent unit's CheckFlags accepts the configured flags and fails
 * otherwise.
 */
using UnityEngine;

namespace game
{
	public class Node_Script_CheckFlags : ScriptNode<Script_CheckFlags>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			if( unit.CheckFlags( conf.flags ) )
				return BHS.SUCCESS;

			return BHS.FAILURE;
		}
	}
}
