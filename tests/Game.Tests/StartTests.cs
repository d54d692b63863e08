using Xunit;
using game;

public class StartTests {
	[Fact]
	public void NewGame_PlayerHasProtoStats_InTownWithMainUI() {
		TestGame.Start();
		var player = G.self.player;
		Assert.NotNull(player);
		Assert.Equal("@unit/character", player.proto.strid);
		Assert.Equal(1, (int)player.xp.level);
		// A player's health is its level's base stats.
		var stats = G.conf.Get<ConfBaseStats>("@config/base_stats");
		Assert.Equal(stats.items.Find(s => s.level == 1).hp, player.combat.HP_MAX);
		Assert.Equal(player.combat.HP_MAX, player.combat.HP);
		Assert.True(G.self.IsInTown());
		Assert.NotNull(UI.Find<MainUI>());
		Assert.Contains(G.self.units, u => u == player);
	}

	[Fact]
	public void SecondRun_LoadsWhatTheFirstSaved() {
		TestGame.Start();
		G.self.player.name = "Tester";
		int items = CountOwnedItems();
		Assert.True(items > 0);
		G.self.SaveLocal();

		TestGame.Start(true);
		Assert.Equal("Tester", G.self.player.name);
		Assert.Equal(items, CountOwnedItems());
		Assert.NotNull(UI.Find<MainUI>());
	}

	static int CountOwnedItems() {
		var data = new System.Collections.Generic.List<DataItem>();
		G.self.player.OwnedItemsCopy(data, new System.Collections.Generic.List<DataInventoryInfo>());
		return data.Count;
	}
}

public class StartLocationTests {
	static void GoTo(uint loc_id) {
		G.self.TryGoToLocation(loc_id);
		for (int i = 0; i < 300 && !(G.self.curr_loc_id == loc_id && UI.Find<MainUI>() != null && G.self.units.Contains(G.self.player)); i++) {
			UnityEngine.Engine.Frame();
		}
	}

	static void ReturnToTown() {
		G.self.StartCoroutine(G.self.TryReturnToTown(true));
		for (int i = 0; i < 300 && !(G.self.IsInTown() && UI.Find<MainUI>() != null && G.self.units.Contains(G.self.player)); i++) {
			UnityEngine.Engine.Frame();
		}
	}

	[Fact]
	public void LevelLeftWithoutWinning_LosesItsLoot_WonLevel_KeepsIt() {
		TestGame.Start();
		uint level = G.conf.ValidID("@location/fields/01_farmlands/a_level_01");
		uint potion = G.conf.ValidID("@item/potion/lvl_1");

		GoTo(level);
		Assert.Equal(level, G.self.curr_loc_id);
		Assert.False(G.self.IsInTown());
		Assert.Equal(2, G.self.units.Count);
		G.self.player.inventory.AddItem(InventoryItem.Make(potion, 1));
		ReturnToTown();
		Assert.True(G.self.IsInTown());
		Assert.Equal(0u, G.self.player.inventory.GetTotalAmount(potion));

		GoTo(level);
		G.self.player.inventory.AddItem(InventoryItem.Make(potion, 1));
		G.self.level_stats.won_with_hp = G.self.player.combat.HP;
		ReturnToTown();
		Assert.Equal(1u, G.self.player.inventory.GetTotalAmount(potion));
	}
}
