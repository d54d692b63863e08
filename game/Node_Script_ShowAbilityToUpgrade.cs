/*
 * Shows a drag-and-drop hint from a gem the ItemsTracker finds upgradable to the first slot pane
 * of the ability upgrade window. The UI slot holding that gem is looked up in the equipped set
 * slots before the inventory slots, and the lookup repeats every time the hint asks for its
 * source. The node keeps running while the hint updates, and fails once the hint stops, the window
 * closes or no hint could be made.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_ShowAbilityToUpgrade : ScriptNode<Script_ShowAbilityToUpgrade> {
	AbilityUpgradeUI ui;
	DragDropHint hint;
	GameObject upgrade_pane;
	GameObject item_slot;
	ItemsTracker tracker;
	InventoryItem upgradable_item;

	public Node_Script_ShowAbilityToUpgrade() {
	}

	override public void init(UnityEngine.Object agent) {
		ui = UI.Find<AbilityUpgradeUI>();
		if (ui == null)
			return;
		upgrade_pane = ui.GetChild("slot1/background");
		// FindUpgradableItem is called on this tracker directly, bypassing its per-level cache.
		tracker = (agent as GameObject).AddComponentOnce<ItemsTracker>();
	}

	bool CheckSlot(GameObject slot) {
		InventoryItemRef ref_item = slot.GetComponent<InventoryItemRef>();
		// A slot matches only while its icon is visible and its item reference equals the wanted
		// item.
		if (slot.GetChild("icon").activeSelf &&
				ref_item != null &&
				upgradable_item.IsEqual(ref_item.item)) {
			item_slot = slot;
			return true;
		}
		return false;
	}

	void RefreshSlot() {
		// Cleared first, so a failed search leaves the hint without a source.
		item_slot = null;
		upgradable_item = tracker.FindUpgradableItem(conf.min_level, true);
		if (!upgradable_item.IsValid()) {
			return;
		}

		for(int i = 0; i < ui.set_slots.Count; ++i) {
			GameObject go = ui.set_slots[i];
			if (CheckSlot(go)) {
				return;
			}
		}

		for (int i = 0; i < ui.inv_view.slots.Count; ++i) {
			GameObject go = ui.inv_view.slots[i];
			if (CheckSlot(go)) {
				return;
			}
		}
	}

	GameObject GetItemSlot() {
		RefreshSlot();
		return item_slot;
	}

	GameObject GetUpgradePane() {
		return upgrade_pane;
	}

	bool DelayedInit() {
		if (hint != null || ui == null) {
			return true;
		}

		if (ui.inv_view == null || ui.inv_view.slots.Count == 0) {
			return false;
		}

		if (DragDropHint.exists) {
			return false;
		}

		RefreshSlot();
		hint = DragDropHint.Create(GetItemSlot, GetUpgradePane,
				new Vector3(25, -10 + ui.transform.localPosition.y, 0));
		return true;
	}

	override public BHS execute(UnityEngine.Object agent) {
		if (!DelayedInit()) {
			return BHS.RUNNING;
		}

		float dt = Time.deltaTime;
		if (hint == null || UI.Find<AbilityUpgradeUI>() == null || !hint.Update(dt)) {
			return BHS.FAILURE;
		}
		return BHS.RUNNING;
	}

	override public void deinit(UnityEngine.Object agent) {
		if (hint != null) {
			hint.Destroy();
		}
		hint = null;
	}
}

} // namespace game
