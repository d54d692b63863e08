using UnityEngine;
using Xunit;
using game;

/// <summary>
/// The town's jobs from the started game, through the windows and objects a player taps: the shop's
/// confirm panel, the tavern and the storage chest, offers, boosters, upgrades and the language.
/// </summary>
public class TownTests {
	static void Start() { JobsItemsTests.Start(); }
	static void Tap(GameObject go) { JobsItemsTests.Tap(go); }
	static GameObject Active(GameObject parent, string name) { return JobsItemsTests.Active(parent, name); }

	// the shop's confirm panel stays hidden until a buy button asks for it, and its close hides it again
	[Fact]
	public void Shop_ConfirmPanelShowsOnlyOnAPurchase() {
		Start();
		ShopUI shop = UI.Open<ShopUI>();
		Engine.Frames(2);
		GameObject confirm = shop.GetChild("market_confirm");
		Assert.False(confirm.activeSelf);
		Tap(Active(shop.GetChild("market/scroll_view/grid"), "item").GetChild("buy_btn"));
		Assert.True(confirm.activeSelf);
		Tap(confirm.GetChild("close_btn"));
		Assert.False(confirm.activeSelf);
		UI.Close(shop);
	}

	// the storage chest spawned in the town opens the storage on a tap, and again after it closed; a tap on
	// the tavern opens the friends window, whose rows, once signed in, show the friends who play
	[Fact]
	public void Town_StorageChestAndTavernOpenTheirWindows() {
		// a friend on the social network who plays
		int port = Settings.RPC_PORT;
		var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		l.Start();
		Settings.RPC_PORT = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		var rpc = new server.RpcServer(Settings.RPC_PORT);
		var friend = new DataPlayer();
		friend.reset();
		friend.id = 779;
		friend.name = "Ann";
		friend.level = 3;
		friend.rating = 40;
		friend.fb_id = "fb779";
		rpc.Start();
		rpc.AddPlayer(friend);
		try {
			Start();
			FB.friends.Add(new[] { "fb779", "Ann" });
			Vector3 chest = G.self.chests.Find(c => c.proto.id == Chest.TOWN_CHEST_ID).transform.position;
			WorldInputTests.Tap(chest);
			Engine.Frames(3);
			Assert.NotNull(UI.Find<StorageUI>());
			UI.Close<StorageUI>();
			Engine.Frames(2);
			WorldInputTests.Tap(chest);
			Engine.Frames(3);
			Assert.NotNull(UI.Find<StorageUI>());
			UI.Close<StorageUI>();

			WorldInputTests.Tap(G.self.curr_loc.gameObject.GetChild("tavern").transform.position);
			Engine.Frames(3);
			FriendsUI tavern = UI.Find<FriendsUI>();
			Assert.False(tavern.GetChild("scroll_view/grid/string").activeSelf);
			Tap(tavern.GetChild("connect_btn"));
			GameObject grid = tavern.GetChild("scroll_view/grid");
			for (int i = 0; i < 300 && Active(grid, "string") == null; i++) {
				System.Threading.Thread.Sleep(5);
				Engine.Frame();
			}
			var rows = new System.Collections.Generic.List<string>();
			foreach (Transform t in grid.transform) {
				if (t.gameObject.activeSelf) {
					rows.Add(t.gameObject.GetChild("txt_place").GetComponent<UILabel>().text + " " + t.gameObject.GetChild("txt_name").GetComponent<UILabel>().text);
				}
			}
			Assert.Equal(2, rows.Count);
			Assert.Contains(rows, r => r.EndsWith(" Ann(Ann)"));
			UI.Close(tavern);
		} finally {
			FB.friends.Clear();
			G.self.socnet.FbLogout();
			rpc.Dispose();
			Settings.RPC_PORT = port;
		}
	}

	// the offers the start registers: today's daily rewards open by themselves once the town is up, the
	// starter pack once they close; the promo event's modifier holds in the fields' dungeon
	[Fact]
	public void Offers_DailyRewardsThenStarterPackOpenByThemselves_PromoInTheDungeon() {
		TestGame.Boot(false);
		for (int i = 0; i < 10 && UI.Find<DailyRewardUI>() == null; i++) {
			Engine.Frame();
		}
		DailyRewardUI daily = UI.Find<DailyRewardUI>();
		Assert.NotNull(daily);
		Assert.Null(UI.Find<StarterPackUI>());
		Tap(daily.GetChild("close_btn"));
		Engine.Frames(2);
		Assert.NotNull(UI.Find<StarterPackUI>());
		Tap(UI.Find<StarterPackUI>().GetChild("close_btn"));

		float bonus = G.self.player.combat.attack_bonus.Get();
		uint level = G.conf.ValidID("@location/fields/01_farmlands/a_level_01");
		G.self.TryGoToLocation(level);
		for (int i = 0; i < 300 && (G.self.curr_loc_id != level || UI.Find<MainUI>() == null || !G.self.units.Contains(G.self.player)); i++) {
			Engine.Frame();
		}
		Assert.Equal(bonus + 5, G.self.player.combat.attack_bonus.Get());
		// the level's title, once the dungeon's progress is shown
		for (int i = 0; i < 300 && UI.Find<StartLevelUI>() == null; i++) {
			Engine.Frame();
		}
	}

	// the daily rewards window opens by itself only while a newly unlocked reward is fresh: not at the next
	// start of the same day, and again when the app comes back on the next day
	[Fact]
	public void DailyRewards_OpenOnlyForANewDaysReward() {
		TestGame.Start();
		G.self.SaveLocal();
		TestGame.Boot(true);
		Engine.Frames(10);
		Assert.Null(UI.Find<DailyRewardUI>());
		Engine.SendToAll("OnApplicationPause", true);
		Time.Pass(86400f);
		Engine.SendToAll("OnApplicationPause", false);
		Engine.Frames(3);
		Assert.NotNull(UI.Find<DailyRewardUI>());
	}

	// a health elixir bought in the shop and drunk from the bag: the booster panel shows it and max health is up
	// for its time in the dungeon, then back; a potion worn in the potion slot binds the HUD's heal button,
	// whose tap uses one up
	[Fact]
	public void Booster_BoughtAndDrunk_MaxHealthUpForItsTime_PotionHealsFromTheHud() {
		Start();
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GEM, 100);
		ShopUI shop = UI.Open<ShopUI>();
		Engine.Frames(2);
		uint elixir = G.conf.ValidID("@item/booster/health_1");
		foreach (Transform t in shop.GetChild("market/scroll_view/grid").transform) {
			if (t.gameObject.activeSelf && t.GetComponentInChildren<ItemComponent>().item.proto_id == elixir) {
				Tap(t.gameObject.GetChild("buy_btn"));
			}
		}
		Tap(shop.GetChild("market_confirm/buy_btn"));
		Tap(shop.GetChild("market/close_btn"));
		Assert.Equal(1u, G.self.player.inventory.GetTotalAmount(elixir));

		uint hp = G.self.player.combat.HP_MAX;
		MainUI main = UI.Find<MainUI>();
		Tap(main.btn_bag);
		EquipmentUI bag = UI.Find<EquipmentUI>();
		Tap(Active(bag.GetChild("front/window"), "inventory_item"));
		Tap(UI.FindItemInfo().GetChild("btn_equip"));
		uint potion = G.conf.ValidID("@item/potion/lvl_1");
		G.self.player.inventory.AddItem(InventoryItem.Make(potion, 2));
		Tap(main.btn_bag);
		Tap(main.btn_bag);
		bag = UI.Find<EquipmentUI>();
		// the bag's slots in order, the potions' among them
		int idx = G.self.player.inventory.FindItemIdx(new Inventory.SearchConstraint(i => i.proto_id == potion)).i;
		var slots = new System.Collections.Generic.List<GameObject>();
		foreach (Transform t in bag.GetChild("front/window").transform) {
			if (t.name == "inventory_item" && t.gameObject.activeSelf) {
				slots.Add(t.gameObject);
			}
		}
		Tap(slots[idx]);
		Tap(UI.FindItemInfo().GetChild("btn_equip"));
		Assert.Equal(2u, G.self.player.equipment.GetAmount(potion));
		Tap(main.btn_bag);
		Assert.Equal(0u, G.self.player.inventory.GetTotalAmount(elixir));
		Assert.Equal(hp + 50, G.self.player.combat.HP_MAX);
		Assert.True(UI.Find<BoosterPanel>().GetChild("frame1").activeSelf);

		uint level = G.conf.ValidID("@location/fields/01_farmlands/a_level_01");
		G.self.TryGoToLocation(level);
		for (int i = 0; i < 300 && (G.self.curr_loc_id != level || UI.Find<MainUI>() == null || !G.self.units.Contains(G.self.player)); i++) {
			Engine.Frame();
		}
		Assert.Equal(50f, G.self.player.combat.hp_bonus.Get());
		// its seconds count while the level runs
		for (int i = 0; i < (int)(60 / Engine.FixedStep) && G.self.player.boosters.boosters.Count > 0; i++) {
			Engine.Frame();
		}
		Assert.Empty(G.self.player.boosters.boosters);
		Assert.Equal(0f, G.self.player.combat.hp_bonus.Get());

		main = UI.Find<MainUI>();
		G.self.player.combat.SetHP(50);
		Tap(main.GetChild("heal_panel"));
		Engine.Frames((int)(1 / Engine.FixedStep) + 5);
		Assert.Equal(1u, G.self.player.equipment.GetAmount(potion));
		Assert.True(G.self.player.combat.HP > 50);
	}

	// the smith: the worn sword dragged onto the upgrade pane shows its recipe; short of the recipe's rating the
	// rest is bought for gems, the upgrade is paid in gold and the sword leaves the hero, coming back a level up when its time is up
	[Fact]
	public void Smith_SwordUpgradedForGold_ComesBackALevelUp() {
		Start();
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GOLD, 1000);
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GEM, 100);
		Tap(UI.Find<NPCIndicators>().GetChild("smith_icon"));
		CraftUI smith = UI.Find<CraftUI>();
		Assert.True(UICamera.Drag(smith.GetChild("window/right_side/Weapon"), Vector2.one, smith.GetChild("upgrade_drag_surf")));
		Engine.Frames(2);
		uint price = uint.Parse(smith.GetChild("craft_list/upgrade/txt_price").GetComponent<UILabel>().text);
		Assert.True(price > 0);
		Tap(smith.GetChild("craft_list/upgrade/upgrade_btn"));
		// the bag holds no rating: the rest is bought for gems
		RatingBuyUI rating = UI.Find<RatingBuyUI>();
		uint gems = uint.Parse(rating.GetChild("buy_btn/txt_price").GetComponent<UILabel>().text);
		Assert.Equal(0, G.self.player.craft_prod.jobs.Count);
		Tap(rating.GetChild("buy_btn"));
		Assert.Equal(100 - gems, G.self.player.inventory.GetTotalAmount(EnumStock.GEM));
		Assert.Equal(1000 - price, G.self.player.inventory.GetTotalAmount(EnumStock.GOLD));
		Engine.Frames((int)((uint)G.self.player.craft_prod.jobs[0].duration / Engine.FixedStep) + 5);
		uint sword = G.conf.ValidID("@item/weapon/sword/old_sword/1");
		var idx = G.self.player.inventory.FindItemIdx(new Inventory.SearchConstraint(i => i.proto_id == sword));
		Assert.Equal(1, (int)G.self.player.inventory.GetSlot(idx.i).level);
		// the worn sword went to the smith: the hero keeps no copy of it
		Assert.Equal(0u, G.self.player.equipment.GetAmount(sword));
		Tap(smith.GetChild("close_btn"));
	}

	// the jeweller: a mana stone put in shows a gold price, paid when its drain starts
	[Fact]
	public void Jeweller_ManaStoneDrainedForItsGoldPrice() {
		Start();
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GOLD, 100);
		G.self.player.inventory.AddItem(LootSpawn.Spawn(G.conf.ValidID("@item/jewel/mana_1"), 1, 1));
		Tap(UI.Find<NPCIndicators>().GetChild("jewel_icon"));
		ManaDrainUI jeweller = UI.Find<ManaDrainUI>();
		Tap(Active(jeweller.gameObject, "inventory_item"));
		Tap(UI.FindItemInfo().GetChild("btn_equip"));
		uint price = uint.Parse(jeweller.GetChild("txt_gold").GetComponent<UILabel>().text);
		Assert.True(price > 0);
		Tap(jeweller.GetChild("drain_btn"));
		Engine.Frames(60);
		Assert.Equal(100 - price, G.self.player.inventory.GetTotalAmount(EnumStock.GOLD));
		Assert.Single(G.self.player.mana_drain_prod.jobs);
		Tap(jeweller.GetChild("close_btn"));
	}

	// a finished drain taken while the next mana stone is picked: the picked stone stays in the bag
	[Fact]
	public void Jeweller_DrainTakenWithTheNextStonePicked_KeepsThatStone() {
		Start();
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GOLD, 200);
		uint stone = G.conf.ValidID("@item/jewel/mana_1");
		G.self.player.inventory.AddItem(LootSpawn.Spawn(stone, 1, 1));
		G.self.player.inventory.AddItem(LootSpawn.Spawn(stone, 1, 1));
		Tap(UI.Find<NPCIndicators>().GetChild("jewel_icon"));
		ManaDrainUI jeweller = UI.Find<ManaDrainUI>();
		Tap(Active(jeweller.gameObject, "inventory_item"));
		Tap(UI.FindItemInfo().GetChild("btn_equip"));
		Tap(jeweller.GetChild("drain_btn"));
		Engine.Frames(60);
		Engine.Frames((int)((uint)G.self.player.mana_drain_prod.jobs[0].duration / Engine.FixedStep) + 5);
		// the first stone's slot is empty now: the second stone is the first slot with an item
		GameObject next = null;
		foreach (Transform t in jeweller.transform) {
			if (next == null && t.name == "inventory_item" && t.gameObject.activeSelf && t.GetComponent<InventoryItemRef>() != null) {
				next = t.gameObject;
			}
		}
		Tap(next);
		Tap(UI.FindItemInfo().GetChild("btn_equip"));
		Tap(jeweller.GetChild("slot_1_take_btn"));
		Assert.Empty(G.self.player.mana_drain_prod.jobs);
		Tap(jeweller.GetChild("close_btn"));
		Assert.Equal(1u, G.self.player.inventory.GetTotalAmount(stone));
	}

	// the healer's level-up is paid in gold; when its time is up the healer brews the next potion
	[Fact]
	public void Potions_LevelUpPaidInGold_ThenTheNextPotionIsBrewed() {
		Start();
		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GOLD, 100);
		Tap(UI.Find<NPCIndicators>().GetChild("healer_icon"));
		PotionsUI healer = UI.Find<PotionsUI>();
		Tap(healer.GetChild("levelup_btn"));
		Tap(UI.Find<PotionsUpgradeUI>().GetChild("upgrade_btn"));
		Assert.Equal(50u, G.self.player.inventory.GetTotalAmount(EnumStock.GOLD));
		Assert.True(G.self.player.potion_prod.is_upgrading);
		Engine.Frames((int)(120 / Engine.FixedStep) + 5);
		Assert.False(G.self.player.potion_prod.is_upgrading);
		Assert.Equal(1u, PotionCraftRecipesList.current_level);
		Assert.Equal(G.conf.ValidID("@item/potion/lvl_2"), PotionCraftRecipesList.GetAll()[0].product.proto_id);
		Tap(healer.GetChild("close_btn"));
	}

	// Russian picked in the options: the options window's texts turn Russian, and English comes back
	[Fact]
	public void Language_RussianInTheOptions_ShowsRussianTexts() {
		Start();
		Tap(UI.Find<MainUI>().GetChild("options"));
		OptionsUI options = UI.Find<OptionsUI>();
		try {
			Tap(options.GetChild("options/lang_right_btn"));
			Assert.Equal("Звуки", options.GetChild("options/txt_sounds").GetComponent<UILabel>().text);
			Assert.Equal("Настройки", options.GetChild("txt_title").GetComponent<UILabel>().text);
			Tap(options.GetChild("options/lang_left_btn"));
			Assert.Equal("Sounds", options.GetChild("options/txt_sounds").GetComponent<UILabel>().text);
			// bound again at each switch, VK's button still signs in at one tap
			Tap(options.GetChild("options/lang_right_btn"));
			Tap(options.GetChild("tab_social"));
			Tap(options.GetChild("social_vk/vk_btn"));
			Assert.True(G.self.socnet.IsVkLoggedIn());
		} finally {
			L.SwitchLanguage(EnumLanguage.EN);
			UI.Close(options);
		}
	}

	// the options' sound switch shows its off side once tapped; the healer's timer counts down over its NPC
	// while a brew runs
	[Fact]
	public void SoundSwitchShowsItsSide_HealerTimerRunsWhileABrewDoes() {
		Start();
		Tap(UI.Find<MainUI>().GetChild("options"));
		GameObject sounds = UI.Find<OptionsUI>().GetChild("options/sounds_switch");
		Assert.True(sounds.GetChild("on").activeSelf && !sounds.GetChild("off").activeSelf);
		Tap(sounds);
		Assert.True(!sounds.GetChild("on").activeSelf && sounds.GetChild("off").activeSelf);
		Tap(sounds);
		UI.Close<OptionsUI>();

		Economics.Reward(EnumEventContext.GOLD_REWARD, EnumStock.GOLD, 100);
		Tap(UI.Find<NPCIndicators>().GetChild("healer_icon"));
		PotionsUI healer = UI.Find<PotionsUI>();
		Tap(Active(healer.GetChild("grid"), "recipe").GetChild("brew_btn"));
		Tap(healer.GetChild("close_btn"));
		GameObject timer = UI.Find<NPCIndicators>().GetChild("healer_timer");
		Assert.True(timer.activeSelf);
		Assert.NotEqual("", timer.GetChild("txt_timer").GetComponent<UILabel>().text);
	}
}
