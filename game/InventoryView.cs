/*
 * Builds the grid of inventory slot widgets for a UI window by cloning a template cell once per
 * inventory slot. InventoryViewStub holds the configuration the window fills in (child names, row
 * width, callbacks, the inventory) and has RefreshInventory and ShowUpgrade as empty virtuals.
 * InventoryView implements them for one window type and drag behaviour. Each refresh discards the
 * previous clones, lays out new ones, gives slots holding a ProtoItem drag, click and tooltip
 * handling, and places the expand button under the last row, whose dialog spends currency to grow
 * the inventory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class InventoryViewStub
	{
		public string inv_drag_surf; // inv == main == player
		public string other_drag_surf; // other == loot == bag
		public string inv_item_tpl_name;
		public string upgrade_btn_name = null;
		public uint slots_per_row = 3;
		public List<GameObject> slots = new List<GameObject>();
		public Inventory inv;
		public bool show_upgrade_button;
		public delegate void OnFillItem(GameObject slot, InventoryItem item);
		public OnFillItem on_fill;
		public Character player;
		public bool show_rating = true;
		public virtual void RefreshInventory(UIEventListener.VoidDelegate OnClick, UIEventListener.VoidDelegate OnDoubleClick)
		{
		}
		public virtual void ShowUpgrade(GameObject go)
		{
		}
		public ItemInfoComponent.InfoWindowSetupDelegate setup_item_info;
	}

    public class InventoryView<Wnd, DragDropBhv> : InventoryViewStub
        where Wnd : UIWindowBase
        where DragDropBhv : DragDropInGameItem
    {
		public sealed override void RefreshInventory(UIEventListener.VoidDelegate OnClick, UIEventListener.VoidDelegate OnDoubleClick)
		{
			// Old clones are destroyed first; if the window is not open the method stops here with
			// slots left empty.
			for (int i = 0; i < slots.Count; i++)
				UnityEngine.Object.Destroy(slots[i]);
			slots.Clear();
			
			Wnd wnd = UI.Find<Wnd>();
			if (!wnd)
				return;
			GameObject wnd_go = wnd.gameObject;
			GameObject upgrade_btn = upgrade_btn_name == null ? null : wnd_go.FindChild(upgrade_btn_name);

			GameObject tpl = wnd_go.GetChild(inv_item_tpl_name);
			// The template is switched on so clones start active and its bounds can be measured,
			// and it is switched off again at the end.
			tpl.SetActive(true);
			GameObject sel = tpl.FindChild("selection");
			if (sel != null)
				sel.SetActive(false);
			var bounds = NGUIMath.CalculateRelativeWidgetBounds(tpl.transform);

			long tot_slots = inv.TOTAL_SLOTS;
			int rows_count = (int)(tot_slots / slots_per_row);

			float min_y = tpl.transform.localPosition.y;
			for (int i = 0; i < tot_slots; i++)
			{
				SlotPos pos = SlotPos.Make(i, (int)slots_per_row, rows_count);
				// Cells are spaced by the template size plus 4 units; with a 60-unit-wide cell,
				// column 2 sits 128 units right of the template.
				var offset = new Vector3(pos.x * (bounds.size.x + 4), -pos.y * (bounds.size.y + 4), 0);

				GameObject clone = UIWindowBase.CloneTpl(tpl);

				clone.transform.localPosition += offset;
				if (clone.transform.localPosition.y < min_y)
					min_y = clone.transform.localPosition.y - 8;
				slots.Add(clone);

				clone.GetChild("txt_amount").SetActive(false);

				IdRef id_ref = clone.AddComponent<IdRef>();
				// The slot index is stored on the clone; drag handlers such as DragDropAbilitySlot
				// read slot ids back through IdRef.
				id_ref.id = (uint)i;
				InventoryItem inv_item = inv.GetSlot(i);
				if (inv_item.stock == null)
				{
					// Hack: Fix empty inventory cells
					wnd.FillItemInfo(clone, inv_item, true);
				}
				else if (inv_item.stock is ProtoItem)
				{
					// Inventory item ref
					InventoryItemRef ref_comp = clone.AddComponent<InventoryItemRef>();
					// if one item at stack - drag all of it
					InventoryItem item_to_drag = inv_item;
					// When equip_multiple is 0, only one unit is split off to be dragged.
					if (inv_item.proto.equip_multiple == 0)
					{
						item_to_drag = item_to_drag.Extract(1);
					}
					ref_comp.item = item_to_drag;

					DragDropBhv dd_ItemObject = clone.AddComponent<DragDropBhv>();
					// This equals i, because the clone was just appended.
					dd_ItemObject.slot_idx = slots.Count - 1;
					dd_ItemObject.player = player;
					dd_ItemObject.otherSurf = wnd_go.GetChild(other_drag_surf);
					dd_ItemObject.inventorySurf = wnd_go.GetChild(inv_drag_surf);
					var main_ui = UI.Find<MainUI>();
					if (main_ui != null)
						dd_ItemObject.mainSurf = main_ui.drag_surf;
					dd_ItemObject.cloneOnDrag = true;

					// Click
					UIEventListener.Get(clone).onClick = null;
					// Clearing first leaves only the two handlers passed to this call.
					UIEventListener.Get(clone).onDoubleClick = null;
					UIEventListener.Get(clone).onClick += OnClick;
					UIEventListener.Get(clone).onDoubleClick += OnDoubleClick;

					wnd.FillItemInfo(clone, inv_item, show_rating);
					if (on_fill != null)
						on_fill(clone, inv_item);

					// Tooltip
					if (setup_item_info != null)
					{
						ItemInfoComponent iicomp = clone.AddComponentOnce<ItemInfoComponent>();
						iicomp.onOpened = setup_item_info;
						iicomp.Refresh();
					}
				}
			}

			// move inventory expand slot below
			if (upgrade_btn != null)
			{
				upgrade_btn.transform.LocalSet(upgrade_btn.transform.localPosition.x, min_y - 60);

				UILabel txt_label = upgrade_btn.GetChild("txt_label").GetComponent<UILabel>();
				txt_label.text = L.T("Expand");

				// The button shows only when upgrade slots remain and the view allows it; the cost
				// label is filled only when it is shown.
				bool can_show = inv.UpgradeSlotsCount() > 0 && show_upgrade_button;
				upgrade_btn.SetActive(can_show);

				if (can_show)
				{
					UILabel txt_label_cost = upgrade_btn.GetChild("txt_cost").GetComponent<UILabel>();
					txt_label_cost.text = inv.GetUpgradeCost().ToString();
				}
			}

            tpl.SetActive(false);
		}

		bool OnUpgrade(uint price)
		{
			NStats.EventBegin("inventory/buy_upgrade");
			bool success = Economics.Spend(EnumEventContext.INVENTORY_UPGRADE, EnumStock.CCASH, price, false);
			// A failed spend returns before the upgrade and before the stats event is committed.
			if (!success)
				return false;

			inv.UpgradeSlots();

			NStats.EventCommit();

			return true;
		}
		public override void ShowUpgrade (GameObject go)
		{
			// show expand dialog
			ExpandInventoryUI.Show(OnUpgrade, inv.GetUpgradeCost(), ExpandInventoryUI.Type.INVENTORY);
		}
	}
}
