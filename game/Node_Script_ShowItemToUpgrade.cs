/*
 * Shows a drag-and-drop hint from an upgradable non-gem item to the first slot of the craft list,
 * preferring equipped items over inventory ones. The inventory's VALUE total is counted once, when
 * the hint is created, and reused for every later rating check. Equipped items are pointed at
 * through an inactive clone of their equipment slot, so the hint has a source object positioned
 * like that slot.
 */
using System;
using UnityEngine;

namespace game {
public class Node_Script_ShowItemToUpgrade : ScriptNode<Script_ShowItemToUpgrade> {
	CraftUI ui;
	DragDropHint hint;
	GameObject upgrade_pane;
	GameObject item_slot;
	GameObject fake_eq_slot;
	/// <summary>
	/// Captured once in DelayedInit; later inventory changes do not update it.
	/// </summary>
	int inventory_rating;

	public Node_Script_ShowItemToUpgrade() {
	}

	override public void init(UnityEngine.Object agent) {
		ui = UI.Find<CraftUI>();
		if (ui == null)
			return;
		upgrade_pane = ui.GetChild("craft_list/slot1");
	}

	bool SlotContainsUpgradableItem(GameObject slot, bool from_inventory) {
		InventoryItemRef ref_item = slot.GetComponent<InventoryItemRef>();
		if (ref_item == null) {
			return false;
		}

		InventoryItem item = ref_item.item;
		bool is_ability = item.proto is ProtoGem;
		// Needs an upgradable non-gem at or above conf.min_level with enough rating;
		// from_inventory is passed straight to EnoughRatingToUpgrade.
		if (item.CanUpgrade() && item.level >= conf.min_level && !is_ability &&
				EquipUtils.EnoughRatingToUpgrade(item, from_inventory, inventory_rating)) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// When nothing matches, item_slot keeps its previous value.
	/// </summary>
	void RefreshSlot() {
		for (int i = 0; i < ui.ev.eslots.Count; ++i) {
			GameObject go = ui.ev.eslots[i];
			if (SlotContainsUpgradableItem(go, false)) {
				// The clone is made on the first match and reused afterwards.
				if (fake_eq_slot == null) {
					fake_eq_slot = G.CloneTpl(go);
					fake_eq_slot.SetActive(false);
				}
				// Adding the parent's offset moves the clone one level up; for example, a slot at
				// (10,0) under a parent at (100,50) lands at (110,50).
				fake_eq_slot.transform.localPosition = go.transform.localPosition +
					go.GetParent().transform.localPosition;
				item_slot = fake_eq_slot;
				return;
			}
		}
		
		for (int i = 0; i < ui.ev.inv_view.slots.Count; ++i) {
			GameObject go = ui.ev.inv_view.slots[i];
			if (SlotContainsUpgradableItem(go, true)) {
				item_slot = go;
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

		if (ui.ev == null || ui.ev.inv_view == null || ui.ev.inv_view.slots.Count == 0) {
			return false;
		}

		if (DragDropHint.exists) {
			return false;
		}

		inventory_rating = EquipUtils.CountInventoryValue(ui.ev.inv_view.inv,
			EnumInventoryValue.VALUE);

		RefreshSlot();
		hint = DragDropHint.Create(GetItemSlot, GetUpgradePane,
				new Vector3(+25, -10 + ui.transform.localPosition.y, 0));
		
		return true;
	}

	override public BHS execute(UnityEngine.Object agent) {
		if (!DelayedInit()) {
			return BHS.RUNNING;
		}

		float dt = Time.deltaTime;
		if (hint == null || UI.Find<CraftUI>() == null || !hint.Update(dt)) {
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
