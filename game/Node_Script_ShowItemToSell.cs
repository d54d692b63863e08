/*
 * Shows a drag-and-drop hint from the first inventory slot holding an item that requires a slot to
 * the shop's drop pane, and keeps running while the shop stays open. The source slot is searched
 * again each time the hint asks for it. After a sale the hint moves to the next such item, and its
 * source becomes null once none remain.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_ShowItemToSell : ScriptNode<Script_ShowItemToSell> {
	int idx;
	ShopUI ui;
	DragDropHint hint;
	GameObject shop_pane;

	public Node_Script_ShowItemToSell() {
	}

	override public void init(UnityEngine.Object agent) {
		ui = UI.Find<ShopUI>();
		if (ui == null)
			return;
		shop_pane = ui.GetChild("market/shop_drag_pane");
	}

	void RefreshSlotsInfo() {
		for (int i = 0; i < ui.inv_view.slots.Count; ++i) {
			InventoryItemRef slot_ref = ui.inv_view.slots[i].GetComponent<InventoryItemRef>();
			if (slot_ref == null) {
				continue;
			}
			InventoryItem item = slot_ref.item;
			// Skips empty cells and items without a proto; RequiresSlot decides which items are
			// offered for sale.
			if (!item.IsEmpty() && item.proto != null && item.RequiresSlot()) {
				idx = i;
				return;
			}
		}
		idx = -1;
	}

	GameObject GetInventorySlot() {
		RefreshSlotsInfo();
		if (idx < 0)
			return null;
		return ui.inv_view.slots[idx];
	}

	GameObject GetShopPane() {
		return shop_pane;
	}

	bool DelayedInit() {
		// Returns true when finished or when the shop is closed; execute then fails on the null
		// hint.
		if (hint != null || ui == null) {
			return true;
		}

		if (ui.inv_view == null || ui.inv_view.slots.Count == 0) {
			return false;
		}

		if (DragDropHint.exists) {
			return false;
		}

		RefreshSlotsInfo();
		hint = DragDropHint.Create(GetInventorySlot, GetShopPane,
				new Vector3(+15, -15 + ui.transform.localPosition.y, 0));
		return true;
	}

	override public BHS execute(UnityEngine.Object agent) {
		if (!DelayedInit()) {
			return BHS.RUNNING;
		}

		float dt = Time.deltaTime;
		if (hint == null || UI.Find<ShopUI>() == null || !hint.Update(dt)) {
			return BHS.FAILURE;
		}

		// If the hint's effect object was switched off, it is turned back on, its animation
		// restarted at time 0 and advanced by 0.1 seconds, and the effect reset.
		if (!hint.vfx.gameObject.activeSelf) {
			hint.vfx.gameObject.SetActive(true);
			hint.anim.enabled = true;
			hint.anim.Play("tutorial_dnd", -1, 0.0f);
			hint.anim.Update(0.1f);
			hint.ResetVFX();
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
