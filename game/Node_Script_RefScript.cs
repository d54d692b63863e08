/*
 * Runs a standalone script, looked up by id in the config, as this sequential node's only child,
 * with configured memory variables set while it is active.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_RefScript : SequentialNode
	{
		Script_RefScript conf;

		public Node_Script_RefScript( Script_RefScript conf )
		{
			this.conf = conf;
		}

		public static void Register()
		{
			ScriptRegistrator.Register<Node_Script_RefScript, Script_RefScript>();
		}

		public override void init( UnityEngine.Object agent )
		{
			// Each init builds a fresh child sequence from the referenced script.
			ConfStandaloneScript script = G.conf.Get<ConfStandaloneScript>( conf.script );
			BehaviorTreeNode script_node = Script.MakeSequence( script.nodes );

			// A previous child is stopped before the children are freed and replaced.
			if( children.Count > 0 )
				children[ 0 ].stop( agent );
			
			freeChildren();
			children.Add( script_node );

			Memory memory = agent.AsComponent<Memory>();
			// The variables are set before base.init runs, and deinit unsets them before
			// base.deinit.
			memory.Set( conf.vars );

			base.init( agent );
		}

		public override void deinit( UnityEngine.Object agent )
		{
			Memory memory = agent.AsComponent<Memory>();
			memory.Unset( conf.vars );

			base.deinit( agent );
		}

		public override BHS execute( UnityEngine.Object agent )
		{
			return base.execute( agent );
		}
	}
}
