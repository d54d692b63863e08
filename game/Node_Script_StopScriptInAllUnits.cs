/*
 * Removes the script with the configured id from every unit in the global unit list that is
 * running it, then succeeds.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_StopScriptInAllUnits : ScriptNode<Script_StopScriptInAllUnits>
	{
		public override BHS execute( UnityEngine.Object agent )
		{
			for( int i = 0; i < G.self.units.Count; i++ )
			{
				Unit un = G.self.units[ i ];
				BaseAI ai = un.GetComponent<BaseAI>();

				if( ai.IsRunning( conf.id ) )
					ai.RemoveByID( conf.id );
			}

			return BHS.SUCCESS;
		}
	}
}
