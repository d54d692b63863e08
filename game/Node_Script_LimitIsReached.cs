/*
 * Both nodes build a limit id from conf.limit and conf.arg. One succeeds only if that limit is
 * reached. The other adds conf.val to it and always succeeds.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_LimitIsReached : ScriptNode<Script_LimitIsReached>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			LimitId limit = conf.limit.AsId(conf.arg);
			return !Limits.Reached(limit) ? BHS.FAILURE : BHS.SUCCESS;
		}
	}

	public class Node_Script_LimitAdd : ScriptNode<Script_LimitAdd>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			LimitId limit = conf.limit.AsId(conf.arg);
			Limits.Add(limit, conf.val);
			return BHS.SUCCESS;
		}
	}
}
