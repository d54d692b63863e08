/*
 * Overrides the agent's attack radius in init and restores the value saved there in defer.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_SetAttackRadiusTemp : ScriptNode<Script_SetAttackRadiusTemp>
	{
		/// <summary>
		/// Radius before the override, written back in defer.
		/// </summary>
		float prev;

		public override void init( UnityEngine.Object agent )
		{
			CombatUnit unit = agent.AsComponent<CombatUnit>();
			prev = unit.attack_radius;
			unit.attack_radius = conf.radius;
		}

		public override void defer( UnityEngine.Object agent )
		{
			CombatUnit unit = agent.AsComponent<CombatUnit>();
			unit.attack_radius = prev;
		}
	}
}
