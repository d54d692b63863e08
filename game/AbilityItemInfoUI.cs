/*
 * Builds the information window for an ability gem, filling in all of its content once, in Start.
 * A running height_passed tracks layout changes: each hidden element adds the height it frees, and
 * each label that grows subtracts its growth. Elements lower down are shifted up by the value at
 * that point. At the end the body shrinks by the total, and the base class keeps the window on
 * screen. Which action the main button performs depends on context flags that must be set before
 * Start runs.
 */
using UnityEngine;

namespace game {
public class AbilityItemInfoUI : ItemInfoUI {
    public static readonly string[] PREFABS = new []{"ability_info"};

    public static void Register() {
        UI.Register<AbilityItemInfoUI>();
    }

    ProtoAbility pa;
    ProtoGem gem;

    /// <summary>
    /// Gives a widget a box collider that follows its size so it can receive clicks. It is used for
    /// the header, the body and both buttons.
    /// </summary>
    static void AddMatchingBoxCollider(GameObject go) {
        go.AddComponentOnce<BoxCollider>();
        var uiw = go.GetComponent<UIWidget>();
        uiw.autoResizeBoxCollider = true;
        ++uiw.height;
        --uiw.height;//because of messed up code behind autoResizeBoxCollider= true, we need to do this hack for it to adjust itself
    }

    public void Start() {
        Init();
        AddMatchingBoxCollider(GetChild("header"));
        var content = GetChild("content");
        // The body field briefly holds the content widget, which gets depth 1. The real body gets
        // depth 2, so it draws above the content, and it is the widget resized at the end.
        body = content.GetComponent<UIWidget>();
        body.depth = 1;
        body = GetChild("body").GetComponent<UIWidget>();
        AddMatchingBoxCollider(body.gameObject);
        body.depth = 2;
        float height_passed = 0;

        pa = item.GetGemAbility();
        gem = item.proto as ProtoGem;
        // The window closes before filling anything when the item has no gem ability or its
        // prototype is not a ProtoGem.
        if (pa == null || gem == null) {
            CloseSelf();
            return;
        }

        var cat_icon = GetChild("header/class_icon").GetComponent<UISprite>();
        // Only the first entry of suits_for picks the class icon. Bows and staffs have their own
        // sprites, and every other category uses the melee sprite.
        switch (gem.suits_for[0]) {
            case EnumEquipmentCategory.Bow: cat_icon.spriteName = "bows_icon"; break;
            case EnumEquipmentCategory.Staff: cat_icon.spriteName = "staffs"; break;
            default: cat_icon.spriteName = "meele"; break;
        }
        UILabel ftl = FText.SelectChildLabel(GetChildRecursive("floating_text").transform, Loot.ChooseFtextStyle(item.stock));
        ftl.text = pa.name;

        var border = content.GetChild("border_blue").GetComponent<UISprite>();
        border.spriteName = UIWindowBase.AbilityBorderName(item.proto.quality);

        var item_icon = content.GetChild("item_icon");
        item_icon.GetComponent<UIWidget>().height += 2;
        SetAtlasIcon(item_icon, pa.icon);

        var cooldown_txt = content.GetChild("below_description/txt_cooldown");
        var upgrade_txt = content.GetChild("txt_upgrade");
        var rating_txt_a = content.GetChild("txt_rating");
        var rating_txt_b = content.GetChild("txt_item_rating");
        var attack_txt = content.GetChild("txt_attack");
        var level_txt = content.GetChild("txt_level");

        cooldown_txt.SetText(L.T("Cooldown"));
        upgrade_txt.SetText(L.T("Level"));
        rating_txt_a.SetText(L.T("Power"));
        rating_txt_b.SetActive(false);

        //such ability gems that don't have base values eg: biomancer's transmogrify
        if (pa.base_value > 0) {
            attack_txt.SetText(pa.base_value_type.Describe());
            content.GetChild("txt_value").SetText(pa.base_value.ToString());

            var type = content.GetChild("type");
            // The type icon is a child selected by name. Defence uses its element, or a generic
            // defence icon when the element is -1. Health and dodge use fixed icons. Other types
            // use the attack element and select nothing when that element is -1.
            switch(pa.base_value_type) {
            case EnumAbilityBaseValue.DEFENCE:
                if (((int)pa.defence_element) != -1) {
                    SelectChild(type, pa.defence_element.ToString());
                } else {
                    SelectChild(type, "defence");
                }
                break;
            case EnumAbilityBaseValue.HEALTH: SelectChild(type, "health"); break;
            case EnumAbilityBaseValue.DODGE: SelectChild(type, "dodge"); break;
            default: if ((int)pa.attack_element != -1) { SelectChild(type, pa.attack_element.ToString()); } break;
            }
        } else {
            attack_txt.SetActive(false);
            content.GetChild("txt_value").SetActive(false);
            content.GetChild("type").SetActive(false);
            content.GetChild("blackout1").SetActive(false);
        }

        // Stars show evolve steps, which is levels.Count - 1, capped at five. For example, 4
        // levels give 3 steps, so stars 4 and 5 are hidden. An item at level 2 then shows two
        // filled stars and one empty star. A single-level gem also hides the Level caption.
        int max_evolve = gem.levels.Count-1; 
        for (int i=1; i <= 5; i++) {
            var grade_star = content.GetChild("grade" + i);
            if (max_evolve < i) {
                grade_star.SetActive(false);
            } else {
                grade_star.GetComponent<UISprite>().spriteName = item.level < i ? "upgrade_star_empty" : "upgrade_star";
            }
        }
        if (max_evolve <= 0) {
            upgrade_txt.SetActive(false);
        }

        level_txt.SetText(L.T("Grade"));
        // Two children share the name txt_level. Renaming the first one, after giving it the Grade
        // text, lets the next lookup return the other child, which receives the evolve class.
        level_txt.name = "Two game objects with the same name is always fun";
        level_txt = content.GetChild("txt_level");
        var powah = fmt.FmtClasse(gem.evolve_class);
        level_txt.SetText(powah);
        content.GetChild("txt_level_old").SetText(powah);

        //explanation text
        int height_subtractions = 0;
        // Each filled bullet is moved down by the growth of the slots above it, and its own growth
        // is subtracted from height_passed. Each empty slot is hidden and adds its height. For
        // example, with 20-unit slots and two entries where the first wraps to 40, slot 2 moves
        // down 20 and height_passed becomes -20 + 60 = 40.
        for (int i=0; i < 5; ++i) {
            var text_held = content.GetChild("below_description/txt_bonus" + (i + 1));
            var bullet_icon = content.GetChild("below_description/point" + (i + 1));
            var text_held_w = text_held.GetComponent<UIWidget>();
            var height_pre_text = text_held_w.height;

            if (pa.special_desc.Count > i) {
                bullet_icon.SetActive(true);
                text_held.SetText(pa.special_desc[i].text);

                //txt_bonus alignment to point (icon)
                var pos = text_held.transform.localPosition;
                text_held.transform.localPosition = VecSet.Y(pos, pos.y - height_subtractions);
                
                var height_post_text = text_held_w.height;
                var height_diff = height_post_text - height_pre_text;
                height_passed -= height_diff;
                height_subtractions += height_diff;
            } else {
                text_held.SetActive(false);
                height_passed += height_pre_text;
            }
        }

        var sell_value = content.GetChild("below_description/sell_value");
        sell_value.GetChild("txt_gold").SetText(CostCalc.GetSellPrice(item).ToString());
        sell_value.GetChild("txt_sell").SetText(L.T("Sell value:"));

        var posa = sell_value.transform.localPosition;
        // The sell row moves by height_passed as it stands here. The description's growth is
        // counted afterwards, so it affects only the final body height.
        sell_value.transform.localPosition = VecSet.Y(posa, posa.y + height_passed);

        //description
        var description_txt = content.GetChild("txt_description").GetComponent<UILabel>();
        var orig_height = description_txt.height;
        description_txt.text = pa.description;
        height_passed -= description_txt.height - orig_height;

        //cooldown
        content.GetChild("below_description/txt_time").SetText(pa.cooldown + L.T("s"));
        content.GetChild("txt_rating_value").SetText(ItemUpgrades.GetRating(item).ToString());

        GameObject btn = GetChild("body/equip_btn");
        AddMatchingBoxCollider(btn);
        btn.AddComponentOnce<GameUIButton>();
        // The button's role is chosen in this order: an open craft preview (Upgrade), storage
        // (Take or Store), shop (Sell), ability upgrade (Upgrade), and otherwise Unequip or Use.
        var craft_ui = UI.Find<CraftUI>();
        if (craft_ui != null) {
            if (craft_ui.preview.activeSelf) {
                btn.GetChild("txt_equip").SetText(L.T("Upgrade"));
                MakeButton(btn, OnUpgrade);
            } else {
                btn.SetActive(false);
            }
        } else if (from_storage_window) {
            btn.GetChild("txt_equip").GetComponent<UILabel>().text = from_storage ? L.T("Take") : L.T("Store");
            if (from_storage) {
                MakeButton(btn, OnTake);
            } else {
                MakeButton(btn, OnPut);
            }
        } else if (from_shop) {
            btn.GetChild("txt_equip").SetText(L.T("Sell"));
            MakeButton(btn, OnSell);
        } else if (from_ability_upgrade) {
            btn.GetChild("txt_equip").SetText(L.T("Upgrade"));
            MakeButton(btn, OnUpgradeAbility);
        } else {
            btn.GetChild("txt_equip").SetText(from_equipment? L.T("Unequip") : L.T("Use"));
            MakeButton(btn, OnEquip);
        }

        GameObject btn2 = GetChild("body/drop_btn");
        AddMatchingBoxCollider(btn2);
        btn2.AddComponentOnce<GameUIButton>();
        var drop = btn2.GetChild("txt_drop");
        drop.SetText(L.T("Drop"));
        MakeButton(btn2, OnDrop);
        btn2.SetActive(item_owned && can_drop && (item.proto == null || item.proto.can_drop == 1));

        // Ownership alone decides the main button's visibility here. When the button is hidden,
        // its height plus 2 is added to the space being removed.
        btn.SetActive(item_owned);
        if (!item_owned) {
            //[item info] dropping an item from elsewhere than inventory doesn't get performed, so we can remove this leeway accordingly
            var equp_height = btn.GetComponent<UIWidget>().height + 2;
            height_passed += equp_height;
        }

        // height_passed is truncated to whole units. A positive total shrinks the body and a
        // negative total enlarges it.
        body.height -= (int) height_passed;
        base.PlaceWindowWithinScreenBounds(height_passed);
    }

    /// <summary>
    /// Does anything only while an ability upgrade window is open, passing it the source object.
    /// This window stays open.
    /// </summary>
    void OnUpgradeAbility(GameObject btn) {
        var ability_upgrade_ui = UI.Find<AbilityUpgradeUI>();
        if (ability_upgrade_ui != null) {
            ability_upgrade_ui.SelectForUpgrade(source);
        }
    }

    /// <summary>
    /// From equipment, the gem is unequipped into its inventory slot using its first suited
    /// category. Otherwise it is equipped from that slot with the default category. The window
    /// closes in both cases.
    /// </summary>
    void OnEquip(GameObject btn) {
        if (from_equipment) {
            G.self.player.abilities.UnequipToInventory(player.inventory, this.inventory_idx, -1, gem.suits_for[0]);
        } else {
            G.self.player.abilities.EquipFromInventory(player.inventory, this.inventory_idx, -1, default(EnumEquipmentCategory));
        }
        CloseSelf();
    }
}
}
