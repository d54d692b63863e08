using System;
using System.Collections;
using System.Collections.Generic;
using Prime31.GoKitLite;
using UnityEngine;

namespace game
{

/// <summary>
/// Window-independent equipment and inventory logic; InvView is created with new() and bound to the
/// prefix_inv subtree.
/// </summary>
public class EquipmentView<InvView> where InvView: InventoryViewStub, new()
{
    GameObject upgrade_btn;
    GameObject txt_level;
    GameObject txt_damage;
    GameObject txt_armor;
    UILabel name_label;
    UILabel rating_label;
    UILabel health_label;
    GameObject player_cam;
    string prefix;
    string prefix_inv;
    UIWindowBase root;

    public InvView inv_view;
    public Character player {get; private set;}
    public GameObject equipment_drag_surf {get; private set;}
    public List<GameObject> eslots;

    // these callbacks handle double clicking inventory slots to either unequip, or display new item, as well as
    // drag'n'dropping them across the UI and showing ItemInfoUI upon click
    // double clicking equipment slots will display a detailed info box and allow trying it on
    // Reset to null for something other than default behaviors
    public UIEventListener.VoidDelegate InventoryOnClick;
    public UIEventListener.VoidDelegate InventoryOnDoubleClick;
    public UIEventListener.VoidDelegate EquipmentOnDoubleClick;
    public InventoryViewStub.OnFillItem on_fill;
    GameObject main_drag_surf;

    //used for #217 assigned a global variable that is independent of the InventoryInfoUI
    public bool slot_clicked_once;

    public bool craft_mode;

    GameObject GetChild(string name)
    {
        return root.GetChild(name);
    }

    /// <summary>
    /// Without finfo the view edits a copy of the player, synced back on every change; with finfo
    /// it shows the friend's character. A null prefix_inv gives a view without inventory.
    /// </summary>
    public EquipmentView(UIWindowBase root, string prefix, string prefix_inv, FriendInfo finfo = null)
    {
        this.root = root;
        this.prefix = prefix;
        this.prefix_inv = prefix_inv;
        this.finfo = finfo;
        eslots = new List<GameObject>();

        if (finfo == null)
        {
            eq_source = G.self.player;
            DataPlayer data = new DataPlayer();
            eq_source.Save(ref data);
            player = Entity.Reuse<Character>(Character.conf.prefab);
            player.Init(Character.conf, data);
            player.party = EnumParty.PLAYER;
            player.inventory.CopyFrom(eq_source.inventory, Inventory.SkipSpecials);
            player.equipment.CherryPickFrom(eq_source.equipment);
            player.abilities.CopyFrom(eq_source.abilities);
            // The copy picks its gem set from its own weapon (none: the melee set).
            player.abilities.Refresh();
            player.boosters.CopyFrom(eq_source.boosters);
            player.equipment.OnChange += OnEquipmentChange;
            player.equipment.OnChange += SyncBack;
            player.inventory.OnChange += OnInventoryChange;
            player.inventory.OnChange += SyncBack;
        }
        else
        {
            player = FriendHelper.Create(finfo, "@unit/character/stranger", EnumParty.NONE, true);
            eq_source = player;
        }
        eq_source.combat.on_modifiers_changed += UpdateCombatIndicators;

        txt_level = GetChild(prefix + "/txt_level");
        txt_level.SetText(eq_source.xp.level.ToString());
        txt_damage = GetChild(prefix + "/txt_damage");
        txt_armor = GetChild(prefix + "/txt_armor");
        name_label = GetChild(prefix + "/txt_name").GetComponent<UILabel>();
        prev_name = eq_source.name;
        name_label.text = prev_name;
        UIEventListener.Get(name_label.gameObject).onClick += OnClickName;
        GameObject health = root.FindChild(prefix + "/txt_health");
        health_label = health != null ? health.GetComponent<UILabel>() : null;
        rating_label = GetChild((prefix_inv ?? prefix) + "/txt_rating").GetComponent<UILabel>();
        equipment_drag_surf = root.FindChild(prefix + "/equipment_drag_surf");
        MainUI main = UI.Find<MainUI>();
        main_drag_surf = main != null ? main.drag_surf : null;

        player_cam = new GameObject("player_cam");
        player_cam.AddComponent<Camera>();
        GameObject spot = GetChild(prefix + "/character_spot");
        dummy = EquipmentCharacterDummy.Make(player, spot.transform, spot.GetComponent<UIWidget>());

        EquipmentOnDoubleClick = DefaultDoubleClickAction;
        InventoryOnDoubleClick = EquipFromSlot;
        inv_view = new InvView();
        inv_view.player = player;
        inv_view.inv = player.inventory;
        if (prefix_inv != null)
        {
            inv_view.inv_item_tpl_name = prefix_inv + "/inventory_item";
            inv_view.inv_drag_surf = prefix_inv + "/inventory_drag_surf";
            inv_view.other_drag_surf = prefix + "/equipment_drag_surf";
            inv_view.upgrade_btn_name = prefix_inv + "/btn_upgrade";
            upgrade_btn = root.FindChild(inv_view.upgrade_btn_name);
            if (upgrade_btn != null)
                UIEventListener.Get(upgrade_btn).onClick += ShowUpgrade;
        }
    }

    // Equipment modifications are usually performed onto a copy of player. If this is the case,
    // a call to SyncBack will copy those modifications back to the player when the window is closed.
    // A copy of player and dummy is created when equip window opened.


    // player mirrors the state of the original player as well as performing all of the equipment operations in player mode.
    // these fields contain the original state of the player, so that the modifications can be undone

    Character eq_source;
    EquipmentCharacterDummy dummy;

    FriendInfo finfo;

    bool refresh_equipment;
    bool refresh_inventory;
    bool sync_back;
    bool reset_cooldowns;

    bool pending_indicators_update = false;

    /// <summary>
    /// Runs a scheduled sync at most once, then clears the flag so later frames don't copy again.
    /// </summary>
    public void PerformPendingSyncBack()
    {
        if (sync_back)
            DoSyncBack();
        sync_back = false;
    }

    /// <summary>
    /// Unhooks from eq_source, flushes any pending sync before the copy is released, then destroys
    /// the dummy, the copy and the camera; the copy goes back to the pool it came from
    /// (FriendHelper when finfo is set).
    /// </summary>
    public void Destruct()
    {
        eq_source.combat.on_modifiers_changed -= UpdateCombatIndicators;
        UI.CloseItemInfo();
        PerformPendingSyncBack();
        dummy.Destroy();
        if (finfo == null)
            Entity.Release(player);
        else
            FriendHelper.Release(player);
        UnityEngine.Object.Destroy(player_cam);
    }

    /// <summary>
    /// The default null argument lets this serve both as an on_modifiers_changed handler and as a
    /// direct call; armor is recomputed before it is displayed.
    /// </summary>
    public void UpdateCombatIndicators(CombatUnit cu = null)
    {
        eq_source.combat.RefreshArmor();

        fmt.FmtLabelFloat(txt_armor.GetComponent<UILabel>(), eq_source.combat.armor, "{0:0}");
        fmt.FmtLabelFloat(txt_damage.GetComponent<UILabel>(), eq_source.combat.GetAttackDamage().Center(), "{0:0}");
    }

    // equip operations could be performed asynchronously from main thread, when data is downloaded from the server
    // for instance visiting an NPC. In such case copy of the player is not synced with the original,
    // and directly accessing the latter is dangerous and may cause race condition.
    // _Delayed methods will schedule a refresh on the nearest occassion in main thread, thus leveraging
    // said race issues.
    // Similarly, sync is also scheduled for the next available frame so as not to interfere
    // with unity rendering operations by letting all the processing to be performed on main thread.

    private void RefreshEquipmentDelayed()
    {
        refresh_equipment = true;
    }

    private void RefreshInventoryDelayed()
    {
        refresh_inventory = true;
    }

    public void SyncBack()
    {
        sync_back = true;
    }

    public void ResetCooldownsDelayed()
    {
        reset_cooldowns = true;
    }

    // event wrappers for scheduled versions of SyncBack and RefreshInventory

    public void SyncBack(EquipmentEvent e)
    {
        SyncBack();
    }

    public void SyncBack(InventoryEvent e)
    {
        // user_arg 1 asks for an immediate sync; any other value only schedules one for the next
        // Update.
        bool sync = e.user_arg == 1;
        if (sync)
            DoSyncBack();
        else
            SyncBack();
    }

    /// <summary>
    /// True while a sync or refresh is still waiting for Update to run it.
    /// </summary>
    public bool RefreshScheduled()
    {
        return sync_back || refresh_inventory || refresh_equipment;
    }

    /// <summary>
    /// The flag stops RefreshEquipment from showing stale values in the frame between the sync and
    /// the delayed update.
    /// </summary>
    IEnumerator UpdateIndicatorsDelayed()
    {
        pending_indicators_update = true;
        yield return null;
        UpdateCombatIndicators();
        pending_indicators_update = false;
    }

    /// <summary>
    /// Copies the inventory (minus specials), the equipment and the boosters from the working copy
    /// back to the source.
    /// </summary>
    void DoSyncBack()
    {
        if (eq_source != null)
        {
            // only proceed if source still exists
            eq_source.inventory.CopyFrom(player.inventory, Inventory.SkipSpecials);
            eq_source.equipment.CherryPickFrom(player.equipment);

            // boosters
            eq_source.boosters.CopyFrom(player.boosters);

            // #162 - UpdateCombatIndicators current values cached by previous frames, a call to it has
            // to be delayed so the next frame #162 will use the updated values
            root.StartCoroutine(UpdateIndicatorsDelayed());
        }
    }

    /// <summary>
    /// Resets every slot widget first, then refills only the slots that hold items, so an emptied
    /// slot keeps no old icon, drag handler or click handler.
    /// </summary>
    public void RefreshEquipment()
    {
        dummy.RefreshMesh();
        if (!pending_indicators_update)
            UpdateCombatIndicators();

        // reset
        string[] equipment_slot_names = Enum.GetNames(typeof (EnumEquipmentSlot));
        // Index 0 of EnumEquipmentSlot is skipped, so the first declared name has no slot widget.
        for (int i = 1; i < equipment_slot_names.Length; i++)
        {
            GameObject slot_obj = root.FindChild(prefix + "/right_side/" + equipment_slot_names[i]) ??
                                  root.FindChild(prefix + "/left_side/" + equipment_slot_names[i]);
            if (slot_obj == null)
                continue;

            GameObject icon = slot_obj.GetChild("icon");
            icon.SetActive(false);
            slot_obj.GetChild("selection").SetActive(false);

            GameObject p = slot_obj.FindChild("selection_particles");
            if (p) p.SetActive(false);

            slot_obj.GetChild("selection").SetActive(false);
            slot_obj.GetChild("txt_amount").SetActive(false);

            InventoryItemRef slot_item = slot_obj.AddComponentOnce<InventoryItemRef>();
            // A fresh empty item means a double click on a reset slot finds nothing to unequip.
            slot_item.item = new InventoryItem();

            DragDropEquipmentItem d = slot_obj.AddComponentOnce<DragDropEquipmentItem>();
            d.enabled = false;

            UIEventListener.Get(slot_obj).onDoubleClick = null;
            UIEventListener.Get(slot_obj).onClick = null;
        }

        // refresh all item slots
        eslots.Clear();
        for (int i = 0; i < player.equipment.slots.Count; i++)
        {
            EquipmentSlot slot = player.equipment.slots[i];
            if (slot.conf.name == EnumEquipmentSlot.OBSOLETE)
                continue;

            // An empty Costume slot is skipped because Costume shares the Weapon widget (see
            // FindEquipmentSlot) and would blank the weapon.
            if (slot.conf.name == EnumEquipmentSlot.Costume && slot.Empty())
                continue;

            GameObject slot_obj = FindEquipmentSlot(slot.conf.name);

            root.FillItemInfo(slot_obj, slot.item);

            if (slot.Empty())
                continue;

            eslots.Add(slot_obj);

            GameObject icon = slot_obj.GetChild("icon");

            if (slot.IsFake())
            {
                icon.GetChild("icon").GetComponent<UISprite>().color = Color.gray;
                icon.GetChild("background").GetComponent<UISprite>().color = Color.gray;
            }
            else
            {
                icon.GetChild("icon").GetComponent<UISprite>().color = Color.white;
                icon.GetChild("background").GetComponent<UISprite>().color = Color.white;
            }

            slot_obj.GetChild("better_indicator").SetActive(false);

            icon.SetActive(true);

            InventoryItemRef slot_item = slot_obj.GetComponent<InventoryItemRef>();
            slot_item.item = slot.item;

            // Dragging is enabled only when both the equipment and the inventory layouts exist.
            if (prefix != null && prefix_inv != null)
            {
                DragDropEquipmentItem d = slot_obj.GetComponent<DragDropEquipmentItem>();
                d.enabled = true;
                d.can_drop = !craft_mode;
                d.slot_idx = eslots.Count - 1;
                d.player = player;
                d.otherSurf = GetChild(prefix + "/equipment_drag_surf");
                d.inventorySurf = GetChild(prefix_inv + "/inventory_drag_surf");
                d.mainSurf = main_drag_surf;
                d.cloneOnDrag = true;
            }

            // Cleared before adding so repeated refreshes don't stack the handler.
            UIEventListener.Get(slot_obj).onDoubleClick = null;
            UIEventListener.Get(slot_obj).onDoubleClick += OnEquipmentItemDoubleClick;

            ItemInfoComponent iic = slot_obj.AddComponentOnce<ItemInfoComponent>();
            if (IsEquipmentSlotOnTheRight(slot.conf.name))
                iic.onOpened = SetupItemInfoRight;
            else
                iic.onOpened = SetupItemInfoLeft;
            iic.Refresh();

            if (on_fill != null)
                on_fill(slot_obj, slot.item);
        }

        SetOffhandIcon(player.equipment.GetWeaponSlot());

        if (health_label != null)
            health_label.text = eq_source.combat.HP_MAX.ToString();
    }

    public GameObject FindEquipmentSlot(InventoryItem item)
    {
        return FindEquipmentSlot(item.proto.equipment_slot);
    }

    /// <summary>
    /// Search order: right side, then left side, then the preview panel; the result can be null.
    /// </summary>
    public GameObject FindEquipmentSlot(EnumEquipmentSlot name)
    {
        // Costume has no widget of its own and is shown in the Weapon slot.
        if (name == EnumEquipmentSlot.Costume)
            return FindEquipmentSlot(EnumEquipmentSlot.Weapon);

        var child = root.FindChild(prefix + "/right_side/" + name);
        // not found in right side, try the left side
        if (child != null)
            return child;
        child = root.FindChild(prefix + "/left_side/" + name);
        if (child != null)
            return child;

        return root.FindChild("preview/" + name);
    }

    public bool IsEquipmentSlotOnTheRight(EnumEquipmentSlot name)
    {
        GameObject slot_obj = root.FindChild(prefix + "/right_side/" + name);
        return (slot_obj != null);
    }

    /// <summary>
    /// Picks the background hint for the weapon slot from the equipped weapon's category; no weapon
    /// or a shield gives the shield icon.
    /// </summary>
    void SetOffhandIcon(EquipmentSlot eslot)
    {
        GameObject slotObj = FindEquipmentSlot(EnumEquipmentSlot.Weapon);
        if (slotObj == null)
            return;

        GameObject icon = slotObj.GetChild("background_icon");
        if (icon == null)
            return;

        UISprite iconSprite = icon.GetComponent<UISprite>();
        if (iconSprite == null)
            return;

        string iconName = iconSprite.spriteName;

        ProtoWeapon weapon = eslot.item.proto as ProtoWeapon;

        if (weapon == null)
            iconName = "shield_icon";
        else if (weapon.categories.IndexOf(EnumEquipmentCategory.Shield) >= 0)
            iconName = "shield_icon";
        else if (weapon.categories.IndexOf(EnumEquipmentCategory.Archer) >= 0)
            iconName = "quiver_icon";
        else if (weapon.categories.IndexOf(EnumEquipmentCategory.Mage) >= 0)
            iconName = "sphere_icon";

        // The sprite name is kept unchanged if the atlas has no sprite with the chosen name.
        if (iconSprite.atlas.GetSprite(iconName) != null)
            iconSprite.spriteName = iconName;
    }

    private void OnClickName(GameObject go)
    {
        if (eq_source == G.self.player)
        {
            UI.Toggle<NameUI>();
        }
    }

    private void OnInventoryChange(InventoryEvent e)
    {
        // Slot upgrades refresh at once; other changes are batched until the next Update.
        if (e.type == InventoryEventType.UPGRADE_SLOTS)
            RefreshInventory(); // instant refresh to make UI look responsive
        else
            RefreshInventoryDelayed();
    }

    private void OnEquipmentChange(EquipmentEvent e)
    {
        RefreshInventoryDelayed();
        RefreshEquipmentDelayed();

        // Stacked equips keep their existing cooldowns.
        if (e.type == EquipmentEventType.EQUIP && !e.stacked)
            player.abilities.SetItemCooldowns(e.item);

        if (e.type == EquipmentEventType.EQUIP && e.item.proto is ProtoWeapon)
            ResetCooldownsDelayed();

        if (e.type == EquipmentEventType.EQUIP_FROM_INV || e.type == EquipmentEventType.UNEQUIP_TO_INV)
            root.ItemSoundInteraction(e.item);
    }

    public void RefreshInventory()
    {
        if (prefix_inv != null)
            inv_view.RefreshInventory(InventoryOnClick, InventoryOnDoubleClick);

        rating_label.text = player.TotalRating().ToString();
    }

    void SetupItemInfoLeft(ItemInfoUI ui)
    {
        SetupItemInfo(ui, true, true);
    }

    void SetupItemInfoRight(ItemInfoUI ui)
    {
        SetupItemInfo(ui, false, true);
    }

    public void DefaultDoubleClickAction(GameObject slot)
    {
        // A null prefix_inv means a view-only window with no inventory to unequip into.
        if (prefix_inv == null)
            return; // no operations allowed

        InventoryItemRef slot_item = slot.GetComponent<InventoryItemRef>();
        if (!slot_item.item.IsEmpty())
            player.equipment.UnequipToInventory(slot_item.item);
    }

    void OnEquipmentItemDoubleClick(GameObject slot)
    {
        var wnd = UI.FindItemInfo();
        // Double clicking the slot whose info box is already open does nothing.
        if (wnd != null && wnd.source == slot)
            return;

        UI.CloseItemInfo();
        //used for #217 assigned a global variable that is independent of the InventoryInfoUI
        slot_clicked_once = false;
        EquipmentOnDoubleClick(slot);
    }

    public void SetupItemInfo(ItemInfoUI wnd, bool align_left, bool from_equipment)
    {
        wnd.player = player;
        wnd.from_equipment = from_equipment;
        wnd.can_drop = !craft_mode;
        wnd.item_owned = eq_source == G.self.player;
        wnd.align_to_left = align_left;

        // In craft mode, ownership also requires that CraftUI is open and can upgrade this item.
        if (craft_mode && wnd.item_owned)
        {
            CraftUI ui = UI.Find<CraftUI>();
            wnd.item_owned = ui && ui.CanUpgradeItemHere(wnd.item);
        }
    }

    /// <summary>
    /// Returns false, leaving the event uncommitted, if the crystals can't be spent; slots are
    /// added only after payment.
    /// </summary>
    bool OnUpgrade(uint price)
    {
        NStats.EventBegin("inventory/buy_upgrade");

        if (!Economics.Spend(EnumEventContext.INVENTORY_EXPAND, Stocks.CRYSTALS, price))
            return false;

        player.inventory.UpgradeSlots();

        NStats.EventCommit();

        return true;
    }

    public void ShowUpgrade(GameObject go)
    {
        ExpandInventoryUI.Show(OnUpgrade, player.inventory.GetUpgradeCost(), ExpandInventoryUI.Type.INVENTORY);
    }

    string prev_name;

    public void LateUpdate()
    {
        // Re-reads the source's name every frame, so renames show up while the window is open;
        // prev_name must be set before the first LateUpdate.
        if (!prev_name.Equals(eq_source.name))
        {
            name_label.text = eq_source.name;
            prev_name = eq_source.name;
        }

        dummy.LateUpdate();
    }

    void ResetCooldowns()
    {
        // Healing abilities keep their cooldowns; a cooldown of -1 is set on all others.
        for (int i = 0; i < eq_source.abilities.Count; i++)
        {
            Ability a = eq_source.abilities.At(i);
            if (a.is_healing)
                continue;
            eq_source.abilities.SetCooldown(a, -1);
        }
    }

    /// <summary>
    /// Order matters: sync first, then copy the abilities before the inventory redraw, then clear
    /// every flag even when nothing ran.
    /// </summary>
    public void Update()
    {
        PerformPendingSyncBack();

        if (refresh_inventory)
            player.abilities.CopyFrom(eq_source.abilities);

        if (refresh_equipment)
            RefreshEquipment();

        refresh_equipment = false;

        if (refresh_inventory)
            RefreshInventory();

        refresh_inventory = false;

        if (reset_cooldowns)
            ResetCooldowns();

        reset_cooldowns = false;
    }

    public void EquipFromSlot(GameObject slot)
    {
        ItemInfoUI ply_info = UI.FindItemInfo();
        if (ply_info != null && ply_info.source == slot)
            return;

        slot_clicked_once = false;

        var idobj = slot.GetComponent<IdRef>();
        int idx = (int)idobj.id;
        var item = inv_view.inv.GetSlot(idx);

        // BEGIN LOCKBOX
        if ((item.proto as ProtoLockbox) != null)
        {
            UI.Open<LockboxUI>(ui =>
            {
                ui.inventory = inv_view.inv;
                ui.inventory_index = idx;
            });
            return;
        }
        // END LOCKBOX

        // BEGIN GEM
        if ((item.proto as ProtoGem) != null)
        {
            // Gems go to the real player's abilities, not to the working copy.
            G.self.player.abilities.EquipFromInventory(inv_view.inv, idx);
        }
        // END GEM
        else
        {
            player.equipment.EquipFromInventory(idx);
        }
    }

}



public class EqUIInventoryView: InventoryView<EquipmentUI, DragDropInventoryItem>
{
}

}
