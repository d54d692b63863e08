/*
 * Applies the configured flags with +1 in init and passes -1 for the same flags in defer, so each
 * init is paired with a matching undo.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_ChangeFlagsTemp : ScriptNode<Script_ChangeFlagsTemp>
	{
		public override void init( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			unit.SetFlags( conf.flags, 1 );
		}

		public override void defer( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			unit.SetFlags( conf.flags, -1 );
		}
	}
}
