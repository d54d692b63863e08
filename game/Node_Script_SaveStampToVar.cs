/*
 * Stores the current stamp plus offset as a Vector3, with whole days in x and leftover seconds in
 * y. For example, 90000 becomes (1, 3600).
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_SaveStampToVar : ScriptNode<Script_SaveStampToVar>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			UInt64 time_stamp = (UInt64)(G.time_stamp + conf.offset);
			var stamp = new Vector3(
				(float)(time_stamp / TimeUtils.SECONDS_IN_24HRS),
				(float)(time_stamp % TimeUtils.SECONDS_IN_24HRS),
				0.0f);
			agent.AsComponent<Memory>().Set((VarName)conf.out_var, stamp);
			return BHS.SUCCESS;
		}
	}
}
