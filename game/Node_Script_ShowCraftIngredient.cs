/*
 * Creates a drag-and-drop hint in init, running from the first inventory slot whose item has a
 * positive rating and matches the gem choice in conf.is_ability_upgrade to the first empty
 * ingredient slot of the craft window. Both ends are searched again whenever the hint asks for
 * either, so the hint follows the player's changes. The node runs until the hint stops or the
 * window closes.
 */
using System;
using UnityEngine;

namespace game {

public class Node_Script_ShowCraftIngredient : ScriptNode<Script_ShowCraftIngredient> {
	CraftUI ui;
	DragDropHint hint;
	GameObject ingredient_slot;
	GameObject item_slot;

	public Node_Script_ShowCraftIngredient() {
	}

	override public void init(UnityEngine.Object agent) {
		ui = UI.Find<CraftUI>();
		// RefreshSlots handles a missing UI itself, so calling it before the null check only
		// clears both slots.
		RefreshSlots();
		if (ui == null)
			return;
		hint = DragDropHint.Create(GetItemSlot, GetIngredientSlot,
			new Vector3(+25,10 + ui.transform.localPosition.y, 0));
	}

	void RefreshSlots() {
		item_slot = null;
		ingredient_slot = null;

		if (ui == null || ui.ev == null || ui.ev.inv_view == null) {
			return;
		}

		for (int i = 0; i < ui.ev.inv_view.slots.Count; ++i) {
			GameObject go = ui.ev.inv_view.slots[i];
			InventoryItemRef ref_item = go.GetComponent<InventoryItemRef>();
			if (ref_item == null) {
				continue;
			}
			
			if (ref_item.item.proto != null && ItemUpgrades.GetRating(ref_item.item, 0) > 0 &&
					(ref_item.item.proto is ProtoGem) == (conf.is_ability_upgrade > 0)) {
				item_slot = go;
				break;
			}
		}

		for (int i = 0; i < ui.current_ingreds.Count; ++i) {
			CraftIngredient ingred = ui.current_ingreds[i];
			if (ingred.item.IsEmpty()) {
				// Ingredient index i maps to child slot i+1; for example, index 0 maps to slot1.
				ingredient_slot = ui.GetChild("craft_list/upgrade/slot" + (i + 1));
				break;
			}
		}
	}

	GameObject GetItemSlot() {
		RefreshSlots();
		return item_slot;
	}

	GameObject GetIngredientSlot() {
		RefreshSlots();
		return ingredient_slot;
	}

	override public BHS execute(UnityEngine.Object agent) {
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
