/*
 * Drags an item out of the inventory view. The original slot is the inventory slot at slot_idx.
 * While dragging, the equipment slot that the item would go into is highlighted, but only if the
 * item passes the weapon compatibility check. On release the surface picks the action: the
 * inventory surface does nothing, the other and main surfaces equip the item, an ability slot
 * equips it into that slot, another slot with an id swaps or stacks, and the exclusive background
 * consumes the item and drops it as loot at the player.
 */
using UnityEngine;

namespace game
{
    public class DragDropInventoryItem : DragDropInGameItem
    {
        protected override GameObject GetOrigSlot()
        {
            EquipmentUI ui = UI.Find<EquipmentUI>();
            if (ui == null)
                return null;
            return ui.ev.inv_view.slots[slot_idx];
        }
       
        /// <summary>
        /// Returns null when the equipment window is not open or the compatibility check fails;
        /// SetSelectionActive then does nothing.
        /// </summary>
        protected GameObject FindItemSlot(InventoryItem item)
        {
            EquipmentUI ui = UI.Find<EquipmentUI>();
            if (ui == null)
                return null;

            if (!ui.ev.player.equipment.CheckWeaponCompat(item, true))
                return null;

            return ui.ev.FindEquipmentSlot(item);
        }

        protected override void UpdateItemOnStart(GameObject original)
        {
            InventoryItem item = original.GetComponent<InventoryItemRef>().item;
            GameObject equip_slot = FindItemSlot(item);
            SetSelectionActive(equip_slot, true);
        }

        protected override void UpdateItemOnRelease(GameObject original, GameObject surface)
        {
            InventoryItem item = original.GetComponent<InventoryItemRef>().item;
            GameObject equip_slot = FindItemSlot(item);
            // Turns off the highlight that UpdateItemOnStart turned on. The same lookup is
            // repeated, so it finds the same slot as long as compatibility has not changed.
            SetSelectionActive(equip_slot, false);

            IdRef idref = original.GetComponent<IdRef>();
            IdRef surface_idref = surface.GetComponent<IdRef>();
            EquipmentUI ui = UI.Find<EquipmentUI>();
            if (surface == inventorySurf)
            {
                // Dropped back on inventory surface
            }
            else if (surface == otherSurf || surface == mainSurf)
            {
                if (idref != null)
                {
                    // Gems go into the ability set with slot -1 in the ABILITY category; every
                    // other item goes through the equipment, using the dragged item's id.
                    if (item.proto is ProtoGem)
                    {
                        G.self.player.abilities.EquipFromInventory(player.inventory, (int)idref.id, -1, EnumEquipmentCategory.ABILITY);
                    }
                    else
                    {
                        player.equipment.EquipFromInventory((int)idref.id);
                    }
                }
            }
            else if (ui != null && ui.GetAbilSlots().IndexOf(surface) >= 0)
            {
                G.self.player.abilities.EquipFromInventory(player.inventory, (int)idref.id, (int)surface_idref.id, EnumEquipmentCategory.ABILITY);
            }
            else if (surface_idref != null)
            {
                // The target slot's id is passed first and the dragged item's id second.
                player.inventory.SwapOrStack((int)surface_idref.id, (int)idref.id);
            }
            else if (surface == UI.exclusive_bg)
            {
                // The item is removed from the inventory first and the result is verified; it is
                // then dropped as loot at the local player's transform.
                bool res = player.inventory.ConsumeItem((int)idref.id, item);
                Error.Verify(res);
                Loot.DropFromInventory(G.self.player.transform, item, 0);
            }
        }
    }
}
