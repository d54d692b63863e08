/*
 * Writes the current location's level, as a float, to the configured memory variable and always
 * succeeds.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_GetLocationLevel : ScriptNode<Script_GetLocationLevel>
	{
		public override BHS execute(UnityEngine.Object agent)
		{		
			agent.AsComponent<Memory>().Set((VarName)conf.var, (float)G.self.curr_loc.level);
			return BHS.SUCCESS;
		}
	}
}
