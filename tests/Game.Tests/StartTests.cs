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
