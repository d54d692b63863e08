/*
 * One node adds every promo event listed in its config, and the other removes promo events by tag;
 * both always succeed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace game
{
	public class Node_Script_AddPromoEvent : ScriptNode<Script_AddPromoEvent>
	{
		public ConfPromoEvent GetConf()
		{
			// Only the first listed event is exposed here, or null for an empty list, while
			// execute adds all of them.
			return conf.events.Count > 0 ? conf.events[0] : null;
		}

		public override BHS execute(UnityEngine.Object agent)
		{
			for (int i = 0; i < conf.events.Count; ++i)
			{
				PromoEvents.Add(conf.events[i]);
			}

			return BHS.SUCCESS;
		}
	}

	public class Node_Script_RemovePromoEvent : ScriptNode<Script_RemovePromoEvent>
	{
		public override BHS execute(UnityEngine.Object agent)
		{
			PromoEvents.Remove(conf.tag);
			return BHS.SUCCESS;
		}
	}
}
