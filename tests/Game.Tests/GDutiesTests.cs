using UnityEngine;
using Xunit;
using game;

/// <summary>
/// G's duties (issue 14) as the started game does them.
/// </summary>
public class GDutiesTests {
	// Experience through the game's own XP code raises the level, and G opens the level-up notice.
	[Fact]
	public void LevelUp_OpensLevelUpUI() {
		TestGame.Start();
		G.self.player.xp.Add(100);
		Engine.Frame();
		var w = UI.Find<LevelUpUI>();
		Assert.NotNull(w);
		Assert.Equal("Level 2 reached", w.GetChild("txt_level_desc").GetComponent<UILabel>().text);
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
}
