/*
 * Two drag-and-drop behaviours for the mana drain window: one drags jewels out of inventory slots,
 * the other drags the jewel currently selected in the window. Both look up the open ManaDrainUI on
 * each use and do nothing when it is closed. Depending on the drop surface, they add or remove the
 * jewel or rearrange inventory slots.
 */
using UnityEngine;

namespace game
{
    public class DragDropManaJewel : DragDropInGameItem
    {
        protected override GameObject GetOrigSlot()
        {
            var md = UI.Find<ManaDrainUI>();
            if (md == null)
            {
                return null;
            }
            return md.inv_view.slots[slot_idx];
        }

        protected override void UpdateItemOnStart(GameObject original)
        {
        }

        protected override void UpdateItemOnRelease(GameObject original, GameObject surface)
        {
            var md = UI.Find<ManaDrainUI>();
            if (md == null)
            {
                return;
            }
            var idx = original.GetIndex();
            // Dropping onto otherSurf passes the dragged slot's index to AddJewel.
            if (surface == otherSurf)
            {
                md.AddJewel(idx);
            }
            else
            {
                for(var i = 0; i < md.inv_view.slots.Count; ++i) 
                {
                    var slot = md.inv_view.slots[i];
                    if (surface.Belongs(slot))
                    {
                        var slot_idx = slot.GetIndex();
                        // Dropping a jewel back on its own slot does nothing. Any other slot swaps
                        // or stacks the two.
                        if (slot_idx != idx)
                        {
                            md.inv_view.inv.SwapOrStack(slot_idx, idx);
                        }
                        break;
                    }
                }
            }
        }
    }

	public class DragDropManaJewelOut : DragDropInGameItem	
	{
        protected override GameObject GetOrigSlot()
        {
            var md = UI.Find<ManaDrainUI>();
            if (md == null)
            {
                return null;
            }
            return md.selected_jewel;
        }

        protected override void UpdateItemOnStart(GameObject original)
        {
        }

        protected override void UpdateItemOnRelease(GameObject original, GameObject surface)
        {
            var md = UI.Find<ManaDrainUI>();
            if (md == null)
            {
                return;
            }
            // Dropping onto inventorySurf removes the selected jewel without a target slot.
            if (surface == inventorySurf)
            {
                md.RemoveJewel();
            }
            else
            {
                for(var i = 0; i < md.inv_view.slots.Count; ++i) 
                {
                    var slot = md.inv_view.slots[i];
                    if (surface.Belongs(slot))
                    {
                        var slot_idx = slot.GetIndex();
                        // Dropping on a slot that holds a mana jewel calls AddJewel with that
                        // slot. Any other slot calls RemoveJewel with that slot's index.
                        if (md.inv_view.inv.GetSlot(slot_idx).proto is ProtoManaJewel)
                        {
                            md.AddJewel(slot_idx);        
                        }
                        else
                        {
                            md.RemoveJewel(slot_idx);
                        }
                        break;
                    }
                }
            }
        }
	}
}
