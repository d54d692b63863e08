using UnityEngine;
using Xunit;
using game;

/// <summary>
/// The dungeon's data: a fight that ends, loot, XP, the level's end and what follows it.
/// </summary>
public class DungeonTests {
	internal static void FramesUntil(System.Func<bool> done, int max = 600) {
		for (int i = 0; i < max && !done(); i++) {
			Engine.Frame();
		}
	}

	// The town guard's icon opens the map; a tap on one of its spots.
	static MapUI TapOnMap(string spot) {
		Assert.True(UICamera.Tap(UI.Find<NPCIndicators>().GetChild("guard_icon")));
		Engine.Frame();
		MapUI map = UI.Find<MapUI>();
		Assert.True(UICamera.Tap(map.GetChild(spot)));
		Engine.Frame();
		return map;
	}

	// The save of a hero who has won the first difficulty and the second's first level: the boss's level is next.
	static Dungeon SecondDifficultyMidRun() {
		Dungeon farmlands = (Dungeon)WorldNavigator.FindDungeon(G.conf.ValidID("@location/fields/01_farmlands"));
		farmlands.difficults_done = 1;
		farmlands.SwitchDifficulty(1);
		farmlands.curr_level = 1;
		return farmlands;
	}

	// Through the map and the dungeon's Play button into its current level.
	internal static void EnterFarmlands() {
		TapOnMap("farmlands");
		Assert.True(UICamera.Tap(UI.Find<DungeonInfoUI>().GetChild("window/btn_play")));
		FramesUntil(() => G.self.curr_loc != null && !G.self.IsInTown() && UI.Find<MainUI>() != null && G.self.units.Count >= 2);
	}

	// the monster's death branch drops its gold and gives the hero its XP (level 2); it fades out and stays dead
	[Fact]
	public void Kill_DropsGoldAndGivesXP() {
		TestGame.Start();
		uint gold = G.self.player.inventory.GetTotalAmount(EnumStock.GOLD);
		EnterFarmlands();
		Unit dummy = G.self.units.Find(u => u.proto.strid == "@unit/test/dummy");
		FramesUntil(() => dummy.is_dead);
		Assert.True(dummy.is_dead);
		Assert.Equal(100u, G.self.level_stats.xp);
		Assert.Equal(2u, G.self.player.xp.level);
		FramesUntil(() => G.self.loots.Count == 0, 60);
		Assert.InRange(G.self.player.inventory.GetTotalAmount(EnumStock.GOLD), gold + 80, gold + 120);
	}

	// jobs 2 and 5: the level's script sees no enemy left: VictoryUI (the first win's 10 gems fall at the hero), End Level opens the
	// summary with the level's time, damage and XP; back in town the dungeon has its star and the gate after it unlocks for those gems
	[Fact]
	public void Victory_Summary_Star_GateForGemsFromPlay() {
		TestGame.Start();
		EnterFarmlands();
		FramesUntil(() => UI.Find<VictoryUI>() != null);
		// its Start drops the reward
		Engine.Frame();
		FramesUntil(() => UI.Find<VictoryUI>().GetChild("end_level_btn").activeSelf && G.self.loots.Count == 0, 60);
		Assert.Equal(10u, G.self.player.inventory.GetTotalAmount(EnumStock.GEM));
		Assert.True(UICamera.Tap(UI.Find<VictoryUI>().GetChild("end_level_btn")));
		Engine.Frame();
		var summary = UI.Find<VictorySummaryUI>().GetChild("container");
		Assert.NotEqual("00:00.000", summary.GetChild("time_spent").GetComponent<UILabel>().text);
		Assert.DoesNotContain("NaN", summary.GetChild("dmg_taken").GetComponent<UILabel>().text);
		Assert.Equal(G.self.level_stats.PrintDamageDealt(), summary.GetChild("dmg_dealt").GetComponent<UILabel>().text);
		Assert.True(G.self.level_stats.damage_dealt_net >= 100);
		Assert.Equal("100", summary.GetChild("xp_gained").GetComponent<UILabel>().text);
		Assert.True(UICamera.Tap(UI.Find<VictorySummaryUI>().GetChild("town_btn")));
		FramesUntil(() => G.self.IsInTown() && UI.Find<NPCIndicators>() != null);
		Assert.Equal(1, WorldNavigator.CalculateCompletion().stars_collected);
		Assert.Equal(10u, G.self.player.inventory.GetTotalAmount(EnumStock.GEM));
		Engine.Frame();
		MapUI map = TapOnMap("gate_1");
		Assert.True(UICamera.Tap(UI.Find<GateUnlockUI>().GetChild("btn_unlock")));
		Engine.Frames(30);
		Assert.True(WorldNavigator.FindGate(G.conf.ValidID("@location/fields/gate")).opened);
		Assert.Equal(0u, G.self.player.inventory.GetTotalAmount(EnumStock.GEM));
		UI.Close(map);
	}

	// the map's arrow: a new player taps the gate on the map: the map's arrow (@script/map_arrow) shows over the dungeon to play first, on
	// the HUD's top layer (it looked for the map under the name "map_window(Clone)", which the window manager does not give)
	[Fact]
	public void LockedGate_MapArrowPointsAtTheDungeon() {
		TestGame.Start();
		MapUI map = TapOnMap("gate_1");
		Assert.Null(UI.Find<GateUnlockUI>());
		Assert.NotNull(UI.top_layer.FindChild("pointer(Clone)"));
		UI.Close(map);
	}

	// with the sword taken off the hero fights with his default weapon (the player's proto had none: GetAttackType threw)
	[Fact]
	public void NoWeapon_HeroFightsWithDefaultWeapon() {
		TestGame.Start();
		Character player = G.self.player;
		player.equipment.Unequip(player.equipment.FindSlot(EnumEquipmentSlot.Weapon));
		Assert.Equal(EnumWeaponType.Melee, player.combat.weapon.GetAttackType());
		EnterFarmlands();
		Unit dummy = G.self.units.Find(u => u.proto.strid == "@unit/test/dummy");
		FramesUntil(() => dummy.combat.HP < dummy.combat.HP_MAX, 100);
		Assert.True(dummy.combat.HP < dummy.combat.HP_MAX);
	}

	// the level's chest, opened as a tap opens it, drops the chest loot table's items and its gold
	[Fact]
	public void Chest_OpenedDropsItsLoot() {
		TestGame.Start();
		EnterFarmlands();
		Chest chest = G.self.chests.Find(c => c.proto.strid == "@chest/farmlands");
		Assert.True(chest.is_interactive);
		chest.Interact();
		FramesUntil(() => chest.ai.state == EnumScriptState.DONE, 10);
		Assert.Contains(G.self.loots, l => l.item.proto_id == XpGoldLootGenerator.GOLD_ID);
		Assert.Contains(G.self.loots, l => l.item.proto is ProtoItem);
		Assert.False(chest.is_interactive);
	}

	// the second difficulty's last level: the boss's title, then his health bar; the pain screen once the hero is low,
	// the boss's one warning (a hint accent at the potion); he is too strong for a new hero: DefeatUI, read a while, then back
	// in town the fallen hero obeys again (a ground tap walks him)
	[Fact]
	public void Boss_TitleHealthBarPainScreen_ThenDefeat() {
		TestGame.Start();
		Dungeon farmlands = SecondDifficultyMidRun();
		EnterFarmlands();
		FramesUntil(() => UI.Find<BossBeginsUI>() != null, 10);
		Engine.Frame();
		Assert.Equal("Scarecrow king", UI.Find<BossBeginsUI>().GetChild("txt_boss_name").GetComponent<UILabel>().text);
		bool pain = false, hint = false;
		FramesUntil(() => (pain |= UI.Find<LowHealthUI>() != null) & (hint |= UI.Find<HintAccent>() != null) & UI.Find<DefeatUI>() != null, 3000);
		Assert.True(pain);
		Assert.True(hint);
		Assert.NotNull(UI.Find<DefeatUI>());
		Assert.Null(UI.Find<LowHealthUI>());
		Engine.Frames(60);
		Assert.True(UICamera.Tap(UI.Find<DefeatUI>().GetChild("town_btn")));
		FramesUntil(() => G.self.IsInTown() && UI.Find<MainUI>() != null);
		Assert.Equal(1, farmlands.curr_level);
		Engine.Frames(60);
		WorldInputTests.Tap(new Vector3(8f, 0f, -5f));
		Engine.Frames(90);
		Assert.InRange(G.self.player.transform.position.x, 7f, 9f);
	}

	// changing the difficulty amid a run sets the replay limit: the info's timer button (the time left on it) opens DungeonCooldownUI
	[Fact]
	public void DifficultyChangeMidRun_ReplayCooldown() {
		TestGame.Start();
		Dungeon farmlands = SecondDifficultyMidRun();
		MapUI map = TapOnMap("farmlands");
		DungeonInfoUI info = UI.Find<DungeonInfoUI>();
		Assert.Equal("Level 2 of 2", info.GetChild("window/txt_level").GetComponent<UILabel>().text);
		Assert.True(UICamera.Tap(info.GetChild("window/star1")));
		Engine.Frame();
		Assert.True(UICamera.Tap(UI.Find<ChoiceUI>().GetChild("resume_btn")));
		Engine.Frame();
		Assert.Equal(0, farmlands.difficulty);
		Assert.True(info.GetChild("window/btn_timer").activeSelf);
		Engine.Frame();
		// the replay limit's ten minutes, less the clock's second or so since it was set
		Assert.Matches("^(10:00|09:5[0-9])$", info.GetChild("window/btn_timer/txt_play_label").GetComponent<UILabel>().text);
		Assert.True(UICamera.Tap(info.GetChild("window/btn_timer")));
		Engine.Frame();
		Assert.NotNull(UI.Find<DungeonCooldownUI>());
		UI.Close(map);
	}

	// once Farmlands is won the treasure search's spot opens TreasureSearchInfoUI; its room's first arena won, the
	// hero walks (a ground tap) to the second at the camera path's far end (ArenasCounterUI: arena 2 of 2), and the room's
	// win gives the difficulty's lockbox
	[Fact]
	public void TreasureSearch_Arenas_LockboxReward() {
		TestGame.Start();
		SecondDifficultyMidRun();
		TapOnMap("treasure_1");
		Assert.True(UICamera.Tap(UI.Find<TreasureSearchInfoUI>().GetChild("window/play_btn")));
		FramesUntil(() => G.self.curr_loc != null && G.self.curr_loc.proto.strid == "@location/fields/02_treasure/room_01" && UI.Find<MainUI>() != null);
		FramesUntil(() => G.self.units.Exists(u => u.is_dead));
		Assert.Null(UI.Find<ArenasCounterUI>());
		WorldInputTests.Tap(new Vector3(8f, 0f, -2f));
		FramesUntil(() => UI.Find<ArenasCounterUI>() != null);
		Engine.Frame();
		Assert.Equal("2/2", UI.Find<ArenasCounterUI>().GetChild("container/txt_counter").GetComponent<UILabel>().text);
		Assert.Equal("arena_2", G.self.curr_loc.active_arena.id);
		FramesUntil(() => UI.Find<VictoryUI>() != null);
		Engine.Frame();
		Assert.Contains(G.self.loots, l => l.item.proto_id == G.conf.ValidID("@item/lockbox/common"));
	}
}
