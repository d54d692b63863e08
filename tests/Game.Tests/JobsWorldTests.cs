using UnityEngine;
using Xunit;
using game;

/// <summary>
/// Jobs 14, 15, 23 and 24 as a player runs them from the started game, through the windows.
/// </summary>
public class JobsWorldTests {
	static void FramesUntil(System.Func<bool> done) {
		for (int i = 0; i < 300 && !done(); i++) {
			Engine.Frame();
		}
	}

	// the town guard's icon opens the map, its dungeon spot opens the dungeon's info, Play loads the level and its monster spawns,
	// the pause window's town button brings the player back; then the gate after the cleared
	// dungeon is unlocked for gems.
	[Fact]
	public void WorldMap_PlayDungeonReturnToTown_UnlockGate() {
		TestGame.Start();
		// the town's guard
		Assert.True(UICamera.Tap(UI.Find<NPCIndicators>().GetChild("guard_icon")));
		Engine.Frame();
		MapUI map = UI.Find<MapUI>();
		Assert.True(UICamera.Tap(map.GetChild("farmlands")));
		Engine.Frame();
		DungeonInfoUI info = UI.Find<DungeonInfoUI>();
		Assert.Equal("Farmlands", info.GetChild("window/txt_title").GetComponent<UILabel>().text);

		uint level = G.conf.ValidID("@location/fields/01_farmlands/a_level_01");
		Assert.True(UICamera.Tap(info.GetChild("window/btn_play")));
		FramesUntil(() => G.self.curr_loc_id == level && UI.Find<MainUI>() != null && G.self.units.Count == 2);
		Assert.Equal(level, G.self.curr_loc_id);
		Assert.Null(UI.Find<MapUI>());
		Assert.Contains(G.self.units, u => u.proto.strid == "@unit/test/dummy" && u.party == EnumParty.OPPONENT);
		// the dungeon's progress, then the level's title
		FramesUntil(() => UI.Find<StartLevelUI>() != null);
		Engine.Frame();
		Assert.Equal("Farmlands", UI.Find<StartLevelUI>().GetChild("txt_dungeon_title").GetComponent<UILabel>().text);

		Assert.True(UICamera.Tap(UI.Find<MainUI>().GetChild("pause")));
		Engine.Frame();
		PauseUI pause = UI.Find<PauseUI>();
		Assert.Equal(0f, G.time_scale);
		// what the level's victory node records
		G.self.level_stats.won_with_hp = G.self.player.combat.HP;
		Assert.True(UICamera.Tap(pause.GetChild("window/town_btn")));
		Engine.Frame();
		Assert.True(UICamera.Tap(UI.Find<ReturnToTownUI>().GetChild("return_btn")));
		FramesUntil(() => G.self.IsInTown() && UI.Find<MainUI>() != null && G.self.units.Contains(G.self.player));
		Assert.True(G.self.IsInTown());
		Assert.Null(UI.Find<PauseUI>());
		Assert.NotEqual(0f, G.time_scale);
		Assert.Equal(1, WorldNavigator.CalculateCompletion().stars_collected);

		FramesUntil(() => UI.Find<NPCIndicators>() != null);
		Engine.Frame();
		Assert.True(UICamera.Tap(UI.Find<NPCIndicators>().GetChild("guard_icon")));
		Engine.Frame();
		map = UI.Find<MapUI>();
		Economics.Reward(EnumEventContext.ANY, EnumStock.GEM, 15);
		Assert.True(UICamera.Tap(map.GetChild("gate_1")));
		Engine.Frame();
		GateUnlockUI unlock = UI.Find<GateUnlockUI>();
		Assert.Equal("10", unlock.GetChild("btn_unlock/txt_price").GetComponent<UILabel>().text);
		Assert.True(UICamera.Tap(unlock.GetChild("btn_unlock")));
		Engine.Frames(30);
		Assert.True(WorldNavigator.FindGate(G.conf.ValidID("@location/fields/gate")).opened);
		Assert.Equal(5u, G.self.player.inventory.GetTotalAmount(EnumStock.GEM));
		Assert.Null(UI.Find<GateUnlockUI>());
		UI.Close(map);
	}

	// sounds switched off in the options, the back key's quit alert: Quit saves, the next start
	// comes back with sounds off; the alert's resume closes it and keeps the game running.
	[Fact]
	public void Options_SoundsOffSurvivesQuitAndRestart() {
		TestGame.Start();
		Assert.True(Sound.sounds_enabled);
		Assert.True(UICamera.Tap(UI.Find<MainUI>().GetChild("options")));
		Engine.Frame();
		OptionsUI options = UI.Find<OptionsUI>();
		Assert.True(UICamera.Tap(options.GetChild("options/sounds_switch")));
		Assert.False(Sound.sounds_enabled);
		Assert.True(UICamera.Tap(options.GetChild("close_btn")));
		Engine.Frame();

		// the device's back key
		Input.PressKey(KeyCode.Escape);
		Engine.Frames(2);
		Assert.True(UICamera.Tap(UI.Find<QuitAlertUI>().GetChild("resume_btn")));
		Assert.Null(UI.Find<QuitAlertUI>());
		Assert.False(Application.isQuitting);
		// the device's back key
		Input.PressKey(KeyCode.Escape);
		Engine.Frames(2);
		Assert.True(UICamera.Tap(UI.Find<QuitAlertUI>().GetChild("exit_btn")));
		Assert.True(Application.isQuitting);

		TestGame.Start(true);
		Assert.False(Sound.sounds_enabled);
		Assert.True(Sound.music_enabled);
		Assert.True(UICamera.Tap(UI.Find<MainUI>().GetChild("options")));
		Engine.Frame();
		Assert.False(UI.Find<OptionsUI>().GetChild("options/sounds_switch").GetComponent<GameUISwitch>().state);
	}

	// the start unlocks today's reward and marks its offer; in the daily rewards window (opened as the offer's
	// Script_OpenUI opens it) a locked day gives nothing, the open day goes to the bag and shows
	// as claimed, and a second tap gives nothing more.
	[Fact]
	public void DailyRewardsWindow_ClaimsTodaysRewardOnce() {
		TestGame.Start();
		uint potion = G.conf.ValidID("@item/potion/lvl_1");
		var inv = G.self.player.inventory;
		uint had = inv.GetTotalAmount(potion);
		// the daily reward offer, registered at the start, is on; today's reward, fresh, was shown, so seen
		SpecialOffer offer = SpecialOffers.Find("@script/offer/daily_reward");
		Assert.True(offer.active && !offer.fresh);
		var wnd = (DailyRewardUI)UI.OpenByPrefab("daily_reward_window");
		Engine.Frame();
		GameObject grid = wnd.GetChild("grid");
		GameObject today = grid.transform.GetChild(1).gameObject;
		GameObject tomorrow = grid.transform.GetChild(2).gameObject;
		Assert.Equal("1", today.GetChild("txt_day").GetComponent<UILabel>().text);
		Assert.False(today.GetChild("lock").activeSelf);
		Assert.True(tomorrow.GetChild("lock").activeSelf);

		Assert.True(UICamera.Tap(tomorrow));
		Assert.True(UICamera.Tap(today));
		Engine.Frames(5);
		Assert.Equal(had + 2, inv.GetTotalAmount(potion));
		Assert.True(DailyRewards.Get(0).IsClaimed());
		Assert.False(DailyRewards.Get(1).IsUnlocked());
		Assert.True(grid.transform.GetChild(1).gameObject.GetChild("claimed").activeSelf);
		Assert.True(UICamera.Tap(grid.transform.GetChild(1).gameObject));
		Engine.Frames(5);
		Assert.Equal(had + 2, inv.GetTotalAmount(potion));
		UI.Close(wnd);
	}
}
