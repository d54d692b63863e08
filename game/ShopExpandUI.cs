/*
 * Asks what to do when the inventory is full: spend currency on more slots, or drop the new item.
 * Show sets the inventory and callbacks before Start reads the upgrade cost. The resolved flag
 * lets only one outcome fire: a successful expand sets it before closing. Any other close, through
 * the drop button, the close button or OnClosed, calls on_drop once.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game {

public class ShopExpandUI : UIWindow<ShopExpandUI> {
	public static readonly string[] PREFABS = {
		"shop_expand_window"
	};

	private Action on_expand;
	private Action on_drop;

	private Inventory inventory;

	private ObscuredUInt price;
	private bool resolved;

	private void Start() {
		UI.MarkExclusive(this);
		UI.MarkAsFloater(this);

		MakeButton("close_btn", CloseSelf);
		// Any close counts as a drop unless an expand has already resolved the window.
		OnClosed += DropItem;

		price = inventory.GetUpgradeCost();

		var upgrade_btn = MakeButton("upgrade_btn", ExpandInventory);
		upgrade_btn.GetChild("txt_buy").SetText(L.T("Expand"));
		upgrade_btn.GetChild("txt_price").SetText(price.ToString());

		var drop_btn = MakeButton("drop_btn", DropItem);
		drop_btn.GetChild("txt_drop").SetText(L.T("Drop item"));

		// With no upgrade slots left, the expand button is hidden and the drop button is centred.
		if (inventory.UpgradeSlotsCount() <= 0) {
			upgrade_btn.SetActive(false);
			drop_btn.transform.localPosition = new Vector3(0, drop_btn.transform.localPosition.y);
		}

		UI.CloseItemInfo();

		SetText("txt_title", L.T("Not enough space"));
		SetText("txt_description", L.T("You can drop this item or buy more space"));
	}

	void ExpandInventory(GameObject go) {
		NStats.EventBegin("inventory/buy_upgrade");

		// If Spend fails, the window stays open and the stats event is not committed.
		var op = Economics.Spend(EnumEventContext.ExpandInventory, EnumStock.Null, price);
		if (op == false)
			return;

		inventory.UpgradeSlots();

		NStats.EventCommit();
		if (on_expand != null)
			on_expand();

		// Set before CloseSelf so the OnClosed handler doesn't also call on_drop.
		resolved = true;
		CloseSelf();
	}

	void DropItem() {
		if (resolved == false && on_drop != null) {
			resolved = true;
			on_drop();
		}
	}

	void DropItem(GameObject go) {
		DropItem();
		CloseSelf();
	}

	public static void Show(Inventory inventory, Action on_expand = null, Action on_drop = null) {
		UI.Open<ShopExpandUI>(x => {
			x.inventory = inventory;
			x.on_expand = on_expand;
			x.on_drop = on_drop;
		});
	}
}
}
