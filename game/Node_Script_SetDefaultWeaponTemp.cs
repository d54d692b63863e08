/*
 * Switches the unit's default weapon to the configured one in init and sets the weapon saved there
 * back in defer.
 */
using System;
using UnityEngine;

namespace game
{
	public class Node_Script_SetDefaultWeaponTemp : ScriptNode<Script_SetDefaultWeaponTemp>
	{
		ProtoWeapon prev;

		public override void init( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			prev = unit.equipment.default_weapon;
			unit.equipment.SetDefaultWeapon( conf.weapon );
		}

		public override void defer( UnityEngine.Object agent )
		{
			Unit unit = agent.AsComponent<Unit>();
			unit.equipment.SetDefaultWeapon( prev );
		}
	}
}
