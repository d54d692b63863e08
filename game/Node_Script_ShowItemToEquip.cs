/*
 * Points the player from an inventory item to the empty equipment slot that
 * EquipUtils.FindSlotForHint picks for it, and succeeds once that slot is filled. Each time the
 * hint asks for its source, RefreshSlotsInfo first records the previous target in a bit mask in
 * Memory if that target has been filled. It then scans the inventory for the next item, passing
 * the same memory variable to FindSlotForHint.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_ShowItemToEquip : ScriptNode<Script_ShowItemToEquip> {
	EquipmentUI ui;
	EquipmentSlot eslot;
	int idx;
	Equipment eq;
	Inventory inv;
	UnityEngine.Object agent;
	DragDropHint hint;

	public Node_Script_ShowItemToEquip() {
	}

	override public void init(UnityEngine.Object agent) {
		ui = UI.Find<EquipmentUI>();
		if (ui == null)
			return;
		eq = ui.ev.player.GetComponent<Equipment>();
	}

	override public void deinit(UnityEngine.Object agent) {
		if (hint != null)
			hint.Destroy();
		hint = null;
		ui = null;
		eq = null;
		agent = null;
	}

	void RefreshSlotsInfo(UnityEngine.Object agent) {
		Memory m = agent.AsComponent<Memory>();
		if (eslot != null && !eslot.Empty()) {
			int val = (int)m.GetOr(conf.out_var, (DynVal)0);
			// The bit index is the slot name's enum value minus one; for example, name 3 sets 1<<2
			// = 4, ORed into the existing mask.
			val |= 1 << ((int)eslot.conf.name - 1);
			m.Set(conf.out_var, val);
		}

		Inventory inv = ui.ev.inv_view.inv;
		for (int i = 0; i < inv.TOTAL_SLOTS; ++i) {
			InventoryItem item = inv.GetSlot(i);
			eslot = EquipUtils.FindSlotForHint(item, eq, m, conf.out_var);
			if (eslot != null) {
				idx = i;
				return;
			}
		}
		// When no item fits, idx -1 makes GetInventorySlot return null, and eslot stays null from
		// the last search.
		idx = -1;
	}

	GameObject GetInventorySlot() {
		RefreshSlotsInfo(agent);
		if (idx < 0)
			return null;
		return ui.ev.inv_view.slots[idx];
	}

	GameObject GetEquipmentSlot() {
		// Once the slot holds an item there is no target, so the hint loses its end.
		if (eslot == null || !eslot.Empty())
			return null;
		return ui.ev.FindEquipmentSlot(eslot.conf.name);
	}

	bool DelayedInit(UnityEngine.Object agent) {
		if (hint != null || ui == null) {
			return true;
		}

		if (ui.ev == null || ui.ev.inv_view == null || ui.ev.inv_view.slots.Count == 0) {
			return false;
		}

		if (DragDropHint.exists) {
			return false;
		}

		RefreshSlotsInfo(agent);
		// With no slot to point at, initialisation ends without a hint and execute fails.
		if (eslot == null) {
			return true;
		}

		float ys = -25 + ui.transform.localPosition.y + ui.GetChild("front/window").transform.localPosition.y;
		Vector3 offset = new Vector3(+20, ys, 0);
		this.agent = agent;
		hint = DragDropHint.Create(GetInventorySlot, GetEquipmentSlot, offset);
		return true;
	}

	override public BHS execute(UnityEngine.Object agent) {
		if (!DelayedInit(agent)) {
			return BHS.RUNNING;
		}

		if (hint == null) {
			return BHS.FAILURE;
		}

		EquipmentUI ui = UI.Find<EquipmentUI>();
		if (ui == null) {
			return BHS.FAILURE;
		}

		if (ui.ev.RefreshScheduled()) {
			hint.ResetVFXOnNextFrame();
			return BHS.RUNNING;
		}

		if (hint.pending_reset) {
			return BHS.RUNNING;
		}

		float dt = Time.deltaTime;
		if (!hint.Update(dt)) {
			return BHS.FAILURE;
		}

		// A target slot that is still empty means the player has not equipped the item yet.
		if (eslot != null && eslot.Empty()) {
			return BHS.RUNNING;
		}

		return BHS.SUCCESS;
	}

}

} // namespace game
