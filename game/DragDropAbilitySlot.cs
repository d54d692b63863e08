/*
 * Works out where a dragged ability slot from the equipment window was released and applies the
 * matching change to the player's main abilities: a swap, a move into the inventory, or a drop
 * into the world as loot.
 */
using System;

namespace game
{
	public class DragDropAbilitySlot : DragDropInGameItem
	{
		protected override UnityEngine.GameObject GetOrigSlot()
		{
			EquipmentUI eui = UI.Find<EquipmentUI>();
			if (eui == null)
				return null;
			// slot_idx indexes the equipment window's ability slot list; with no equipment window
			// open there is no original slot.
			return eui.GetAbilSlots()[slot_idx];
		}
		protected override void UpdateItemOnRelease(UnityEngine.GameObject original, UnityEngine.GameObject surface)
		{
			IdRef original_slot = original.GetComponent<IdRef>();
			IdRef slot = surface.GetComponent<IdRef>();
			EquipmentUI ui = UI.Find<EquipmentUI>();
			// Surfaces are tested in this order, so a slot inside the equipment window is swapped
			// before the plain unequip case is reached; a release on any other surface changes
			// nothing.
			if (ui != null && ui.GetAbilSlots().IndexOf(surface) >= 0)
			{
				G.self.player.abilities.Swap((int)original_slot.id, (int)slot.id, EnumEquipmentCategory.MAIN);
			}
			else if (ui != null && ui.ev.inv_view.slots.IndexOf(surface) >= 0)
			{
				G.self.player.abilities.UnequipToInventory(ui.ev.player.inventory, (int)original_slot.id, (int)slot.id, EnumEquipmentCategory.MAIN);
			}
			else if (ui != null && surface.Belongs(ui.gameObject))
			{
				G.self.player.abilities.UnequipToInventory(ui.ev.player.inventory, (int)original_slot.id, -1, EnumEquipmentCategory.MAIN);
			}
			else if (surface == UI.exclusive_bg)
            {
                int idxFrom = (int)original_slot.id;
                // The item is read before removal so it can still be dropped after the slot is
                // emptied.
                InventoryItem ii = G.self.player.abilities.GetAsItem(idxFrom, EnumEquipmentCategory.MAIN);
                G.self.player.abilities.RemoveUnsafe(idxFrom, EnumEquipmentCategory.MAIN);
                Loot.DropFromInventory(G.self.player.transform, ii);
			}
		}
	}
}
