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
	// starter pack once they close
	[Fact]
	public void Offers_DailyRewardsThenStarterPackOpenByThemselves() {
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
	}
}
