/*
 * Waits for the unit's equipment to change. init clears the flag and subscribes to OnChange, and
 * execute returns RUNNING until an event sets the flag. deinit unsubscribes. A change is only seen
 * between init and deinit.
 */
using UnityEngine;
using System;

namespace game
{
	public class Node_Script_WaitEquipmentChanged : ScriptNode<Script_WaitEquipmentChanged>
	{
		bool changed;

		public override void init(UnityEngine.Object agent)
		{
			changed = false;
			var unit = agent.AsComponent<Unit>();
			unit.equipment.OnChange += OnEquipmentChanged;
		}

		public override BHS execute(UnityEngine.Object agent)
		{
			if (changed == false)
				return BHS.RUNNING;
			return BHS.SUCCESS;
		}

		public override void deinit(UnityEngine.Object agent)
		{
			var unit = agent.AsComponent<Unit>();
			// Unsubscribing stops later equipment events from reaching this node.
			unit.equipment.OnChange -= OnEquipmentChanged;
		}

		void OnEquipmentChanged(EquipmentEvent e)
		{
			changed = true;
		}
	}
}
