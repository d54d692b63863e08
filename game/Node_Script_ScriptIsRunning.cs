/*
 * Resolves the configured target and succeeds when its BaseAI reports a script with the configured
 * id running; a missing target fails.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_ScriptIsRunning : ScriptNode<Script_ScriptIsRunning>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			GameObject go = agent as GameObject;
			GameObject target = TargetUtils.Resolve( conf.target, go );

			if( target == null )
				return BHS.FAILURE;

			BaseAI ai = target.GetComponent<BaseAI>();
			return ai.IsRunning( conf.id ) ? BHS.SUCCESS : BHS.FAILURE;
		}
	}
}
