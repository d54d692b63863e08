/*
 * Handles dragging an equipped item: it finds the item's origin slot in whichever equipment or
 * crafting panel is open, then on release unequips it, swaps it, selects it for upgrade or drops
 * it on the ground, depending on the surface.
 */
namespace game
{
	public class DragDropEquipmentItem : DragDropInGameItem
	{
		/// <summary>
		/// When false, releasing over the exclusive background does nothing.
		/// </summary>
		public bool can_drop = true;
		protected override UnityEngine.GameObject GetOrigSlot()
		{
			// The equipment panel is checked before the craft panel, and slot_idx indexes the
			// first one found; with neither open there is no origin slot.
			EquipmentUI eui = UI.Find<EquipmentUI>();
			if (eui != null)
				return eui.ev.eslots[slot_idx];
			CraftUI cui = UI.Find<CraftUI>();
			if (cui != null)
				return cui.ev.eslots[slot_idx];
			return null;
		}
		protected override void UpdateItemOnStart(UnityEngine.GameObject original)
		{
			// The upgrade surface is shown only while dragging; release hides it again.
			CraftUI cui = UI.Find<CraftUI>();
			if (cui != null)
				cui.upgrade_drag_surf.SetActive(true);
		}
		protected override void UpdateItemOnRelease(UnityEngine.GameObject original, UnityEngine.GameObject surface)
		{
			InventoryItem item = original.GetComponent<InventoryItemRef>().item;
			IdRef slot = surface.GetComponent<IdRef>();
			CraftUI cui = UI.Find<CraftUI>();
			if (cui != null)
				cui.upgrade_drag_surf.SetActive(false);
			// Dropping on the inventory area as a whole unequips into the first free slot (-1),
			// not a chosen one.
			if (surface == inventorySurf)
			{
				player.equipment.UnequipToInventory(item, -1);
			}
			else if (surface == otherSurf || surface == mainSurf)
			{
			}
			else if (cui != null && surface == cui.upgrade_drag_surf)
			{
				IdRef sourceInvTransform = original.GetComponent<IdRef>();
				// The selected index comes from the dragged original's IdRef, and is -1 when the
				// dragged original has no IdRef.
				cui.SelectItem((sourceInvTransform == null ? -1 : (int)sourceInvTransform.id), item);
			}
			else if (slot != null)
			{
				int slot_idx = (int)slot.id;
				InventoryItem inv_item = player.inventory.GetSlot(slot_idx);
				if (inv_item.IsEmpty())
				{
					player.equipment.UnequipToInventory(item, slot_idx);
				}
				else if (item.proto.equipment_slot == inv_item.proto.equipment_slot)
				{
					// The target holds an item for the same equipment slot, so that item is
					// equipped instead.
					player.equipment.EquipFromInventory(slot_idx);
				}
				else
				{
					// An incompatible occupied slot falls back to the first free slot.
					player.equipment.UnequipToInventory(item, -1);
				}
			}
			else if (surface == UI.exclusive_bg && can_drop)
			{
				player.equipment.Unequip(item);
				Loot.DropFromInventory(G.self.player.transform, item);
			}
		}
	}
}
