using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;
using game;

/// <summary>
/// G's duties as the started game does them.
/// </summary>
public class GDutiesTests {
	// Experience through the game's own XP code raises the level, and G opens the level-up notice;
	// level 3 gives more health than level 2.
	[Fact]
	public void LevelUp_OpensLevelUpUI() {
		TestGame.Start();
		G.self.player.xp.Add(100);
		Engine.Frame();
		var w = UI.Find<LevelUpUI>();
		Assert.NotNull(w);
		Assert.Equal("Level 2 reached", w.GetChild("txt_level_desc").GetComponent<UILabel>().text);
		float hp = G.self.player.combat.HP_MAX;
		G.self.player.xp.Add(250);
		Engine.Frame();
		Assert.Equal(3, (int)G.self.player.xp.level);
		Assert.True(G.self.player.combat.HP_MAX > hp);
	}

	// The starting gems InitialData puts on the gem and evolution lists are in a new player's bag.
	[Fact]
	public void NewPlayer_HasStartingGemsInTheBag() {
		TestGame.Start();
		var bag = G.self.player.inventory;
		Assert.Equal(1u, bag.GetTotalAmount(G.conf.ValidID("@item/gem/reckless_strike/reckless_strike_A")));
		Assert.Equal(1u, bag.GetTotalAmount(G.conf.ValidID("@item/gem/critical_shot/critical_shot_A")));
		Assert.Equal(1u, bag.GetTotalAmount(G.conf.ValidID("@item/gem/arrow_barrage/arrow_barrage_A")));
	}

	// The weapon taken off in the bag's item info, in town, is still off after a restart; the
	// bag then opens with no weapon, and again after closing.
	[Fact]
	public void UnequipInTown_SurvivesRestart_BagReopensWithNoWeapon() {
		TestGame.Start();
		uint sword = G.conf.ValidID("@item/weapon/sword/old_sword/1");
		Assert.True(UICamera.Tap(UI.Find<MainUI>().GetChild("btn_bag")));
		Engine.Frame();
		var bag = UI.Find<EquipmentUI>();
		Assert.True(UICamera.Tap(bag.GetChild("front/window/right_side/Weapon")));
		Engine.Frame();
		Assert.True(UICamera.Tap(UI.FindItemInfo().GetChild("btn_equip")));
		Engine.Frame();
		Assert.True(UICamera.Tap(bag.GetChild("front/window/close_btn")));
		Engine.Frame();
		Assert.True(G.self.player.equipment.GetWeaponSlot().Empty());
		Application.Quit();

		TestGame.Start(true);
		Assert.True(G.self.player.equipment.GetWeaponSlot().Empty());
		Assert.Equal(1u, G.self.player.inventory.GetTotalAmount(sword));
		for (int i = 0; i < 2; i++) {
			Assert.True(UICamera.Tap(UI.Find<MainUI>().GetChild("btn_bag")));
			Engine.Frame();
			bag = UI.Find<EquipmentUI>();
			// the rating is the last thing the bag's Start fills in
			Assert.Equal("0", bag.GetChild("front/window/txt_rating").GetComponent<UILabel>().text);
			Assert.True(UICamera.Tap(bag.GetChild("front/window/close_btn")));
			Engine.Frame();
		}
	}

	// the debug screen's button with that label (its buttons are clones of one template)
	static GameObject DebugButton(string label) {
		foreach (var l in UI.Find<DebugUI>().GetComponentsInChildren<UILabel>()) {
			if (l.text == label) { return l.transform.parent.gameObject; }
		}
		return null;
	}

	// The debug key opens the debug screen only under the debug setting; its buttons open the
	// invite, level stats and starter pack windows and spawn a stranger in town.
	[Fact]
	public void DebugKey_OpensDebugScreenUnderTheSetting_ItsButtonsWork() {
		TestGame.Start();
		Input.PressKey(KeyCode.Menu);
		Engine.Frames(2);
		Assert.Null(UI.Find<DebugUI>());
		Settings.DEBUG = true;
		try {
			Input.PressKey(KeyCode.Menu);
			Engine.Frames(2);
			Assert.NotNull(UI.Find<DebugUI>());
			Assert.True(UICamera.Tap(DebugButton("Invite dialog")));
			Assert.True(UICamera.Tap(DebugButton("Level stats")));
			Assert.True(UICamera.Tap(DebugButton("Spawn Stranger")));
			Assert.True(UICamera.Tap(DebugButton("Starter Pack")));
			Engine.Frames(2);
			Assert.NotNull(UI.Find<InviteByIdUI>());
			Assert.NotNull(UI.Find<LevelStatsUI>());
			Assert.NotNull(UI.Find<StarterPackUI>());
			Assert.Single(Stranger.strangers);
			Assert.Contains(Stranger.strangers[0], G.self.units);
		} finally {
			Settings.DEBUG = false;
			Stranger.DestroyAll();
		}
	}

	static bool RunUntil(System.Func<bool> done) {
		var sw = Stopwatch.StartNew();
		while (!done()) {
			if (sw.ElapsedMilliseconds > 20000) { return false; }
			Engine.Frame();
			Thread.Sleep(1);
		}
		return true;
	}

	// A trip shows its step on the loading screen with the size still to download; a failed
	// download is told, and the load starts again when the message is closed.
	[Fact]
	public void Travel_LoadingScreenShowsStepAndDownloadSize_RetriesAfterAnError() {
		TestGame.Start();
		uint level = G.conf.ValidID("@location/fields/01_farmlands/a_level_01");
		G.conf.Get<ProtoLocation>(level).prefab_deps.Add("effects/keystone");
		string root = Settings.DLC_HTTP_ROOT;
		// the location's bundle can't be had: nothing listens on port 1
		Settings.DLC_HTTP_ROOT = "http://127.0.0.1:1/dlc/";
		Assets.conf_dlc = new List<ConfDlcItem> { new ConfDlcItem { dlc = "effects", path = "effects.bundle", size = 2 * 1024 * 1024, version = 1 } };
		try {
			G.self.StartCoroutine(G.self.GoToLocation(level));
			Assert.True(RunUntil(() => UI.Find<ErrorMessageUI>() != null));
			Engine.Frame();
			var caption = UI.Find<LoadingUI>().GetChild("progress_bar/txt_connect").GetComponent<UILabel>();
			Assert.Equal("Loading... (0.00 / 2.00 Mb)", caption.text);
			Assert.Equal(0u, G.self.curr_loc_id);
			// the retry finds the location in Resources
			Assets.conf_dlc = null;
			Assert.True(UICamera.Tap(UI.Find<ErrorMessageUI>().GetChild("ok_btn")));
			Assert.True(RunUntil(() => G.self.curr_loc_id == level && UI.Find<LoadingUI>() == null));
			// the dungeon's progress window that follows starts
			Engine.Frames(2);
		} finally {
			Settings.DLC_HTTP_ROOT = root;
			Assets.conf_dlc = null;
		}
	}
}
