/*
 * Applies the configured flags to the agent unit with +1 on init; nothing in this node reverses
 * that change.
 */
using UnityEngine;

namespace game
{
	public class Node_Script_ChangeFlags : ScriptNode<Script_ChangeFlags>
	{
		public override void init( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			unit.SetFlags( conf.flags, 1 );
		}
	}
}
