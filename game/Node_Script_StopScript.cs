/*
 * Removes the script with the configured id from the resolved target's AI; a missing target still
 * counts as success.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_StopScript : ScriptNode<Script_StopScript>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			GameObject go = agent as GameObject;
			GameObject target = TargetUtils.Resolve( conf.target, go );

			if( target == null )
				return BHS.SUCCESS;

			BaseAI ai = target.GetComponent<BaseAI>();
			ai.RemoveByID( conf.id );

			return BHS.SUCCESS;
		}
	}
}
