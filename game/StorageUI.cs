/*
 * Storage window showing the player's inventory and chest side by side, moving items between them
 * by drag and drop or double-click. Each grid is an InventoryView with its own drag behaviour:
 * DragDropChestItem for chest slots and DragDropChestInvItem for inventory slots. On release, the
 * target surface decides whether the item goes to StorageUI's transfer methods, swaps within one
 * inventory, or drops on the ground. StorageUI redraws a grid and saves owned items whenever that
 * inventory raises OnChange; it subscribes in Start and unsubscribes in OnRelease. Slot upgrades
 * are bought with diamonds through ExpandInventoryUI.
 */
using UnityEngine;

namespace game
{
    public class DragDropChestItem : DragDropInGameItem
    {
        /// <summary>
        /// Drops the item as loot at the town chest, or at the player if there is none; with
        /// several matches, the last one in the list wins. It then removes the item from the chest,
        /// by slot index when idx is given and by item otherwise, and Error.Verify checks that the
        /// removal succeeded.
        /// </summary>
        public static void DropFromChest(InventoryItem item, int idx = -1)
        {
            Transform t = G.self.player.transform;
            for (int i = 0; i < G.self.chests.Count; ++i)
            {
                if (G.self.chests[i].proto.id == Chest.TOWN_CHEST_ID)
                    t = G.self.chests[i].transform;
            }

            Loot.DropFromInventory(t, item);
            bool success = false;
            if (idx < 0)
            {
                success = G.self.player.chest.ConsumeItem(item);
            }
            else
            {
                success = G.self.player.chest.ConsumeItem(idx, item);
            }
            Error.Verify(success);
        }

        protected override GameObject GetOrigSlot()
        {
            // Returns null when no StorageUI is open, otherwise the chest slot this dragged item
            // came from.
            StorageUI storageUI = UI.Find<StorageUI>();
            if (storageUI == null)
                return null;

            return storageUI.chest_view.slots[slot_idx];
        }

        protected override void UpdateItemOnRelease(GameObject original, GameObject surface)
        {
            StorageUI storageUI = UI.Find<StorageUI>();
            if (storageUI == null)
                return;

            IdRef mine_idx = original.GetComponent<IdRef>();
            IdRef surf_idx = surface.GetComponent<IdRef>();

            // A release on inventorySurf moves the item to an automatically chosen inventory slot.
            // A release on a slot lets the surface name choose between a swap inside the chest and
            // a move to that inventory slot. Anywhere other than otherSurf the item is dropped on
            // the ground, and on otherSurf nothing happens.
            if (surface == inventorySurf)
            {
                storageUI.ItemToInventory(original, (int)mine_idx.id);
            }
            else if (surf_idx != null && mine_idx != null)
            {
                // Routing depends on the slot object names containing storage or inventory, so
                // renaming those objects in the prefab changes behaviour.
                if (surface.name.Contains("storage"))
                {
                    player.chest.SwapOrStack((int)surf_idx.id, (int)mine_idx.id);
                }
                else if (surface.name.Contains("inventory"))
                {
                    storageUI.ItemToInventory(original, (int)mine_idx.id, (int)surf_idx.id);
                }
            }
            else if (surface != otherSurf)
            {
                InventoryItem item = original.GetComponent<InventoryItemRef>().item;
                DropFromChest(item, (int)mine_idx.id);
            }
        }
    }

    public class DragDropChestInvItem : DragDropInGameItem
    {

        protected override GameObject GetOrigSlot()
        {
            StorageUI storageUI = UI.Find<StorageUI>();
            if (storageUI == null)
                return null;

            // Same lookup as the chest variant, but into the inventory grid.
            return storageUI.inv_view.slots[slot_idx];
        }

        protected override void UpdateItemOnRelease(GameObject original, GameObject surface)
        {
            StorageUI storageUI = UI.Find<StorageUI>();
            if (storageUI == null)
                return;

            IdRef mine_idx = original.GetComponent<IdRef>();
            IdRef surf_idx = surface.GetComponent<IdRef>();

            // Mirrors the chest rules. inventorySurf does nothing, and slot targets either swap
            // within the inventory or move the item to the given chest slot. otherSurf sends the
            // item to an automatic chest slot, and anything else drops it at the player's
            // position.
            if (surface == inventorySurf)
            {
                return;
            }
            else if (surf_idx != null && mine_idx != null)
            {
                if (surface.name.Contains("inventory"))
                    player.inventory.SwapOrStack((int)surf_idx.id, (int)mine_idx.id);
                else if (surface.name.Contains("storage"))
                    storageUI.ItemToChest(original, (int)mine_idx.id, (int)surf_idx.id);
            }
            else if (surface == otherSurf)
            {
                storageUI.ItemToChest(original, (int)mine_idx.id);
            }
            else
            {
                InventoryItem item = original.GetComponent<InventoryItemRef>().item;
                Loot.DropFromInventory(G.self.player.transform, item);
                // The item is removed by slot index after the loot spawns, and Error.Verify flags
                // a failed removal.
                bool success = G.self.player.inventory.ConsumeItem((int)mine_idx.id, item);
                Error.Verify(success);
            }
        }
    }
    
    /// <summary>
    /// Binds InventoryView to StorageUI and a drag behaviour type; the two grids differ only in
    /// that type and in their settings.
    /// </summary>
    public class StorageUIInventoryView<DragDropBhv> : InventoryView<StorageUI, DragDropBhv> where DragDropBhv : DragDropInGameItem { }

    public class StorageUI : UIWindow<StorageUI>
    {
        public static readonly string[] PREFABS = new string[] { "storage_window" };

        public override UIInstanceGroup instance_group { get { return UIInstanceGroup.INVENTORY; } }

        GameObject ui_back;
        GameObject inventory_drag_surf;
        GameObject chest_drag_surf;
        GameObject upgrade_chest_btn;
        GameObject upgrade_inventory_btn;
        public StorageUIInventoryView<DragDropChestInvItem> inv_view =
            new StorageUIInventoryView<DragDropChestInvItem>();
        public StorageUIInventoryView<DragDropChestItem> chest_view =
            new StorageUIInventoryView<DragDropChestItem>();

        void Start()
        {
            UI.MarkAsFloater(this);
            UI.MarkExclusive(this);
            // The counters push is paired with a pop on close through OnClosed.
            CountersUI.Push();
            OnClosed += CountersUI.Pop;
            GetChild("content/txt_title").GetComponent<UILabel>().text = L.T("Storage");
            UIEventListener.Get(GetChild("content/close_btn")).onClick += OnClose;
            upgrade_chest_btn = GetChild("content/btn_storage_upgrade");
            UIEventListener.Get(upgrade_chest_btn).onClick += OnUpgradeChest;
            upgrade_inventory_btn = GetChild("content/btn_inventory_upgrade");
            UIEventListener.Get(upgrade_inventory_btn).onClick += OnUpgradeInventory;

            Inventory inv = G.self.player.inventory;
            // Both grids share the same two drag panes. They differ in slot template, upgrade
            // button and item-info setup, and the chest also uses five slots per row.
            inv_view.inv_item_tpl_name = "content/inventory_item";
            inv_view.inv_drag_surf = "content/inventory_drag_pane";
            inv_view.other_drag_surf = "content/chest_drag_pane";
            inv_view.upgrade_btn_name = "content/btn_inventory_upgrade";
            inv_view.inv = inv;
            inv_view.player = G.self.player;
            inv_view.show_upgrade_button = true;
            inv_view.setup_item_info = SetupInventoryItemInfo;

            Inventory chest = G.self.player.chest;
            chest_view.inv_item_tpl_name = "content/storage_item";
            chest_view.inv_drag_surf = "content/inventory_drag_pane";
            chest_view.other_drag_surf = "content/chest_drag_pane";
            chest_view.upgrade_btn_name = "content/btn_storage_upgrade";
            chest_view.inv = chest;
            chest_view.player = G.self.player;
            chest_view.slots_per_row = 5;
            chest_view.show_upgrade_button = true;
            chest_view.setup_item_info = SetupChestItemInfo;

            ui_back = GetChild("content/background");
            ui_back.AddComponent<KeepUILayer>();

            // Each grid is drawn once before subscribing, and later redraws come from OnChange, so
            // OnRelease must keep removing both handlers.
            RefreshInventory();
            RefreshChest();

            chest_view.inv.OnChange += OnChestInventoryChange;
            inv_view.inv.OnChange += OnInventoryChange;
        }

        void OnChestInventoryChange(InventoryEvent e)
        {
            RefreshChest();
        }

        void OnInventoryChange(InventoryEvent e)
        {
            RefreshInventory();
        }

        public void RefreshInventory()
        {
            inv_view.RefreshInventory(null, OnInventoryItemDoubleClick);
            // Every redraw, including those triggered by OnChange, also runs OwnedItemsSave.
            G.self.player.OwnedItemsSave();
        }

        public void RefreshChest()
        {
            chest_view.RefreshInventory(null, OnChestItemDoubleClick);
            G.self.player.OwnedItemsSave();
        }

        // -1 as the to_idx is treated as an undefined index, try to auto-pick one
        private bool TryMoveItem(Inventory from, Inventory to, int from_idx, int to_idx)
        {
            // With no target index, it looks for an unfilled slot holding the same proto so the
            // item can stack there. With both indices set, the inventories swap or stack.
            // Otherwise the whole item is added to the target and only then consumed from the
            // source, and false means the target cannot take it.
            InventoryItem moved = from.GetSlot(from_idx);
            if (to_idx < 0)
            {
                Inventory.Index unfilled_slot_idx = to.FindUnfilledItemIdx(moved.proto_id);
                if (unfilled_slot_idx.valid)
                    to_idx = unfilled_slot_idx.i;
            }

            if (from_idx >= 0 && to_idx >= 0)
            {
                Inventory.SwapOrStack(to, to_idx, from, from_idx);
                return true;
            }
            else if (to.CanAddItem(moved))
            {
                to.AddItem(moved);
                from.ConsumeItem(from_idx, moved);
                return true;
            }

            return false;
        }

        void MoveToAnotherInventory(GameObject slot, Inventory from, Inventory to, int from_idx, int to_idx)
        {
            if (TryMoveItem(from, to, from_idx, to_idx))
            {
                ItemSoundInteraction(from.GetSlot(from_idx));
            }
            else
            {
                // On failure, a negative floating text appears just above the ground point under
                // the slot.
                var grpos = UI.GetGroundPosition(slot.transform.position);
                grpos.y += 0.25f;
                FText.Create(L.T("Chest is full!"), grpos,
                        EnumFTextStyle.NEGATIVE, true, false);
            }
        }

        public void ItemToChest(GameObject slot, int from_idx, int to_idx = -1)
        {
            MoveToAnotherInventory(slot, inv_view.inv, chest_view.inv, from_idx, to_idx);
        }

        public void ItemToInventory(GameObject slot, int from_idx, int to_idx = -1)
        {
            MoveToAnotherInventory(slot, chest_view.inv, inv_view.inv, from_idx, to_idx);
        }

        void OnInventoryItemDoubleClick(GameObject slot)
        {
            ItemInfoUI item_info = UI.FindItemInfo();
            // Ignored while an item info panel is open for this very slot; otherwise the panel is
            // closed before the move.
            if (item_info != null && item_info.source == slot)
                return;

            UI.CloseItemInfo();

            ItemToChest(slot, (int)slot.GetComponent<IdRef>().id);
        }

        void OnChestItemDoubleClick(GameObject slot)
        {
            ItemInfoUI item_info = UI.FindItemInfo();
            if (item_info != null && item_info.source == slot)
                return;

            UI.CloseItemInfo();

            ItemToInventory(slot, (int)slot.GetComponent<IdRef>().id);
        }

        void SetupInventoryItemInfo(ItemInfoUI ui) { SetupItemInfo(ui, false); }
        void SetupChestItemInfo(ItemInfoUI ui) { SetupItemInfo(ui, true); }

        void SetupItemInfo(ItemInfoUI ui, bool from_storage)
        {
            // Clears the selection highlight on every slot of both grids except the one the panel
            // belongs to.
            for (int i = 0; i < inv_view.slots.Count; ++i)
            {
                if (inv_view.slots[i] != ui.source)
                    inv_view.slots[i].GetChild("selection").SetActive(false);
            }

            for (int i = 0; i < chest_view.slots.Count; ++i)
            {
                if (chest_view.slots[i] != ui.source)
                    chest_view.slots[i].GetChild("selection").SetActive(false);
            }

            ui.player = G.self.player;
            // Chest items set from_storage and align the panel to the left.
            ui.from_storage = from_storage;
            ui.align_to_left = from_storage;
            ui.src_wnd = ItemInfoUI.SrcWndKind.STORAGE;
        }

        bool DoInventoryUpgrade(uint price)
        {
            // The event is begun before spending. If Spend fails it returns false without
            // EventCommit; on success the slots are upgraded and then the event is committed.
            NStats.EventBegin("inventory/buy_upgrade");
            if (!Economics.Spend(EnumEventContext.INVENTORY_UPGRADE, EnumStock.Diamond, price))
                return false;

            inv_view.inv.UpgradeSlots();
            NStats.EventCommit();
            return true;
        }

        void OnUpgradeInventory(GameObject go)
        {
            // ExpandInventoryUI gets the purchase callback along with the current upgrade cost and
            // the kind of grid.
            ExpandInventoryUI.Show(
                DoInventoryUpgrade,
                inv_view.inv.GetUpgradeCost(),
                ExpandInventoryUI.Type.INVENTORY
            );
        }

        bool DoChestUpgrade(uint price)
        {
            // Same flow as DoInventoryUpgrade, applied to the chest grid with its own event name
            // and spend context.
            NStats.EventBegin("storage/buy_upgrade");
            if (!Economics.Spend(EnumEventContext.STORAGE_UPGRADE, EnumStock.Diamond, price))
                return false;

            chest_view.inv.UpgradeSlots();
            NStats.EventCommit();
            return true;
        }

        void OnUpgradeChest(GameObject go)
        {
            ExpandInventoryUI.Show(
                DoChestUpgrade,
                chest_view.inv.GetUpgradeCost(),
                ExpandInventoryUI.Type.CHEST
            );
        }

        void OnClose(GameObject go)
        {
            UI.Close(this);
        }

        public override void OnRelease()
        {
            // Removes the OnChange handlers added in Start before releasing, then closes any open
            // item info panel.
            chest_view.inv.OnChange -= OnChestInventoryChange;
            inv_view.inv.OnChange -= OnInventoryChange;
            base.OnRelease();
            UI.CloseItemInfo();
        }
    }
}
