/*
 * Runs the inventory window. Start closes CraftUI and StorageUI, pushes the counters overlay and
 * locks it just beneath its background, and pops it on close. It builds an EquipmentView where
 * double-clicking an inventory item equips it, and masks gems whose first suited category differs
 * from the current ability category. Ability slots are rebuilt on every ability change. OnRelease
 * detaches that handler, tears down the view and saves locally.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
public class EquipmentUI : UIWindow<EquipmentUI>
{
    public EquipmentView<EqUIInventoryView> ev;

    public static readonly string[] PREFABS = { "equipment_window", "inventory_Atlas", "item_icons_Atlas" };

    /// <summary>
    /// RefreshAbilities clears and refills this list with one object per slot in order;
    /// GetAbilSlots returns the same list instance.
    /// </summary>
    List<GameObject> abil_slots = new List<GameObject>();

    public List<GameObject> GetAbilSlots()
    {
       return abil_slots;
    }

    public override UIInstanceGroup instance_group
    {
        get
        {
            return UIInstanceGroup.INVENTORY;
        }
    }

    void Awake()
    {
        BindAnchorsToUIRoot(GetChild("front/window"));
    }

    public void Start()
    {
        UI.MarkAsFloater(this);
        UI.MarkExclusive(this);
        UI.Close<CraftUI>();
        UI.Close<StorageUI>();

        CountersUI.Push();
        CountersUI counters = UI.Find<CountersUI>();

        // One below the background panel's depth keeps the counters behind this window.
        counters.LockDepth(GetChild("back/window_background").GetComponent<UIPanel>().depth - 1);
        OnClosed += CountersUI.Pop;

        GetChild("front/window/txt_window_title").GetComponent<UILabel>().text = L.T("Inventory");

        UIEventListener.Get(GetChild("front/window/close_btn")).onClick += OnClose;

        ev = new EquipmentView<EqUIInventoryView>(this, "front/window", "front/window");
        ev.InventoryOnDoubleClick = ev.EquipFromSlot;
        ev.inv_view.show_upgrade_button = true;
        ev.inv_view.setup_item_info = SetupInventoryItemInfo;
        ev.inv_view.on_fill = AddAbilityOverlay;

        ev.RefreshEquipment();
        ev.RefreshInventory();

        // Ability change handling
        G.self.player.abilities.OnChange += RefreshAbilities;
        RefreshAbilities();
    }

    static string NamePartCategory(EnumEquipmentCategory cat)
    {
        switch (cat)
        {
            case EnumEquipmentCategory.Archer:
                return "archer_";
            case EnumEquipmentCategory.Mage:
                return "mage_";
            default:
                // Any category besides Archer and Mage falls back to the warrior sprites.
                return "warrior_";
        }
    }

    static string NamePartQuality(EnumItemQuality q)
    {
        switch (q)
        {
            case EnumItemQuality.COMMON:
                return "green";
            case EnumItemQuality.UNCOMMON:
                return "blue";
            case EnumItemQuality.RARE:
                return "purple";
            case EnumItemQuality.EPIC:
            // EPIC and HEROIC share orange; unlisted qualities get grey.
            case EnumItemQuality.HEROIC:
                return "orange";
            default:
                return "grey";
        }
    }

    static string OverlaySpriteName(EnumEquipmentCategory cat, EnumItemQuality q)
    {
        // For example Mage with RARE gives "mask_mage_purple".
        return "mask_" + NamePartCategory(cat) + NamePartQuality(q);
    }

    private void AddAbilityOverlay(GameObject slot, InventoryItem item)
    {
        var overlay = slot.GetChild("mask");

        var proto = item.proto as ProtoGem;
        // Only gems get the mask, and only when suits_for[0] differs from the view player's
        // current category; other items hide it.
        bool wrong_overlay = proto != null && proto.suits_for[0] != ev.player.abilities.current_category;

        overlay.SetActive(wrong_overlay);

        if (wrong_overlay)
        {
            overlay.GetComponent<UISprite>().spriteName =
                    OverlaySpriteName(proto.suits_for[0], proto.quality);
        }
    }

    void Update()
    {
        ev.Update();
    }

    public void LateUpdate()
    {
        ev.LateUpdate();
    }

    void OnClose(GameObject go)
    {
        UI.Close(this);
    }

    void RefreshAbilities()
    {
        abil_slots.Clear();

        // shorcut for USE_ABILITY
        for (int slot_idx = 0; slot_idx < Abilities.SET_SIZE; slot_idx++)
        {
            // Slot objects are named from ability1 upward, while slot_idx starts at 0.
            GameObject slot_obj = GetChild("front/window/ability" + (slot_idx + 1));
            GameObject icon = slot_obj.GetChild("icon");

            var ability_item = G.self.player.abilities.GetAsItem(slot_idx);

            var proto = ability_item.proto as ProtoGem;
            bool slot_not_empty = proto != null;

            icon.SetActive(slot_not_empty);
            // OnAbilDoubleClick reads this 0-based index back.
            slot_obj.AddComponentOnce<IdRef>().id = (uint)slot_idx;
            slot_obj.AddComponentOnce<InventoryItemRef>().item = ability_item;

            var txt_level = slot_obj.GetChild("txt_level");
            var value_bgr = slot_obj.GetChild("value_bgr");
            txt_level.SetActive(slot_not_empty);
            value_bgr.SetActive(slot_not_empty);

            if (slot_not_empty)
                txt_level.SetText(fmt.FmtClasse(proto.evolve_class));

            var frame = slot_obj.GetChild("frame");
            if (slot_not_empty)
                MakeAbilityFrame(frame, proto);
            else
                frame.GetComponent<UISprite>().spriteName = "ability_icon_frame";

            var ii = slot_obj.AddComponentOnce<ItemInfoComponent>();
            // Empty slots keep the info and drag components but have them disabled.
            ii.enabled = slot_not_empty;
            ii.onOpened = SetupAbilityItemInfo;

            var dda = slot_obj.AddComponentOnce<DragDropAbilitySlot>();
            dda.enabled = slot_not_empty;
            dda.slot_idx = (int)slot_idx;
            dda.player = ev.player;
            dda.cloneOnDrag = true;

            // Reset each refresh, so a filled slot gets exactly one double-click handler and an
            // empty one none.
            UIEventListener.Get(slot_obj).onDoubleClick = null;

            abil_slots.Add(slot_obj);

            if (!slot_not_empty) continue;

            UIEventListener.Get(slot_obj).onDoubleClick += OnAbilDoubleClick;

            var proto_ability = ability_item.GetGemAbility();
            SetAtlasIcon(icon, proto_ability.icon);
        }
    }

    void OnAbilDoubleClick(GameObject slot)
    {
        // The IdRef already exists from RefreshAbilities, so this only reads its index.
        int ability_idx = (int)slot.AddComponentOnce<IdRef>().id;
        G.self.player.abilities.UnequipToInventory(ev.inv_view.inv, ability_idx);
    }

    void SetupAbilityItemInfo(ItemInfoUI ui)
    {
        ui.player = ev.player;
        ui.from_equipment = true;
    }

    public override void OnRelease()
    {
        G.self.player.abilities.OnChange -= RefreshAbilities;
        // Destruct flushes any pending sync-back to the real player before TrySaveLocal stores it.
        ev.Destruct();
        UI.CloseItemInfo();

        base.OnRelease();

        G.self.TrySaveLocal();
    }

    private void SetupInventoryItemInfo(ItemInfoUI ui)
    {
        ev.SetupItemInfo(ui, false, false);
    }

}
}
