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
}
