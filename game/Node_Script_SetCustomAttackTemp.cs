/*
 * Two nodes swap the unit's custom attack script list. The first sets it in init and restores the
 * saved list in defer. The guard re-asserts its list every tick while running and restores the
 * saved list only if its own list is still in place.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class Node_Script_SetCustomAttackTemp : ScriptNode<Script_SetCustomAttackTemp>
	{
		List<ScriptBase> prev;

		public override void init( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			prev = unit.ai.custom_attack;
			unit.ai.custom_attack = conf.script;
		}

		public override void defer( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			unit.ai.custom_attack = prev;
		}
	}

	public class Node_Script_CustomAttackGuard : ScriptNode<Script_CustomAttackGuard>
	{
		List<ScriptBase> prev;
		Unit u;

		public override void init( UnityEngine.Object agent )
		{
			u = agent.AsComponent<Unit>();
			prev = u.ai.custom_attack;
		}

		public override BHS execute( UnityEngine.Object agent )
		{
			// The comparison is by reference, so any other list set meanwhile is replaced again on
			// the next tick.
			if( u.ai.custom_attack != conf.script )
				u.ai.custom_attack = conf.script;
			return BHS.RUNNING;
		}

		public override void defer( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			// If something else replaced the list, that newer list is left in place.
			if( unit.ai.custom_attack == conf.script )
				unit.ai.custom_attack = prev;
		}
	}
}
