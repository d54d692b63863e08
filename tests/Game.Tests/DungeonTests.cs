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

	// Through the map and the dungeon's Play button into its first level.
	static void EnterFarmlands() {
		Assert.True(UICamera.Tap(UI.Find<NPCIndicators>().GetChild("guard_icon")));
		Engine.Frame();
		Assert.True(UICamera.Tap(UI.Find<MapUI>().GetChild("farmlands")));
		Engine.Frame();
		Assert.True(UICamera.Tap(UI.Find<DungeonInfoUI>().GetChild("window/btn_play")));
		uint level = G.conf.ValidID("@location/fields/01_farmlands/a_level_01");
		FramesUntil(() => G.self.curr_loc_id == level && UI.Find<MainUI>() != null && G.self.units.Count >= 2);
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
}
