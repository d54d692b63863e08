/*
 * Shows a drag-and-drop hint from an inventory gem to the ability slot chosen by
 * EquipUtils.FindAbilityToEquip, and succeeds when the player equips it or a Memory counter
 * reaches its limit. The hint is created lazily in execute once the equipment UI has inventory
 * slots and no other hint exists. Its source callback reruns RefreshSlotsInfo, which adds one to
 * conf.limit_var whenever the tracked gem fills more ability slots than at the previous refresh.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_ShowAbilityToEquip : ScriptNode<Script_ShowAbilityToEquip> {
	EquipmentUI ui;
	Abilities abs;
	Inventory inv;

	AbilityToEquip ate;
	UnityEngine.Object agent;
	DragDropHint hint;
	UInt32 gem_proto_id;
	int gem_equipped_count;

	public Node_Script_ShowAbilityToEquip() {
	}

	override public void init(UnityEngine.Object agent) {
		ui = UI.Find<EquipmentUI>();
		if (ui == null)
			return;
		abs = G.self.player.abilities;
	}

	override public void deinit(UnityEngine.Object agent) {
		if (hint != null)
			hint.Destroy();
		hint = null;
		abs = null;
		inv = null;
		ui = null;
		agent = null;
	}

	void RefreshSlotsInfo(UnityEngine.Object agent) {
		Memory m = agent.AsComponent<Memory>();
		ate = EquipUtils.FindAbilityToEquip(abs, inv);

		// Compares with the count from the previous refresh; for example, 1 slot before and 2 now
		// adds 1 to limit_var.
		if (gem_proto_id != 0 && CountEquippedSelected() > gem_equipped_count) {
			m.Add(conf.limit_var , 1);
		}

		// A negative index means there is no gem to suggest; proto id 0 then disables both the
		// counter and the RUNNING wait in execute.
		if (ate.inventory_idx >= 0) {
			gem_proto_id = inv.GetSlot(ate.inventory_idx).proto_id;
		} else {
			gem_proto_id = 0;
		}
		gem_equipped_count = CountEquippedSelected();
	}

	int CountEquippedSelected() {
		int n = 0;
		for (int i = 0; i < Abilities.SET_SIZE; ++i) {
			// Only ABILITY_1 is checked; a match on any of the SET_SIZE slots counts.
			if (abs.GetAsItem(i, EnumEquipmentCategory.ABILITY_1).proto_id == gem_proto_id) {
				++n;
			}
		}
		return n;
	}

	GameObject GetInventorySlot() {
		RefreshSlotsInfo(agent);
		if (!ate.IsValid()) {
			return null;
		}
		return ui.ev.inv_view.slots[ate.inventory_idx];
	}

	GameObject GetAbilitySlot() {
		if (!ate.IsValid()) {
			return null;
		}
		return ui.GetAbilSlots()[ate.ability_idx];
	}

	bool DelayedInit(UnityEngine.Object agent) {
		// True means initialisation is finished, or impossible without the UI; false makes execute
		// retry on the next tick.
		if (hint != null || ui == null) {
			return true;
		}

		if (ui.ev == null || ui.ev.inv_view == null || ui.ev.inv_view.slots.Count == 0) {
			return false;
		}

		if (DragDropHint.exists) {
			return false;
		}

		inv = ui.ev.inv_view.inv;

		RefreshSlotsInfo(agent);
		// With no target ability slot, this returns true without a hint, so execute fails.
		if (ate.ability_idx < 0) {
			return true;
		}

		float ys = -25 + ui.transform.localPosition.y + ui.GetChild("front/window").transform.localPosition.y;
		Vector3 offset = new Vector3(+20, ys, 0);
		// Stored so the hint's GetInventorySlot callback can reach the agent's Memory later.
		this.agent = agent;
		hint = DragDropHint.Create(GetInventorySlot, GetAbilitySlot, offset);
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

		// While the equipment view is due to rebuild, the hint's effect is reset and the node
		// waits.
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

		Memory m = agent.AsComponent<Memory>();
		// A missing limit_var reads as 0.
		if ((int)m.GetOr(conf.limit_var, (DynVal)0) >= conf.limit_val) {
			return BHS.SUCCESS;
		}

		// Keeps running until the gem's equipped count rises above the baseline captured at the
		// last refresh.
		if (ate.ability_idx >= 0 && gem_proto_id != 0 && CountEquippedSelected() <= gem_equipped_count) {
			return BHS.RUNNING;
		}

		return BHS.SUCCESS;
	}

	}

} // namespace game
