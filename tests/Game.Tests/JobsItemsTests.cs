using UnityEngine;
using Xunit;
using game;

/// <summary>
/// Jobs 7, 9, 12 and 13 through the windows the player uses, on the started game: taps on the
/// HUD, the bag, the shop and the healer's window.
/// </summary>
public class JobsItemsTests {
	internal static void Start() {
		TestGame.Start();
		for (int i = 0; i < 120 && !G.self.units.Contains(G.self.player); i++) {
			Engine.Frame();
		}
		// The starting gems leave the bag, so a test's own item is the bag's first.
		G.self.player.inventory.Reset();
	}

	internal static void Tap(GameObject go) {
		Assert.NotNull(go);
		Assert.True(UICamera.Tap(go));
		Engine.Frames(2);
	}

	// the active one of a template's copies (the template itself is hidden)
	internal static GameObject Active(GameObject parent, string name) {
		foreach (Transform t in parent.transform) {
			if (t.name == name && t.gameObject.activeSelf) {
				return t.gameObject;
			}
		}
		return null;
	}

	static void PickUp(string strid) {
		Loot loot = Loot.Drop(G.self.player.transform, InventoryItem.Make(G.conf.ValidID(strid), 1));
		Tap(loot.icon);
	}

	static uint Amount(EnumStock stock) {
		return G.self.player.inventory.GetTotalAmount(stock);
	}

	// a gem picked up, upgraded at the mage's for gold (1 gold short: bought for a gem), equipped
	// by a double click in the bag, then the HUD's slot runs it
	[Fact]
	public void Ability_GemUpgradedThenEquippedInTheBag_HudSlotRunsItAndShowsItsCooldown() {
		Start();
		PickUp("@item/gem/reckless_strike/reckless_strike_A");
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GEM, 5);
		AbilityUpgradeUI mage = UI.Open<AbilityUpgradeUI>();
		Engine.Frames(2);
		Tap(Active(mage.gameObject, "inventory_item"));
		Tap(UI.FindItemInfo().GetChild("body/equip_btn"));
		uint price = uint.Parse(mage.GetChild("txt_price").GetComponent<UILabel>().text);
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GOLD, price - 1);
		Tap(mage.GetChild("upgrade_btn"));
		GoldBuyUI buy = UI.Find<GoldBuyUI>();
		Assert.Equal("1", buy.GetChild("buy_btn/txt_price").GetComponent<UILabel>().text);
		Tap(buy.GetChild("buy_btn"));
		Assert.Equal(4u, Amount(EnumStock.GEM));
		Tap(mage.GetChild("upgrade_btn"));
		Assert.Equal(0u, Amount(EnumStock.GOLD));
		Assert.Equal(0, G.self.player.inventory.CountBusySlots());
		Engine.Frames((int)((uint)G.self.player.ability_upgrade_prod.jobs[0].duration / Engine.FixedStep) + 5);
		Assert.Equal(1, (int)G.self.player.inventory.GetSlot(0).level);
		Tap(mage.GetChild("close_btn"));
		Assert.Null(UI.FindItemInfo());

		MainUI main = UI.Find<MainUI>();
		Tap(main.btn_bag);
		EquipmentUI bag = UI.Find<EquipmentUI>();
		GameObject gem = Active(bag.GetChild("front/window"), "inventory_item");
		Tap(gem);
		Assert.IsType<AbilityItemInfoUI>(UI.FindItemInfo());
		// a double click's second click closes the info, then the double click equips
		Assert.True(UICamera.DoubleTap(gem));
		Engine.Frames(2);
		Ability ab = G.self.player.abilities.At(0);
		// the upgraded gem's level names its own ability
		Assert.Equal(G.conf.ValidID("@ability/reckless_strike/2"), ab.proto.id);
		Tap(bag.GetChild("front/window/close_btn"));

		Engine.Frames((int)(ab.cooldown_ms / 1000f / Engine.FixedStep) + 2);
		Assert.False(ab.is_cooling);
		GameObject slot = main.GetChild("slots/slot1");
		Tap(slot);
		Assert.True(ab.is_cooling);
		Assert.True(slot.GetChild("cooldown").GetComponent<UISprite>().fillAmount > 0.9f);
		Engine.Frames(60);
		float fill = slot.GetChild("cooldown").GetComponent<UISprite>().fillAmount;
		Assert.True(fill > 0f && fill < 0.9f);
	}

	// a picked-up axe equipped from its info window in the bag; the doll's damage follows
	[Fact]
	public void Items_EquipFromTheBagsInfoWindow_DollAndStatsChange() {
		Start();
		PickUp("@item/weapon/axe/test_axe");
		MainUI main = UI.Find<MainUI>();
		Tap(main.btn_bag);
		EquipmentUI bag = UI.Find<EquipmentUI>();
		Tap(Active(bag.GetChild("front/window"), "inventory_item"));
		ItemInfoUI info = UI.FindItemInfo();
		Assert.Equal(L.T("Equip"), info.GetChild("btn_equip/txt_equip").GetComponent<UILabel>().text);
		Tap(info.GetChild("btn_equip"));
		Engine.Frames(2);
		Assert.Equal(G.conf.ValidID("@item/weapon/axe/test_axe"), G.self.player.equipment.GetWeaponItem().proto_id);
		Assert.Equal("20", bag.GetChild("front/window/txt_damage").GetComponent<UILabel>().text);
		Tap(main.btn_bag);
		Assert.Null(UI.Find<EquipmentUI>());
	}

	// a brew at the healer's is paid in gold and its potion reaches the bag when its time is up
	[Fact]
	public void Potions_BrewIsPaidAndItsPotionReachesTheBagInTime() {
		Start();
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GOLD, 100);
		PotionsUI wnd = UI.Open<PotionsUI>();
		Engine.Frames(2);
		GameObject row = Active(wnd.GetChild("grid"), "recipe");
		uint price = uint.Parse(row.GetChild("txt_price").GetComponent<UILabel>().text);
		Assert.True(price > 0);
		Tap(row.GetChild("brew_btn"));
		Assert.Equal(100 - price, Amount(EnumStock.GOLD));
		Assert.Equal("1/1", wnd.GetChild("txt_jobs").GetComponent<UILabel>().text);
		uint potion = G.conf.ValidID("@item/potion/lvl_1");
		Assert.Equal(0u, G.self.player.inventory.GetTotalAmount(potion));

		Engine.Frames((int)(G.self.player.potion_prod.jobs[0].proto.time / Engine.FixedStep) + 5);
		Assert.Equal(1u, G.self.player.inventory.GetTotalAmount(potion));
		Assert.Equal("0/1", wnd.GetChild("txt_jobs").GetComponent<UILabel>().text);
		Tap(wnd.GetChild("close_btn"));
	}

	// the shop sells for gems and buys for gold; the bag's expansion costs gems, which stay spent
	[Fact]
	public void Shop_BuySellAndBagExpansion_MoveTheCurrencies() {
		Start();
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GEM, 100);
		PickUp("@item/weapon/axe/test_axe");
		ShopUI shop = UI.Open<ShopUI>();
		Engine.Frames(2);
		var item = G.conf.Get<ConfShop>("@config/shop").boosters[0];
		GameObject row = Active(shop.GetChild("market/scroll_view/grid"), "item");
		Tap(row.GetChild("buy_btn"));
		Tap(shop.GetChild("market_confirm/buy_btn"));
		Assert.Equal(100 - item.price, Amount(EnumStock.GEM));
		Assert.Equal((uint)item.item.amount, G.self.player.inventory.GetTotalAmount(item.item.proto_id));

		uint axe = G.conf.ValidID("@item/weapon/axe/test_axe");
		var idx = G.self.player.inventory.FindItemIdx(new Inventory.SearchConstraint(i => i.proto_id == axe));
		uint price = CostCalc.GetSellPrice(G.self.player.inventory.GetSlot(idx.i));
		Assert.True(price > 0);
		Tap(shop.GetChild("market/tab3"));
		foreach (Transform t in shop.GetChild("market").transform) {
			var r = t.GetComponent<InventoryItemRef>();
			if (t.gameObject.activeSelf && r != null && r.item.proto_id == axe) {
				Tap(t.gameObject);
			}
		}
		Tap(UI.FindItemInfo().GetChild("btn_equip"));
		Assert.Equal(price, Amount(EnumStock.GOLD));
		Assert.Equal(0u, G.self.player.inventory.GetTotalAmount(axe));
		Tap(shop.GetChild("market/close_btn"));

		uint gems = Amount(EnumStock.GEM);
		int slots = G.self.player.inventory.TOTAL_SLOTS;
		uint cost = G.self.player.inventory.GetUpgradeCost();
		MainUI main = UI.Find<MainUI>();
		Tap(main.btn_bag);
		Tap(UI.Find<EquipmentUI>().GetChild("front/window/btn_upgrade"));
		Tap(UI.Find<ExpandInventoryUI>().GetChild("upgrade_btn"));
		Engine.Frames(2);
		Assert.Equal(slots + G.self.player.inventory.SLOTS_PER_UPGRADE, G.self.player.inventory.TOTAL_SLOTS);
		Assert.Equal(gems - cost, Amount(EnumStock.GEM));
		Tap(main.btn_bag);
	}

	// a lockbox from the shop shows the rewards its loot table rolled and, bought, gives one of them
	[Fact]
	public void Lockbox_FromTheShop_GivesOneOfItsRolledRewards() {
		Start();
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GEM, 100);
		ShopUI shop = UI.Open<ShopUI>();
		Engine.Frames(2);
		Tap(shop.GetChild("market/tab2"));
		Tap(Active(shop.GetChild("market/scroll_view/grid"), "item").GetChild("buy_btn"));
		LockboxUI box = UI.Find<LockboxUI>();
		var shown = new System.Collections.Generic.List<uint>();
		foreach (var r in box.GetComponentsInChildren<InventoryItemRef>()) {
			shown.Add(r.item.proto_id);
		}
		Assert.NotEmpty(shown);
		var table = new System.Collections.Generic.List<uint> { G.conf.ValidID("@item/potion/lvl_1"), G.conf.ValidID("@item/armor/cloth/helmet_1"),
			G.conf.ValidID("@item/gem/reckless_strike/reckless_strike_A"), G.conf.ValidID("@item/jewel/mana_1") };
		Assert.All(shown, id => Assert.Contains(id, table));

		Tap(box.GetChild("open_again_btn"));
		Engine.Frames(60);
		// the close collects the reward shown (once: the draw put it in the bag)
		UI.Close<LockboxUI>();
		Assert.Equal(100u - G.conf.Get<ConfShop>("@config/shop").lockboxes[0].price, Amount(EnumStock.GEM));
		Assert.Equal(1, G.self.player.inventory.CountBusySlots());
		Assert.Contains(G.self.player.inventory.GetSlot(0).proto_id, shown);
		Assert.Equal(1, (int)G.self.player.inventory.GetSlot(0).amount);
		UI.Close<ShopUI>();
		Engine.Frames(2);
	}

	// the helmet picked up is worn from the bag: the doll's armour rises and, with the sword, its set's
	// bonus adds health; the bonus in the worn helmet's info opens the set's window
	[Fact]
	public void Helmet_WornFromTheBag_RaisesArmourAndCompletesItsSet() {
		Start();
		G.self.player.inventory.AddItem(LootSpawn.Spawn(G.conf.ValidID("@item/armor/cloth/helmet_1"), 1, 1));
		Character p = G.self.player;
		float armor = p.combat.armor, hp = p.combat.HP_MAX;
		Tap(UI.Find<MainUI>().btn_bag);
		EquipmentUI bag = UI.Find<EquipmentUI>();
		Tap(Active(bag.GetChild("front/window"), "inventory_item"));
		Tap(UI.FindItemInfo().GetChild("btn_equip"));
		Assert.True(p.combat.armor > armor);
		Assert.True(p.combat.HP_MAX > hp);
		Tap(bag.GetChild("front/window/left_side/Head"));
		Tap(UI.FindItemInfo().GetChild("content_set/set_bonus"));
		Assert.Equal("Set items: 2/2", UI.Find<EquipSetInfoUI>().GetChild("txt_items").GetComponent<UILabel>().text);
		UI.Close<EquipSetInfoUI>();
		UI.CloseItemInfo();
		Tap(bag.GetChild("front/window/close_btn"));
	}

	// the small potion's info tells what its heal does
	[Fact]
	public void Potion_InfoShowsItsHealsDescription() {
		Start();
		G.self.player.inventory.AddItem(InventoryItem.Make(G.conf.ValidID("@item/potion/lvl_1"), 1));
		Tap(UI.Find<MainUI>().btn_bag);
		EquipmentUI bag = UI.Find<EquipmentUI>();
		Tap(Active(bag.GetChild("front/window"), "inventory_item"));
		Assert.Equal("Restores 30 health over a second", UI.FindItemInfo().GetChild("content/txt_description").GetComponent<UILabel>().text);
		UI.CloseItemInfo();
		Tap(bag.GetChild("front/window/close_btn"));
	}
}
