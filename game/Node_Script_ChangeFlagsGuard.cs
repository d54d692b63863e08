/*
 * Holds the configured flags on the agent unit while the node is active: init applies them with +1
 * and deinit passes -1 for the same flags.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_ChangeFlagsGuard : ScriptNode<Script_ChangeFlagsGuard>
	{
		public override void init( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			unit.SetFlags( conf.flags, 1 );
		}

		public override void deinit( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			unit.SetFlags( conf.flags, -1 );
		}

		/// <summary>
		/// Always RUNNING, so the flags stay applied until the tree stops this node and deinit
		/// runs.
		/// </summary>
		public override BHS execute( UnityEngine.Object agent )
		{
			return BHS.RUNNING;
		}
	}
}
