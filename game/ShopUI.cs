/*
 * Runs the shop window, which has two buy tabs built from the shop config (boosters and lockboxes)
 * and a sell tab, with the player's inventory shown beside them through ShopInventory and
 * DragDropShopInvItem. Buying goes OnBuy → either LockboxUI, or ShowConfirmation then DoBuy, which
 * spends gems and drops the item into the inventory. Selling goes through the static SellFromSlot,
 * reached by dragging onto the shop surface, double-clicking a slot, or the sell-all dialog.
 * SellFromSlot spends the slot and drops gold with a floating label. Inventory OnChange events
 * refresh the view while the window is open, and OnRelease unsubscribes the handler and saves.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game {

/// <summary>
/// Drag item for inventory slots while the shop is open: starting a drag switches the shop to its
/// sell tab, and the release surface decides what happens to the item.
/// </summary>
public class DragDropShopInvItem : DragDropInGameItem
{
    /// <summary>
    /// Finds the dragged slot's object in the open ShopUI by slot_idx, or returns null when no
    /// ShopUI is found.
    /// </summary>
    protected override GameObject GetOrigSlot() {
        var shopUI = UI.Find<ShopUI>();
        if (shopUI == null) {
            return null;
        }
        return shopUI.inv_view.slots[slot_idx];
    }

    protected override void UpdateItemOnStart(GameObject original) {
        var shopUI = UI.Find<ShopUI>();
        if (shopUI != null) {
            shopUI.ActivateSellTab(true);
        }
    }

    /// <summary>
    /// The checks run in order. When both objects carry an IdRef, this is a move between inventory
    /// slots, so the items swap or stack. A drop on otherSurf sells the item. A drop on mainSurf or
    /// the exclusive background drops the item on the ground, consumes it from the inventory and
    /// verifies that the consume succeeded.
    /// </summary>
    protected override void UpdateItemOnRelease(GameObject original, GameObject surface)
    {
        var orig_id = original.GetComponent<IdRef>();
        var surface_id = surface.GetComponent<IdRef>();
        if (surface_id != null && orig_id != null) {
            player.inventory.SwapOrStack((int)surface_id.id, (int)orig_id.id);
        } else if (surface == otherSurf) {
            ShopUI.SellFromSlot(original, gameObject);
        } else if (surface == mainSurf || surface == UI.exclusive_bg) {
            var item = original.GetComponent<InventoryItemRef>().item;
            Loot.DropFromInventory(G.self.player.transform, item);
            bool ok = G.self.player.inventory.ConsumeItem((int)orig_id.id, item);
            Error.Verify(ok);
        }
    }
}

public class ShopInventory : InventoryView<ShopUI, DragDropShopInvItem>
{
}

public class ShopUI : UIWindow<ShopUI> {
	public static readonly string[] PREFABS = new string[]{ "market_window", };
	private GameObject tpl;
	private GameObject c;
	private ConfShop conf;
	private UIGrid grid;
    /// <summary>
    /// Tab index saved by ActivateSellTab(true) and restored by ActivateSellTab(false).
    /// </summary>
    private int prev_active_tab;
    private GameObject sell_banner;
    private GameObject sell_desc;
    private GameObject scrollbar;
    private GameObject confirmation;
    private GameObject sell_all;

    public ShopInventory inv_view = new ShopInventory();
    private UIPanel exclusive_bg_panel;
    private UIPanel confirmation_panel;
    private UIPanel root_panel;
    /// <summary>
    /// Number of tab objects in the layout; Start hides them all and MakeTab re-enables only the
    /// three used.
    /// </summary>
    private static readonly int LAYOUT_TABS = 4;
    private static VarName var_ITEMS_SOLD = new VarName("ITEMS_SOLD");
    private TabMgr<List<ConfShopItem>> tabs;

    public override UIInstanceGroup instance_group { get { return UIInstanceGroup.INVENTORY; } }

    List<GameObject> current_list = new List<GameObject>();
    /// <summary>
    /// Set by OnBuy and read by ShowConfirmation and DoBuy; the index points into the active tab's
    /// content list and stays -1 until the first buy click.
    /// </summary>
    private int pending_item_index = -1;
    private InventoryItem pending_item = default(InventoryItem);

	/// <summary>
	/// Passed to TabMgr as its prepare callback, so the rows of the previous tab are destroyed
	/// before every tab activation.
	/// </summary>
	void ClearList() {
		for (int i=0; i<current_list.Count; ++i) {
			var go = current_list[i];
			go.SetActive(false);
			GameObject.Destroy(go);
		}
		current_list.Clear();
		grid.Reposition();
	}

	/// <summary>
	/// TabMgr calls this for every tab on each activation, and only the active tab does work. Null
	/// content marks the sell tab, which shows the banner, description and sell-all button instead
	/// of the scrollable list.
	/// </summary>
	void FillTab(TabMgr<List<ConfShopItem>>.Tab st, bool is_active) {
		if (!is_active) {
			return;
		}

        bool puttaway = (st.content == null);
        sell_banner.SetActive(puttaway);
        sell_desc.SetActive(puttaway);
        sell_all.SetActive(puttaway);
        scrollbar.SetActive(!puttaway);
        if (puttaway) {
            RefreshSellAllBtn();
            return;
        }

		// The template is enabled only while cloning so the clones start active, and it is
		// disabled again after the loop.
		tpl.SetActive(true);


		for (int i=0; i<st.content.Count; ++i) {
			var go = CloneTpl(tpl);
			var shop_item = st.content[i];
			var item = InventoryItem.Make(shop_item.item.proto_id, shop_item.item.amount);
            var ftext = go.GetChild("floating_text").transform.SelectChildLabel(Loot.ChooseFtextStyle(item.stock));

			ftext.text = item.stock.name;
			var icon = go.GetChild("icon");
			SetMarketIcon(icon, ref item);
            // Lockbox rows put the price label at x 0 with "Open" text and hide the gem icon;
            // other rows keep it at x 8 next to the gem and show the numeric price.
            var lbox = item.proto is ProtoLockbox;


			var btn = go.GetChild("buy_btn");
			btn.AddComponentOnce<IdRef>().id = (uint)i;
            // OnBuy reads this ItemComponent to learn which item the button buys.
            btn.AddComponentOnce<ItemComponent>().item = item;

			var price_label = btn.GetChild("txt_price");
            price_label.transform.localPosition = VecSet.X(price_label.transform.localPosition, lbox ? 0 : 8);
            price_label.SetText(lbox ? L.T("Open") : shop_item.price.ToString());
            btn.GetChild("gem_icon").SetActive(!lbox);
			MakeButton(btn, OnBuy);
            if (lbox) {
				go.GetChild("txt_description").SetText(L.T("Open this box to see rewards"));
            } else {
			    go.GetChild("txt_description").SetText(item.stock.description);
            }
			current_list.Add(go);
		}
		tpl.SetActive(false);
		grid.Reposition();
		// The grid's parent holds the UIScrollView, which is scrolled back to the start after the
		// rows change.
		grid.gameObject.GetParent().GetComponent<UIScrollView>().ResetPosition();
	}

	/// <summary>
	/// Uses the sprite name directly when the label's current atlas has it, otherwise switches
	/// atlas through SetAtlasIcon; the background icon follows the stock's quality.
	/// </summary>
	void SetMarketIcon(GameObject icon, ref InventoryItem item) {
		var url1 = icon.GetChild("icon").GetComponent<UISprite>();
		var atlasitem = UI.ResolveStockIcon(item.stock, (int)item.level);
		var spr = url1.atlas.GetSprite(atlasitem.sprite);
		if (spr != null) {
			url1.spriteName = atlasitem.sprite;
		} else {
			SetAtlasIcon(url1.gameObject, atlasitem);
		}
		var iicon = icon.GetChild("background");
		SetAtlasIcon(iicon, UI.GetItemIconAtlas(UI.GetQuality(item.stock), false));
	}

    /// <summary>
    /// The dialog is wired only on the first call; later calls just toggle it and refresh its icon,
    /// name and price from pending_item and pending_item_index. The background collider is sized to
    /// the exclusive background sprite, so a click anywhere outside the dialog closes it.
    /// </summary>
    void ShowConfirmation(bool flag) {
        if (confirmation == null) {
            confirmation = GetChild("market_confirm");
            confirmation.GetChild("txt_title").SetText(L.T("Confirm purchase"));
            confirmation.GetChild("txt_description").SetText(L.T("Are you sure you want to purchase the item below?"));
            MakeButton("close_btn", CloseConfirmation, confirmation);
            var buy_btn = MakeButton("buy_btn", DoBuy, confirmation);
            buy_btn.GetChild("txt_buy").SetText(L.T("Buy"));
            var bg_col = confirmation.GetChild("background_area");
            MakeButton(bg_col, CloseConfirmation);
            var bg_bcol = bg_col.GetComponent<BoxCollider>();
            var w = UI.exclusive_bg.GetComponent<UISprite>();
            bg_bcol.size = new Vector3(w.width, w.height, 0);
            confirmation_panel = confirmation.GetComponent<UIPanel>();
        }
        confirmation.SetActive(flag);
        var icon = confirmation.GetChild("icon");
        SetMarketIcon(icon, ref pending_item);
        var item_name = confirmation.GetChild("floating_text").transform.SelectChildLabel(Loot.ChooseFtextStyle(pending_item.stock));
        item_name.text = pending_item.stock.name;

        var shop_item = tabs.GetActiveContent()[pending_item_index];
        confirmation.GetChild("buy_btn/txt_price").SetText(shop_item.price.ToString());
    }

    /// <summary>
    /// Keeps the exclusive background panel one depth below the confirmation while the dialog is
    /// shown, and puts it back one below the shop's root panel once the dialog is hidden. For
    /// example, with confirmation depth 20 and root depth 10, the background is 19 while shown and
    /// 9 after hiding.
    /// </summary>
    void LateUpdate() {
        if (confirmation == null) {
            return;
        }
        var cdepth = confirmation_panel.depth;

        if (confirmation.activeSelf && exclusive_bg_panel.depth < cdepth - 1) {
            exclusive_bg_panel.depth = cdepth - 1;
        }
        if (!confirmation.activeSelf && exclusive_bg_panel.depth == cdepth - 1) {
            var depth = root_panel.depth;
		    exclusive_bg_panel.depth = depth - 1;
        }
    }

    void CloseConfirmation(GameObject go = null) {
        ShowConfirmation(false);
    }

    /// <summary>
    /// Drops the pending item from a point offset by (-40, 15) from the dialog icon, with options
    /// 0, toward the slot chosen by GetTargetSlot.
    /// </summary>
    void AddPendingItem() {
        // compute position first because slot content is about to change
        var icon = confirmation.GetChild("icon");
        var upoff = new Vector3(-40, 15, 0);
        var item_loc_pos = icon.transform.TestLocalTranslate(upoff.x, upoff.y, upoff.z);
        var slot = GetTargetSlot();
        Loot.DropCollectFromUI(UI.GetGroundPosition(item_loc_pos), pending_item, inv_view.inv, 0, slot);
    }

    /// <summary>
    /// The gem cost is the shop entry's price; if Economics.Spend refuses, the method returns
    /// before anything is added or the dialog closes.
    /// </summary>
    void DoBuy(GameObject go = null) {
        var shop_item = tabs.GetActiveContent()[pending_item_index];
        var price = InventoryItem.Make(Inventory.GEM_ID, shop_item.price);
        NStats.EventBegin("shop/buy/" + pending_item.stock.strid.Substring(1));
        if (!Economics.Spend(EnumEventContext.SHOP_BUY, price)) {
            return;
        }

        // The item is added at once when it fits or no slot upgrades are available; otherwise
        // ShopExpandUI is shown with AddPendingItem as both callbacks, so the item is added
        // whichever way that window ends.
        if (inv_view.inv.CanAddItem(pending_item) || inv_view.inv.UpgradeSlotsCount() == 0) {
            AddPendingItem();
        } else {
            ShopExpandUI.Show(inv_view.inv, AddPendingItem, AddPendingItem);
        }
        NStats.EventCommit();

        AmpStats.Event("/buy", new StatArgs {
            {"item_proto", pending_item.stock.strid},
            {"amount", pending_item.amount},
        });

        Sound.Event("gold_pick");

        CloseConfirmation();
    }

    /// <summary>
    /// Gives each shop lockbox row its own reward id: index 0 gets MAX_ID, index 2 gets MAX_ID - 2.
    /// The per-id limit controls regeneration, so rewards are forgotten, registered again and
    /// counted only while that id's limit is not reached.
    /// </summary>
    static void SetLockboxRewardId(ref InventoryItem item, int idx) {
        item.extra_value_1 = LockboxRewards.MAX_ID - idx;
        var reward_id_limit = (EnumLimit.SHOP_LOCKBOX_REWARD_ID).AsId((uint)(int)item.extra_value_1);
        if (Limits.Reached(reward_id_limit)) {
            return;
        }
        // new id, will regenerate rewards
		LockboxRewards.Forget(ref item);
		LockboxRewards.Register(ref item);
        Limits.Inc(reward_id_limit);
    }

    /// <summary>
    /// Lockboxes skip the confirmation dialog and open LockboxUI with the row's shop price; every
    /// other item goes to the confirmation dialog.
    /// </summary>
    void OnBuy(GameObject btn) {
		pending_item_index = btn.GetIndex();
		pending_item = btn.GetComponent<ItemComponent>().item;
        if ((pending_item.proto as ProtoLockbox) != null) {
		    SetLockboxRewardId(ref pending_item, pending_item_index);
            var si = tabs.GetActiveContent()[pending_item_index];
            UI.Open<LockboxUI>(wnd => {
                wnd.lockbox_item = pending_item;
                wnd.inventory = inv_view.inv;
                wnd.from_shop = true;
                wnd.shop_price = (uint)si.price;
            });
        } else {
            ShowConfirmation(true);
        }
    }

    /// <summary>
    /// The sell tab is always the last tab created. true saves the current tab and switches to the
    /// sell tab; false goes back to the saved tab unless the saved tab was the sell tab itself.
    /// </summary>
    public void ActivateSellTab(bool flag) {
        var sell_tab = tabs.Count - 1;
        if (flag) {
            prev_active_tab = tabs.active_tab;
            if (sell_tab != tabs.active_tab) {
                tabs.ActivateTab(sell_tab);
            }
        } else if (sell_tab != prev_active_tab) {
            tabs.ActivateTab(prev_active_tab);
        }
    }

    /// <summary>
    /// Moves MainUI's tween_target_slot over the first slot that already holds an unfilled stack of
    /// the pending proto, or else over the first empty slot. It returns null when MainUI is absent
    /// or no such slot has a view object.
    /// </summary>
    public GameObject GetTargetSlot()
    {
        var mainUI = UI.Find<MainUI>();
        if (mainUI == null) {
            return null;
        }
        var go = mainUI.tween_target_slot;
        var idx = inv_view.inv.FindUnfilledItemIdx(pending_item.proto_id);
        if (idx.valid && inv_view.slots.Count > idx.i) {
            go.transform.position = inv_view.slots[idx.i].transform.position;
            return go;
        }
        var slots_count = inv_view.inv.TOTAL_SLOTS;
        for (int i = 0; i < slots_count && i < inv_view.slots.Count; i++) {
            var islot = inv_view.inv.GetSlot(i);
            if (!islot.IsValid()) {
                go.transform.position = inv_view.slots[i].transform.position;
                return go;
            }
        }
        return null;
    }

	/// <summary>
	/// Order matters here: sell_all is assigned before RefreshInventory, which enables it, and the
	/// banner, description and scrollbar are assigned before ActivateTab(0), whose FillTab uses
	/// them.
	/// </summary>
	void Start() {
		UI.MarkAsFloater(this); // CloseSelf will not affect player's movement
		UI.MarkExclusive(this); // disallows other windows to appear on top of this one
		// The counters push is paired with a pop when the window closes.
		CountersUI.Push();
		OnClosed += CountersUI.Pop;

		c = GetChild("market");
		c.GetChild("txt_title").GetComponent<UILabel>().text = L.T("Shop");
		MakeButton("close_btn", CloseSelf, c);

        sell_all = MakeButton("sell_all_btn", AskSellAll, c);
        sell_all.GetChild("txt_sell").SetText(L.T("Sell all items"));

		root_panel = gameObject.GetComponent<UIPanel>();
		exclusive_bg_panel = UI.exclusive_bg.GetComponent<UIPanel>();
        
        var inventory = G.self.player.inventory;
        inv_view.inv_item_tpl_name = "market/inventory_item";
        inv_view.inv_drag_surf = "market/inv_drag_pane";
        inv_view.other_drag_surf = "market/shop_drag_pane";
        inv_view.upgrade_btn_name = null;
        inv_view.inv = inventory;
        inv_view.player = G.self.player;
        inv_view.on_fill += RestrictSellable;
        inv_view.setup_item_info = SetupItemInfo;

        inventory.OnChange += OnInventoryChange;
        RefreshInventory();

		conf = G.conf.Get<ConfShop>("@config/shop");
		tpl = c.GetChild("scroll_view/grid/item");

		grid = c.GetChild("scroll_view/grid").GetComponent<UIGrid>();

		// All four layout tabs are hidden first; MakeTab re-enables only tab1 to tab3, so tab4
		// stays hidden.
		for (int i=0; i<LAYOUT_TABS; ++i) {
			var tab = c.GetChild("tab" + (1 + i));
            tab.SetActive(false);
		}

		tabs = new TabMgr<List<ConfShopItem>>(this, c, FillTab, ClearList);

        sell_banner = c.GetChild("sale_banner");
        sell_desc = c.GetChild("txt_sale_description");
        sell_desc.SetText(L.T("Drag items here to sell"));
        scrollbar = c.GetChild("scrollbar");

		tabs.MakeTab("tab1", L.T("Boosters"), conf.boosters);
		tabs.MakeTab("tab2", L.T("Lockboxes"), conf.lockboxes);
        // Null content tells FillTab this is the sell tab, and being created last makes it the tab
        // ActivateSellTab selects.
        tabs.MakeTab("tab3", L.T("Sell items"), null);

        sell_desc.SetText(L.T("Drag items here to sell"));

		tpl.SetActive(false);
		tabs.ActivateTab(0);
	}

    /// <summary>
    /// Unsubscribes the inventory handler added in Start and saves locally when the window is
    /// released.
    /// </summary>
    public override void OnRelease() {
        UI.CloseItemInfo();
        base.OnRelease();
        G.self.player.inventory.OnChange -= OnInventoryChange;
        G.self.TrySaveLocal();
    }

    /// <summary>
    /// Slot upgrades always refresh the view, and ProtoItem events refresh it on add, consume or
    /// stack; one event can trigger both refreshes.
    /// </summary>
    void OnInventoryChange(InventoryEvent e)
    {
        if (e.type == InventoryEventType.UPGRADE_SLOTS) {
            RefreshInventory();
        }
        if (e.item.proto is ProtoItem) {
            // currency counter does not need an update here
            if (
                e.type == InventoryEventType.ADDED ||
                e.type == InventoryEventType.CONSUME ||
                e.type == InventoryEventType.STACKED
            ) {
                RefreshInventory();
            }
        }
    }

    void RefreshInventory()
    {
        inv_view.RefreshInventory(null, OnInventoryItemDoubleClick);
        RefreshSellAllBtn();
    }

    /// <summary>
    /// Enables sell-all only while some valid slot holds something other than a lockbox.
    /// </summary>
    void RefreshSellAllBtn() {
        bool enable = false;
        for (int i = 0; i < inv_view.inv.TOTAL_SLOTS; i++) {
            var islot = inv_view.inv.GetSlot(i);
            if (islot.IsValid() && !(islot.proto is ProtoLockbox)) {
                enable = true;
                break;
            }
        }
        sell_all.Enable(enable);
    }

	/// <summary>
	/// A double-click sells the slot unless the open item info window already belongs to that same
	/// slot.
	/// </summary>
	void OnInventoryItemDoubleClick(GameObject slot) {
		var info = UI.FindItemInfo();
		if (info != null && info.source == slot) {
			return;
		}
		SellFromSlot(slot);
	}

	/// <summary>
	/// Runs for each filled slot: lockboxes cannot be dragged or double-clicked to sell and are
	/// drawn at half alpha.
	/// </summary>
	void RestrictSellable(GameObject slot, InventoryItem item) {
        var notsellable = item.proto is ProtoLockbox;
        slot.GetComponent<UIDragDropItem>().enabled = !notsellable;
        if (notsellable) {
		    UIEventListener.Get(slot).onDoubleClick = null;
        }
		UI.SetAlpha(slot, notsellable ? 0.5f : 1);
	}

    /// <summary>
    /// Each sold item's floating text starts 0.25 s after the previous one, so the third item sold
    /// waits 0.5 s; only the first sale plays the pickup sound.
    /// </summary>
    void SellAll(GameObject btn) {
        int s = 0;
        for (int i = 0; i < inv_view.slots.Count; i++)
        {
            var slot = inv_view.slots[i];
            var ii = slot.GetIndex();
            var slot_item = inv_view.inv.GetSlot(ii);
            if (!slot_item.IsValid() || slot_item.proto is ProtoLockbox) {
                continue;
            }
            var delay = s * 0.25f;
            SellFromSlot(slot, null, delay, s == 0);
            s += 1;
        }
    }


    /// <summary>
    /// Sums sell price times amount over the inventory slots and puts the total in a choice dialog
    /// whose Sell button runs SellAll.
    /// </summary>
    void AskSellAll(GameObject btn) {
        uint price = 0;
        // Lockboxes are excluded from this total, as SellAll skips them.
        for(int i = 0; i < inv_view.inv.TOTAL_SLOTS; i++) {
            var item = inv_view.inv.GetSlot(i);
            if (item.proto is ProtoLockbox) {
                continue;
            }
            price += (uint)(CostCalc.GetSellPrice(item) * item.amount);
        }

        var dlg = UI.ShowChoice(
            string.Format(L.T("Sell items from your inventory for {0} gold. Are you sure?"), price),
            L.T("Sell"), SellAll,
            L.T("Cancel"), null, /* destroy_all = */true);
    }

    /// <summary>
    /// Static so the drag item can call it without a ShopUI reference. The slot's IdRef gives the
    /// inventory index, and the gold value is sell price times amount. A refused Economics.Spend on
    /// that index ends the sale. The slot's coins and gold label are cloned, so the slot's own
    /// objects are left in place.
    /// </summary>
    public static void SellFromSlot(GameObject slot, GameObject dragged_object = null, float ftext_delay = 0, bool with_sound = true) {
        if (slot == null) {
            return;
        }
        var si = (int)slot.GetComponent<IdRef>().id;
        var item = G.self.player.inventory.GetSlot(si);
        var price = InventoryItem.Make(XpGoldLootGenerator.GOLD_ID, (uint)(CostCalc.GetSellPrice(item) * item.amount));
        NStats.EventBegin("shop/sell/" + item.stock.strid.Substring(1));
        if (!Economics.Spend(EnumEventContext.SHOP_SELL, new Inventory.Index(si, true))) {
            return;
        }

        var coins = Extensions.FindChild(slot, "coins");
        var gold_txt = Extensions.FindChild(slot, "txt_gold");
        if (coins != null && gold_txt != null) {
		    var parent_bg = slot.GetParent().GetChild("background").GetComponent<UIWidget>();
            coins = UIWindowBase.CloneTpl(coins);
            coins.transform.parent = slot.transform.parent;
            // The coin clone renders 100 above the slot's background, and the label clone gets a
            // panel one depth above the current UI depth counter.
            var wrq = coins.AddComponentOnce<WidgetRenderQueue>();
            wrq.target = parent_bg;
            wrq.offset = 100;

		    gold_txt = UIWindowBase.CloneTpl(gold_txt);
            gold_txt.transform.parent = slot.transform.parent;
            var label = gold_txt.GetComponent<UILabel>();
            label.enabled = true;
            label.text = Loot.FormatRewardFtext(price);
            var panel = gold_txt.AddComponentOnce<UIPanel>();
            panel.depth = UI.depth_counter + 1;
        }

        // The drop and floating text start (-40, 15) from the dragged object when there is one,
        // otherwise from the slot.
        var off = (dragged_object != null) ?
            dragged_object.transform.TestLocalTranslate(-40, 15, 0) :
            slot.transform.TestLocalTranslate(-40, 15, 0);
        if (coins != null) {
            UIExtensions.SetActiveDelayed(coins, true, ftext_delay);
            coins.SetLayerRecursively(LayerMask.NameToLayer("UIGame"));
            // The coins are destroyed 0.5 s after their delayed appearance, and the label when its
            // position tween ends after the same delay.
            MonoBehaviour.Destroy(coins, 0.5f + ftext_delay);
            UIExtensions.SetActiveDelayed(gold_txt, true, ftext_delay);
            gold_txt.SetLayerRecursively(LayerMask.NameToLayer("UIGame"));
            var tw_pos = gold_txt.GetComponent<TweenPosition>();
            var tw_alpha = gold_txt.GetComponent<TweenAlpha>();
            var tw_sc = gold_txt.GetComponent<TweenScale>();
            MonoBehaviour.Destroy(gold_txt, tw_pos.duration + ftext_delay);
            if (dragged_object != null) {
                coins.transform.position = dragged_object.transform.position;
                tw_pos.from = dragged_object.transform.localPosition;
            } else {
                tw_pos.from = slot.transform.localPosition;
            }
            // The tween's "to" value acts as an offset, so the label moves relative to wherever it
            // started.
            tw_pos.to = tw_pos.to + tw_pos.from;
	        tw_pos.enabled = true;
	        tw_alpha.enabled = true;
	        tw_sc.enabled = true;
            Vector3 newZ = coins.transform.localPosition;
            newZ.z = 0;
	        coins.transform.localPosition = newZ;
        }

        // The gold always lands on the ground and is indestructible; the pickup sound is muted
        // only when with_sound is false.
        var loot_options = (int)(Loot.Opt.CB_OPT_INDESTRUCTIBLE | Loot.Opt.CB_OPT_LAND_TO_GROUND);
        if (!with_sound) {
            loot_options |= (int)Loot.Opt.CB_OPT_NO_PICKUP_SOUND;
        }
        Loot.DropCollectFromUI(UI.GetGroundPosition(off), price, G.self.player.inventory, loot_options, null);

		// The sold counter grows by one per sale, not by item amount.
		G.self.pmemory.Add(var_ITEMS_SOLD, 1);
        NStats.EventCommit();
    }

    /// <summary>
    /// Info windows opened from the shop inventory show this player and use the shop source kind,
    /// with align_to_left set to false.
    /// </summary>
    void SetupItemInfo(ItemInfoUI wnd)
    {
        wnd.player = G.self.player;
        wnd.align_to_left = false;
        wnd.src_wnd = ItemInfoUI.SrcWndKind.SHOP;
    }
}

} // ns
