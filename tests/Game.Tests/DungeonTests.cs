using UnityEngine;
using Xunit;
using game;

/// <summary>
/// Issue 12, the dungeon's data: a fight that ends, loot, XP, the level's end and what follows it.
/// </summary>
public class DungeonTests {
	static void FramesUntil(System.Func<bool> done, int max = 600) {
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

	// Through the map and the dungeon's Play button into its current level.
	static void EnterFarmlands() {
		TapOnMap("farmlands");
		Assert.True(UICamera.Tap(UI.Find<DungeonInfoUI>().GetChild("window/btn_play")));
		FramesUntil(() => G.self.curr_loc != null && !G.self.IsInTown() && UI.Find<MainUI>() != null && G.self.units.Count >= 2);
	}

	// job 1: the monster's death branch drops its gold and gives the hero its XP (level 2); it fades out and stays dead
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
}
