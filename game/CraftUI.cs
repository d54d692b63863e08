using System.Collections.Generic;
using UnityEngine;

namespace game
{
/// <summary>
/// Blacksmith window: the player's equipment and inventory, and an upgrade pane for the item
/// selected for upgrade. The upgrade takes the recipe's ingredients and gold and starts a job in
/// the player's craft production.
/// </summary>
public class CraftUI : UIWindow<CraftUI>
{
    public static readonly string[] PREFABS = { "craft_window", "inventory_Atlas", "item_icons_Atlas" };

    public override UIInstanceGroup instance_group { get { return UIInstanceGroup.INVENTORY; } }

    public EnumItemList type = EnumItemList.SMITH;
    public EquipmentView<InventoryView<CraftUI, DragDropInventoryItem>> ev;

    /// <summary>
    /// The upgrade pane, active while an item is selected for upgrade.
    /// </summary>
    public GameObject preview;
    public GameObject upgrade_drag_surf;

    public ProtoCraft current_craft;
    public List<CraftIngredient> current_ingreds = new List<CraftIngredient>();

    int selected_slot = -1;
    InventoryItem selected_item;

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);

        CountersUI.Push();
        OnClosed += CountersUI.Pop;

        GetChild("txt_title").SetText(L.T("Blacksmith"));
        MakeButton("close_btn", CloseSelf);

        preview = GetChild("craft_list/upgrade");
        preview.SetActive(false);
        upgrade_drag_surf = GetChild("upgrade_drag_surf");
        upgrade_drag_surf.SetActive(false);

        GameObject upgrade_btn = MakeButton("craft_list/upgrade/upgrade_btn", OnUpgrade);
        upgrade_btn.GetChild("txt_upgrade").SetText(L.T("Upgrade"));

        ev = new EquipmentView<InventoryView<CraftUI, DragDropInventoryItem>>(this, "window", "window");
        ev.craft_mode = true;
        ev.inv_view.setup_item_info = SetupItemInfo;
        ev.RefreshEquipment();
        ev.RefreshInventory();
    }

    void SetupItemInfo(ItemInfoUI ui)
    {
        ev.SetupItemInfo(ui, false, false);
    }

    void Update()
    {
        ev.Update();
        // Upgraded items whose time is up go to the bag while the smith's window is open.
        CraftProduction prod = G.self.player.craft_prod;
        for (int i = prod.jobs.Count - 1; i >= 0; i--) {
            CraftJob job = prod.jobs[i];
            if (!job.ready)
                continue;
            prod.RemoveJob(job);
            // Into the window's copy of the hero, which syncs back to him (a change made past it is lost then).
            Loot.DropCollectFromUI(UI.GetGroundPosition(transform.position), job.product, ev.player.inventory);
        }
    }

    void LateUpdate()
    {
        ev.LateUpdate();
    }

    ProtoCraft FindRecipe(InventoryItem item)
    {
        List<ProtoCraft> recipes = CraftRecipes.GetAll(type);
        for (int i = 0; i < recipes.Count; i++) {
            if (InventoryItem.Load(recipes[i].source, true).IsEqual(item))
                return recipes[i];
        }
        return null;
    }

    public bool CanUpgradeItemHere(InventoryItem item)
    {
        return item.IsValid() && FindRecipe(item) != null;
    }

    /// <summary>
    /// Shows the item and its recipe's ingredients in the upgrade pane; an item with no recipe
    /// here leaves the pane as it is.
    /// </summary>
    public void SelectItem(int slot_idx, InventoryItem item)
    {
        ProtoCraft craft = FindRecipe(item);
        if (craft == null)
            return;
        current_craft = craft;
        selected_slot = slot_idx;
        selected_item = item;

        current_ingreds.Clear();
        for (int i = 0; i < craft.items.Count; i++)
            current_ingreds.Add(new CraftIngredient());
        CraftProduction.ResetIngredients(craft, current_ingreds);

        preview.SetActive(true);
        FillItemInfo(GetChild("craft_list/slot1"), item, true);
        FillItemInfo(GetChild("craft_list/upgrade/product"), InventoryItem.Load(craft.product, true), true);
        for (int i = 0; i < current_ingreds.Count; i++)
            FillItemInfo(GetChild("craft_list/upgrade/slot" + (i + 1)), current_ingreds[i].item);
        GetChild("craft_list/upgrade/txt_price").SetText(craft.cost.ToString());
    }

    /// <summary>
    /// With from_inventory the rating of the whole inventory counts; otherwise only the rating of
    /// the ingredients put in.
    /// </summary>
    public bool CheckRatingCollected(bool from_inventory)
    {
        if (current_craft == null)
            return false;
        int rating = 0;
        if (from_inventory) {
            rating = EquipUtils.CountInventoryValue(ev.inv_view.inv, EnumInventoryValue.VALUE);
        } else {
            for (int i = 0; i < current_ingreds.Count; i++) {
                if (current_ingreds[i].Filled())
                    rating += (int)ItemUpgrades.GetRating(current_ingreds[i].item);
            }
        }
        return rating >= current_craft.rating_cost;
    }

    void OnUpgrade(GameObject go)
    {
        if (current_craft == null)
            return;
        if (!CraftProduction.ValidateSpecialIngredients(current_craft, current_ingreds)) {
            UI.ShowError(L.T("Can't upgrade"), L.T("Put all the ingredients in first"));
            return;
        }
        if (!G.self.player.craft_prod.CanAddNewJob()) {
            UI.ShowError(L.T("Can't upgrade"), L.T("Empty job slot required"));
            return;
        }
        // Short of the recipe's rating, the rest is bought for gems, and the upgrade starts then.
        if (!CheckRatingCollected(true)) {
            if (!Economics.CheckSpend(EnumStock.gold, current_craft.cost))
                return;
            uint have = (uint)EquipUtils.CountInventoryValue(ev.inv_view.inv, EnumInventoryValue.VALUE);
            RatingBuyUI.Show(price => Economics.Spend(EnumEventContext.CRAFTING, EnumStock.GEM, price) && StartUpgrade(), have, current_craft.rating_cost);
            return;
        }
        StartUpgrade();
    }

    bool StartUpgrade()
    {
        if (current_craft == null || !Economics.Spend(EnumEventContext.CRAFTING, EnumStock.gold, current_craft.cost))
            return false;

        // The item goes into the job, out of its inventory slot, or off the hero when worn.
        Inventory inv = ev.player.inventory;
        if (selected_slot >= 0 && inv.GetSlot(selected_slot).IsEqual(selected_item))
            inv.ConsumeItem(selected_slot, selected_item);
        else
            ev.player.equipment.Unequip(selected_item);
        G.self.player.craft_prod.NewJob(current_craft);
        current_craft = null;
        selected_slot = -1;
        preview.SetActive(false);
        ev.RefreshEquipment();
        ev.RefreshInventory();
        G.self.TrySaveLocal();
        return true;
    }

    public override void OnRelease()
    {
        ev.Destruct();
        UI.CloseItemInfo();
        base.OnRelease();
    }
}
}
