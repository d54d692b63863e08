/*
 * Builds the information window for ordinary inventory items such as equipment, potions, boosters,
 * mana jewels and lockboxes. It does this in one pass in Start. Type flags computed up front
 * decide which labels, stars, sockets, set sections and buttons appear. Space freed by hidden or
 * shrunk sections accumulates in height_passed. Sections lower down are moved up by the running
 * value, and at the end the window body shrinks by the total before being kept on screen. The
 * click handlers act on the item, inventory slot and source object that the base class holds.
 */
using UnityEngine;

namespace game {
public class RegularItemInfoUI : ItemInfoUI {
    public static readonly string[] PREFABS = new string[] { "item_info_window" };

    public static void Register() {
        UI.Register<RegularItemInfoUI>();
    }

    public void Start() {
        Init();
        body = GetChild("window").GetComponent<UIWidget>();
        float height_passed = 0;

        UILabel ftl = FText.SelectChildLabel(GetChildRecursive("floating_text").transform, Loot.ChooseFtextStyle(item.stock));
        ftl.text = item.GetName();

        var jewell = item.stock as ProtoManaJewel;
        var lockbox = item.stock as ProtoLockbox;
        var potion = item.stock as ProtoPotion;
        var is_jewel = jewell != null;
        var is_lockbox = lockbox != null;
        // Boosters count as potions. ran_from_inventory is true when there is no prototype or
        // equip_multiple is 1. The combined flag at the next line is true only when the item is
        // none of potion, ran_from_inventory or lockbox; a jewel alone does not clear it.
        var is_potion = potion != null || item.stock is ProtoBooster;
        var ran_from_inventory = item.proto == null || item.proto.equip_multiple == 1;
        var not_pot_not_jewel_no_proto = !is_potion && !ran_from_inventory && !is_lockbox;

        var set_id = item.GetEquipmentSetId();
        var has_set = set_id != 0;
        GameObject regular_info = GetChildRecursive("content");
        GameObject set_info = GetChildRecursive("content_set");
        // A nonzero set id switches to the separate content_set layout, and only one of the two
        // layouts stays active.
        var content = has_set ? set_info : regular_info;
        set_info.SetActive(has_set);
        regular_info.SetActive(!has_set);

        float set_height_diff = 0f;
        if (!has_set) {
            // custom handling of set bonuses, set_height_diff is added at the end as opposed to other sections
            //  since equipment set infos are handled by another window (EquipSetInfoUI) that has a height
            //  incompatible with regular item info windows
            var regular_sell_pos = regular_info.GetChild("sell_value").transform.localPosition;
            var set_sell_pos = set_info.GetChild("sell_value").transform.localPosition;
            // For example, a regular sell row at y -300 and a set sell row at y -380 give a
            // difference of 80. That amount is added to height_passed only at the very end.
            set_height_diff = regular_sell_pos.y - set_sell_pos.y;
        }

        var txt_level = content.GetChild("txt_level_value");
        var txt_descr = content.GetChild("txt_description");
        txt_descr.SetActive(is_potion || is_jewel || is_lockbox || ran_from_inventory);

        var abilities = default(HList<ProtoAbility>);
        // abilities starts as the default list and is filled through the ref argument. A potion's
        // description is taken from its first ability when that list has any entries.
        InventoryItem.EnumAbilities(item, ref abilities);

        if (is_lockbox) {
            var label = txt_descr.GetComponent<UILabel>();
            label.text = item.proto.description;
            // Lockboxes show their prototype description at a fixed font size of 18.
            label.fontSize = 18;
				} else if (is_potion) {
            if (abilities.Count > 0) {
                txt_descr.GetComponent<UILabel>().text = abilities[0].description;
            } else {
                txt_descr.GetComponent<UILabel>().text = item.proto.description;
            }
        } else if (is_jewel) {
            txt_descr.GetComponent<UILabel>().text = item.proto.description;
            // A jewel reuses the rating label to show its mana value with the mana icon. Both are
            // moved down 16 units.
            var jw = ManaJewel.Make(item);
            var jewel_icon = content.GetChild("rating_icon");
            UI.SetAtlasIcon(jewel_icon, EnumStock.mana_rating_icon.AsConf().icon);
            txt_level.GetComponent<UILabel>().text = jw.Mana.ToString();
            var y_diff = -16f;
            jewel_icon.transform.localPosition = VecSet.Y(jewel_icon.transform.localPosition, jewel_icon.transform.localPosition.y + y_diff);
            txt_level.transform.localPosition = VecSet.Y(txt_level.transform.localPosition, txt_level.transform.localPosition.y + y_diff);
        } else if (ran_from_inventory) {
            txt_descr.GetComponent<UILabel>().text = item.stock.description;
        }

        txt_level.SetActive(not_pot_not_jewel_no_proto);
        content.GetChild("rating_icon").SetActive(not_pot_not_jewel_no_proto);
        // The !is_jewel check keeps the mana value written above from being replaced by the item
        // rating.
        if (not_pot_not_jewel_no_proto && !is_jewel) {
            txt_level.GetComponent<UILabel>().text = ItemUpgrades.GetRating(item).ToString();
        }

        // Items flagged ran_from_inventory never show the Level caption. Otherwise it appears when
        // the level info allows at least one upgrade, except for potions.
        var upgradable = ran_from_inventory ? false : item.GetLevelInfo().max_upgrades > 0;
        content.GetChild("txt_upgrade").SetActive(is_potion ? false : upgradable);
        content.GetChild("txt_upgrade").GetComponent<UILabel>().text = L.T("Level");

        int max_grade = item.GetLevelInfo().max_upgrades;
        for (int i = 1; i <= 5; i++) {
            var grade_star = content.GetChild("grade" + i);
            // A star is shown only when the combined flag is set and i is within max_upgrades. It
            // is filled when the item level is at least i. For example, a max of 3 at level 1
            // shows one filled star and two empty stars.
            if (!not_pot_not_jewel_no_proto || max_grade < i) {
                grade_star.SetActive(false);
            } else {
                grade_star.GetComponent<UISprite>().spriteName = item.level < i ? "upgrade_star_empty" : "upgrade_star";
            }
        }

        var sockets = content.GetChild("sockets");
        var shardContent = sockets.GetChild("socket1/txt_descr");

        //we always show 3 slots, even though the game can only have 2 modifier per weapon
        int SOCKET_NUMBER = 3;
        // This starts at three socket heights, measured from the first label before any text is
        // set. Each filled socket subtracts its label height. For example, 30-unit labels and two
        // modifiers leave 90 - 60 = 30. When sockets are hidden, the full 90 remains, and the
        // leftover is later added to height_passed.
        int height_shards = shardContent.GetComponent<UIWidget>().height * SOCKET_NUMBER;
        if (ran_from_inventory || is_potion) {
            sockets.SetActive(false);
        } else {
            var modifiers = item.GetAllModifiers();
            for (int i = 0; i < SOCKET_NUMBER; i++) {
                var socket = sockets.GetChild("socket" + (i + 1));

                if (i >= modifiers.Count) {
                    socket.SetActive(false);
                } else {
                    var txt_descr_mod = socket.GetChild("txt_descr").GetComponent<UILabel>();
                    height_shards -= txt_descr_mod.height;
                    txt_descr_mod.text = modifiers[i].GetDescription();
                }
            }
        }

        // The main button shows for owned items. It also shows for a lockbox opened from daily
        // rewards whose reward at the source's index is not yet claimed.
        bool should_equip =
            item_owned ||
            (is_lockbox && this.from_daily_rewards && !DailyRewards.Get(this.source.GetIndex()).IsClaimed());

        GameObject drop_btn = GetChildRecursive("btn_drop");
        GameObject equip_btn = GetChildRecursive("btn_equip");
        GameObject drop_txt = drop_btn.GetChild("txt_drop");
        GameObject equip_txt = equip_btn.GetChild("txt_equip");

        drop_txt.GetComponent<UILabel>().text = L.T("Drop");
        drop_btn.SetActive(false);
        equip_txt.GetComponent<UILabel>().text = L.T("Equip");
        equip_btn.SetActive(should_equip);

        // Drop stays hidden unless the prototype allows dropping and can_drop is set. The main
        // button's role is chosen in this order: open craft preview (Upgrade for armor and
        // weapons, otherwise hidden), equipment, storage, shop for non-lockboxes, jewellery
        // extraction, booster, lockbox, and plain Equip.
        if (should_equip) {
            if (item.proto.can_drop == 1 && can_drop) {
                drop_btn.SetActive(true);
                UIEventListener.Get(drop_btn).onClick += OnDrop;
            }
            var craft_ui = UI.Find<CraftUI>();
            if (craft_ui != null && craft_ui.preview.activeSelf) {
                if (ItemTypeIsUpgradable()) {
                    equip_btn.GetChild("txt_equip").GetComponent<UILabel>().text = L.T("Upgrade");
                    UIEventListener.Get(equip_btn).onClick += OnUpgrade;
                } else {
                    equip_btn.SetActive(false);
                }
            } else if (from_equipment) {
                equip_btn.GetChild("txt_equip").GetComponent<UILabel>().text = L.T("Unequip");
                UIEventListener.Get(equip_btn).onClick += OnUnequip;
            } else if (from_storage_window) {
                equip_btn.GetChild("txt_equip").GetComponent<UILabel>().text = from_storage ? L.T("Take") : L.T("Store");
                if (from_storage) {
                    UIEventListener.Get(equip_btn).onClick += OnTake;
                } else {
                    UIEventListener.Get(equip_btn).onClick += OnPut;
                }
            } else if (from_shop && !is_lockbox) {
                equip_btn.GetChild("txt_equip").GetComponent<UILabel>().text = L.T("Sell");
                UIEventListener.Get(equip_btn).onClick += OnSell;
            } else if (from_jewellery && item.proto is ProtoManaJewel) {
                equip_btn.GetChild("txt_equip").GetComponent<UILabel>().text = L.T("Extract");
                UIEventListener.Get(equip_btn).onClick += OnDrain;
            } else if (item.proto is ProtoBooster) {
                equip_btn.GetChild("txt_equip").GetComponent<UILabel>().text = L.T("Drink");
                UIEventListener.Get(equip_btn).onClick += OnEquip;
            } else if (is_lockbox) {
                // Unowned lockboxes reach this point only through daily rewards, so they read Show
                // instead of Open.
                equip_btn.GetChild("txt_equip").GetComponent<UILabel>().text = item_owned ? L.T("Open") : L.T("Show");
                UIEventListener.Get(equip_btn).onClick += OnOpenLockbox;
            } else if (craft_ui == null && !from_jewellery) {
                equip_btn.GetChild("txt_equip").GetComponent<UILabel>().text = L.T("Equip");
                equip_btn.SetActive(item.CanBeEquipped());
                UIEventListener.Get(equip_btn).onClick += OnEquip;
            } else {
                equip_btn.SetActive(false);
            }
        }

        var txt_value = content.GetChild("txt_value").GetComponent<UILabel>();
        var txt_max_value = content.GetChild("txt_max_value").GetComponent<UILabel>();
        var icon_type = content.GetChild("type");
        txt_max_value.gameObject.SetActive(false);

        if (item.proto is ProtoArmor) {
            var arm = Armor.Make(item);
            // Armor shows its base value at index 0 with no decimals. When it has more than one
            // level, its maximum is shown in brackets.
            txt_value.text = string.Format("{0:0}", arm.GetBaseValue(0));
            SelectChild(icon_type, arm.proto.defence_element.ToString());

            if (arm.proto.levels.Count > 1) {
                txt_max_value.gameObject.SetActive(true);
                txt_max_value.text = string.Format("({0} {1:0})", L.T("max"), arm.GetMaxArmor());
            }
        }
        else if (item.proto is ProtoWeapon) {
            var weap = Weapon.Make(item);
            // Weapons show the centre of their damage at the current level. Their maximum also
            // appears when more than one level exists.
            fmt.FmtLabelFloat(txt_value, weap.GetDamageForLevel(weap.level).Center());
            SelectChild(icon_type, weap.proto.attack_element.ToString());

            if (weap.proto.levels.Count > 1) {
                txt_max_value.gameObject.SetActive(true);
                txt_max_value.text = string.Format("({0} {1:0})", L.T("max"), weap.GetMaxDamage().Center());
            }
        }
        else {
            txt_value.text = string.Empty;
            SelectChild(icon_type, string.Empty); //this is to avoid icon 0 (ie: FIRE) being shown by default on relics
            content.GetChild("blackout_1").SetActive(false);
        }

        float compare_score = CompareInventoryItems.CompareToEquipped(item);
        var bonus = content.GetChild("bonus");
        var bonus_less = bonus.GetChild("txt_less");
        var bonus_more = bonus.GetChild("txt_more");
        if (compare_score == 0) {
            bonus_less.SetActive(false);
            bonus_more.SetActive(false);
        }
        else if (compare_score < 0) {
            bonus_less.SetActive(true);
            bonus_more.SetActive(false);
            bonus_less.GetComponent<UILabel>().text = FormatItemDiff(item.stock, compare_score);
        } else {
            bonus_less.SetActive(false);
            bonus_more.SetActive(true);
            bonus_more.GetComponent<UILabel>().text = FormatItemDiff(item.stock, compare_score);
        }

        // Don't show compare score values until there is a layout available to present this information correctly
        bonus_less.SetActive(false);
        bonus_more.SetActive(false);

        // With a set, the leftover socket height is added first, so the bonus block moves up by it
        // too.
        if (has_set) {
            height_passed += height_shards;
            var set_info_obj = player.equipment.CalcSetInfo(set_id);
            GameObject bonus_holder = content.GetChild("set_bonus");

            if (show_set_bonus) {
                // setup bonus text
                bonus_holder.AddComponentOnce<IdRef>().id = set_id;
                UIEventListener.Get(bonus_holder).onClick += ShowSetInfoUI;
                SetNameForEquipmentSet(bonus_holder, set_info_obj.proto);
                bonus_holder.GetChild("txt_set_bonuses").SetText(L.T("Set bonuses:\n{0}/{1}", set_info_obj.items_equipped, set_info_obj.items_total));

                // setup bonus icons
                for (int i = 0; i < 2 && i < set_info_obj.bonuses.Count; i++) {
                    EquipSetInfoUI.FillBonusIcon(this, bonus_holder, set_info_obj, i);
                }

                // Move content to appropriate place
                var pos = bonus_holder.transform.localPosition;
                pos.y += height_passed;
                bonus_holder.transform.localPosition = pos;
            } else {
                // A hidden bonus block frees its scaled height plus 16 units.
                var height_leeway = bonus_holder.GetComponent<UIWidget>().height * bonus_holder.transform.localScale.y;
                height_passed += height_leeway + 16f;
                bonus_holder.SetActive(false);
            }
        } else {
            var scroll_view = content.GetChildRecursive("scroll_view");
            var sv_height = (int)scroll_view.GetComponent<UIPanel>().height;
            // Without a set, the scroll view is hidden and its panel height is freed. Sockets move
            // up by that amount before the leftover socket height is added, so the shards leftover
            // moves only the sections below them.
            height_passed += sv_height;

            scroll_view.SetActive(false);
            content.GetChild("blackout_2").SetActive(false);

            var pos = sockets.transform.localPosition;
            pos.y += height_passed;
            sockets.transform.localPosition = pos;

            height_passed += height_shards;
        }

        var sell_value = content.GetChild("sell_value");
        // Lockboxes and items without a prototype cannot be sold. Their sell row is hidden,
        // freeing the blackout height plus 4.
        if (is_lockbox || item.proto == null) {
            int bh = sell_value.GetChild("blackout_3").GetComponent<UIWidget>().height + 4;
            height_passed += bh;
            sell_value.SetActive(false); // not allowed to sell
        }
        else {
            sell_value.GetChild("txt_sell").GetComponent<UILabel>().text = L.T("Sell value");
            var gold_txt = sell_value.GetChild("txt_gold");
            // The displayed price is the stack amount times the unit sell price. For example, 5
            // items at 12 each show 60.
            gold_txt.GetComponent<UILabel>().text = (item.amount * CostCalc.GetSellPrice(item)).ToString();
            var pos = sell_value.transform.localPosition;
            pos.y += height_passed;
            sell_value.transform.localPosition = pos;
        }
        if (!should_equip) {
            var equp_height = equip_btn.GetComponent<UIWidget>().height + 2;
            height_passed += equp_height;
        }

        if (ran_from_inventory) {
            FillStockInfo(content.GetChildRecursive("source_item"), item.stock, 0u);
        } else {
            FillItemInfo(content.GetChildRecursive("source_item"), item, true);
        }

        // Adding the set difference last makes a regular item's window match the height of the set
        // layout it was measured against.
        height_passed += set_height_diff;
        body.height -= (int)height_passed;
        base.PlaceWindowWithinScreenBounds(height_passed);
    }

    /// <summary>
    /// The blue label is the default, and it is switched off first so that only the chosen label
    /// ends up active. Orange and red sets use the orange label and icon, and violet sets use
    /// violet. Any other quality reactivates the blue label and leaves the icon sprite unchanged.
    /// </summary>
    void SetNameForEquipmentSet(GameObject root, ProtoEquipSet proto) {
        var info_icon = root.GetChild("info_icon").GetComponent<UISprite>();
        var txt_set_blue = root.GetChild("txt_set_blue");
        var txt_set_violet = root.GetChild("txt_set_violet");
        var txt_set_orange = root.GetChild("txt_set_orange");

        var txt_set = txt_set_blue;
        txt_set_blue.SetActive(false);

        if (proto.overall_quality == EnumItemQuality.orange || proto.overall_quality == EnumItemQuality.red) {
            txt_set = txt_set_orange;
            info_icon.spriteName = "orange_icon";
        } else if (proto.overall_quality == EnumItemQuality.violet) {
            txt_set = txt_set_violet;
            info_icon.spriteName = "violet_icon";
        }

        txt_set.SetActive(true);
        txt_set.SetText(proto.name);
    }

    bool ItemTypeIsUpgradable() {
        return item.proto is ProtoArmor || item.proto is ProtoWeapon;
    }

    public void ShowSetInfoUI(GameObject w) {
        EquipSetInfoUI.Show(w.GetComponent<IdRef>().id, player);
    }

    public void OnEquip(GameObject w) {
        // Does nothing without a player, a global player or a valid inventory slot. Otherwise it
        // equips from that slot and closes the window.
        if (player == null || G.self.player == null || inventory_idx < 0) {
            return;
        }
        player.equipment.EquipFromInventory(inventory_idx);
        UI.Close(this);
    }

    /// <summary>
    /// Passes the jewel's id from the source's IdRef to an open mana drain window. It does nothing
    /// when either is missing, and this window stays open.
    /// </summary>
    public void OnDrain(GameObject w) {
        var id_ref = source.GetComponent<IdRef>();
        var wnd = UI.Find<ManaDrainUI>();
        if (wnd != null && id_ref != null) {
            wnd.AddJewel((int)id_ref.id);
        }
    }

    public void OnUnequip(GameObject w) {
        if (player == null || G.self.player == null) {
            return;
        }

        // On failure, the message is placed 0.25 units above the ground point under the clicked
        // button, and the window stays open.
        if (!player.equipment.UnequipToInventory(item)) {
            // show error, probably inventory is full
            Vector3 v = UI.GetGroundPosition(w.transform.position);
            v.y += 0.25f;
            FText.Create(L.T("Bag is full!"), v, EnumFTextStyle.INFO, true, false);
            return;
        }
        this.ItemSoundInteraction(item);
        UI.Close(this);
    }

    public void OnOpenLockbox(GameObject w) {
        // The IdRef id is the daily reward index when opened from daily rewards, and the inventory
        // index otherwise. The lockbox window receives the item and the player's inventory as
        // well.
        var idx_ref = source.GetComponent<IdRef>();
        UI.Open<LockboxUI>(delegate(LockboxUI wnd) {
            wnd.lockbox_item = item;
            wnd.inventory = player.inventory;

            if (this.from_daily_rewards) {
                wnd.daily_reward_index = (int)idx_ref.id;
            } else {
                wnd.inventory_index = (int)idx_ref.id;
            }
        });

        CloseSelf();
    }
}
}
