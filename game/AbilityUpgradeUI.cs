using System.Collections.Generic;
using UnityEngine;

namespace game
{
/// <summary>
/// The mage's window: the equipped ability gems and the inventory. A gem chosen for upgrade
/// (through its item info) is shown in "slot1" with its recipe; the upgrade pays the recipe's
/// gold and starts a job in the player's ability upgrade production.
/// </summary>
public class AbilityUpgradeUI : UIWindow<AbilityUpgradeUI>
{
    public static readonly string[] PREFABS = { "ability_upgrade_window", "inventory_Atlas", "item_icons_Atlas" };

    public override UIInstanceGroup instance_group { get { return UIInstanceGroup.INVENTORY; } }

    public List<GameObject> set_slots = new List<GameObject>();
    public InventoryView<AbilityUpgradeUI, DragDropInventoryItem> inv_view;

    ProtoCraft current_craft;
    InventoryItem selected_item;
    int selected_inv_idx = -1;

    void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);
        CountersUI.Push();
        OnClosed += CountersUI.Pop;

        GetChild("txt_title").SetText(L.T("Abilities"));
        MakeButton("close_btn", CloseSelf);
        GameObject upgrade_btn = MakeButton("upgrade_btn", OnUpgrade);
        upgrade_btn.GetChild("txt_upgrade").SetText(L.T("Upgrade"));

        inv_view = new InventoryView<AbilityUpgradeUI, DragDropInventoryItem>();
        inv_view.inv_item_tpl_name = "inventory_item";
        inv_view.inv_drag_surf = "inventory_drag_surf";
        inv_view.other_drag_surf = "upgrade_drag_surf";
        inv_view.inv = G.self.player.inventory;
        inv_view.player = G.self.player;
        inv_view.setup_item_info = SetupItemInfo;

        Refresh();
    }

    void SetupItemInfo(ItemInfoUI ui)
    {
        ui.player = G.self.player;
        ui.src_wnd = ItemInfoUI.SrcWndKind.ABILITY_UPG;
    }

    void Refresh()
    {
        set_slots.Clear();
        for (int i = 0; i < Abilities.SET_SIZE; i++) {
            GameObject slot = GetChild("ability" + (i + 1));
            InventoryItem item = G.self.player.abilities.GetAsItem(i);
            slot.AddComponentOnce<IdRef>().id = (uint)i;
            slot.AddComponentOnce<InventoryItemRef>().item = item;
            FillItemInfo(slot, item);
            var info = slot.AddComponentOnce<ItemInfoComponent>();
            info.onOpened = SetupItemInfo;
            info.Refresh();
            set_slots.Add(slot);
        }
        inv_view.RefreshInventory(null, null);

        GameObject upgrade = GetChild("slot1");
        upgrade.SetActive(current_craft != null);
        // The price shows with the gem whose upgrade it prices.
        GetChild("txt_price").SetActive(current_craft != null);
        if (current_craft != null) {
            FillItemInfo(upgrade, selected_item, true);
            GetChild("txt_price").SetText(current_craft.cost.ToString());
        }
    }

    /// <summary>
    /// source is the slot of the gem; a gem with no upgrade recipe is not selected.
    /// </summary>
    public void SelectForUpgrade(GameObject source)
    {
        InventoryItem item = source.GetComponent<InventoryItemRef>().item;
        List<ProtoCraft> recipes = CraftRecipes.GetAll(EnumItemList.ABILITY_UPGRADE);
        current_craft = null;
        for (int i = 0; i < recipes.Count; i++) {
            if (InventoryItem.Load(recipes[i].source, true).IsEqual(item)) {
                current_craft = recipes[i];
                break;
            }
        }
        selected_item = item;
        selected_inv_idx = inv_view.slots.Contains(source) ? source.GetIndex() : -1;
        Refresh();
    }

    /// <summary>
    /// Upgraded gems whose time is up go to the bag while the mage's window is open.
    /// </summary>
    void Update()
    {
        CraftProduction prod = G.self.player.ability_upgrade_prod;
        for (int i = prod.jobs.Count - 1; i >= 0; i--) {
            CraftJob job = prod.jobs[i];
            if (!job.ready)
                continue;
            prod.RemoveJob(job);
            Loot.DropCollectFromUI(UI.GetGroundPosition(transform.position), job.product, G.self.player.inventory);
            Refresh();
        }
    }

    void OnUpgrade(GameObject go)
    {
        if (current_craft == null)
            return;
        CraftProduction prod = G.self.player.ability_upgrade_prod;
        if (!prod.CanAddNewJob()) {
            UI.ShowError(L.T("Can't upgrade"), L.T("Empty job slot required"));
            return;
        }
        if (!Economics.Spend(EnumEventContext.CRAFTING, EnumStock.gold, current_craft.cost))
            return;
        if (selected_inv_idx >= 0)
            G.self.player.inventory.ConsumeItem(selected_inv_idx, selected_item);
        prod.NewJob(current_craft);
        current_craft = null;
        Refresh();
        G.self.TrySaveLocal();
    }

    public override void OnRelease()
    {
        UI.CloseItemInfo();
        base.OnRelease();
    }
}
}
