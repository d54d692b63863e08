using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;
using game;
using server;

namespace Game.Tests
{
	/// <summary>
	/// Network and outside services (jobs 16 to 22) through the game's own classes, against the
	/// server stand-ins (stubs/Server) on 127.0.0.1.
	/// </summary>
	public class NetTests : IDisposable
	{
		readonly RpcServer rpc;
		readonly string files;

		readonly int port = Settings.RPC_PORT;
		readonly string dlc_root = Settings.DLC_HTTP_ROOT;
		readonly List<string> stats_servers = Settings.SYLAVEX_SERVERS;
		readonly string data_path = Engine.PersistentDataPath;

		/// <summary>
		/// The stand-in takes a free port, and the settings that name the server point at it.
		/// </summary>
		public NetTests()
		{
			files = Path.Combine(Path.GetTempPath(), "net_tests_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(files);
			Settings.RPC_PORT = FreePort();
			Settings.DLC_HTTP_ROOT = "http://127.0.0.1:" + Settings.RPC_PORT + "/dlc/";
			Settings.SYLAVEX_SERVERS = new List<string> { "http://127.0.0.1:" + Settings.RPC_PORT + "/s/" };
			rpc = new RpcServer(Settings.RPC_PORT, files);
			rpc.Start();
		}

		public void Dispose()
		{
			rpc.Dispose();
			Settings.RPC_PORT = port;
			Settings.DLC_HTTP_ROOT = dlc_root;
			Settings.SYLAVEX_SERVERS = stats_servers;
			Engine.PersistentDataPath = data_path;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Directory.Delete(files, true);
		}

		internal static int FreePort()
		{
			var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			l.Start();
			int free = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return free;
		}

		/// <summary>
		/// Runs engine frames until done() holds or 20 s pass: the stand-ins answer on other threads.
		/// </summary>
		internal static bool RunUntil(Func<bool> done, int ms = 20000)
		{
			var sw = Stopwatch.StartNew();
			while (!done())
			{
				if (sw.ElapsedMilliseconds > ms)
					return false;
				Engine.Frame();
				Thread.Sleep(1);
			}
			return true;
		}

		static DataPlayer Player(uint id, string name, uint rating)
		{
			var p = new DataPlayer();
			p.reset();
			p.id = id;
			p.name = name;
			p.level = 5;
			p.rating = rating;
			return p;
		}

		[Fact]
		public void Rpc_PendingApplied_AndServerErrorReachesCaller()
		{
			TestGame.Start();
			// The start registers the push token (Push.Init) with the server.
			Assert.True(RunUntil(() => { lock (rpc) return rpc.push_tokens.Count == 1; }));

			// A reward held on the server: the player claims it, the server applies it, it is credited.
			var pending = new DataPending();
			pending.id = 5;
			pending.proto_id = Configs.ID("@stock/gold");
			pending.amount = 10;
			rpc.pendings.Add(pending);
			var gold = G.self.player.inventory.GetTotalAmount(pending.proto_id);
			PendingsUI.Enqueue(new List<DataPending> { pending });
			Assert.True(RunUntil(() => UI.Find<PendingsUI>() != null));
			Engine.Frames(2);
			UICamera.Tap(UI.Find<PendingsUI>().GetChild("get_btn"));
			Assert.True(RunUntil(() => UI.Find<PendingsUI>() == null));
			Assert.Empty(rpc.pendings);
			Assert.Equal(gold + 10, G.self.player.inventory.GetTotalAmount(pending.proto_id));

			// The same pending again: the server answers an error code, the call fails.
			var apply = new RPC_APPLY_PENDING();
			apply.req.ticket = G.RPC_TICKET;
			apply.req.id = 5;
			G.self.StartCoroutine(G.self.rpc.Call(apply));
			Assert.True(RunUntil(apply.isDone));
			Assert.True(apply.isFailed());
		}

		[Fact]
		public void Friends_ListMappedToPlayers()
		{
			TestGame.Start();
			rpc.AddPlayer(Player(777, "Friend", 100));
			FriendsList.Add(777);
			try
			{
				List<FriendInfo> found = null;
				G.self.StartCoroutine(FriendsAPI.RequestFriends((list, errors) => found = list));
				Assert.True(RunUntil(() => found != null));
				var friend = found.Find(f => f.player_id == 777);
				Assert.NotNull(friend);
				Assert.True(friend.from_game);
				Assert.Equal("Friend", friend.name);

				// Invite by id: the invite is posted on that player's wall at the server.
				UI.Open<InviteByIdUI>();
				Engine.Frames(2);
				var invite = UI.Find<InviteByIdUI>();
				invite.GetChild("txt_name").GetComponent<UIInput>().value = "777";
				UICamera.Tap(invite.GetChild("ok_btn"));
				Assert.True(RunUntil(() => { lock (rpc) return rpc.wall.Count == 1; }));
				Assert.Equal(777u, rpc.wall[0].recipient_id);
				Assert.Equal(G.self.player.name, rpc.wall[0].payload[0]);

				// A stranger: an online player of about the player's rating.
				rpc.AddPlayer(Player(779, "Stranger", G.self.player.TotalRating()));
				var online = new List<FriendInfo>();
				G.self.StartCoroutine(FriendsAPI.RequestOnlinePlayers(5, online));
				Assert.True(RunUntil(() => online.Exists(f => f.player_id == 779)));
			}
			finally
			{
				FriendsList.Remove(777);
			}
		}

		[Fact]
		public void SocialSignIn_FriendsMappedToPlayers_VksOthersListedToInvite()
		{
			TestGame.Start();
			var social = Player(778, "Social", 100);
			social.fb_id = "fb778";
			rpc.AddPlayer(social);

			SocNetResult login = SocNetResult.ERROR;
			G.self.socnet.FbLogin(r => login = r);
			Assert.True(RunUntil(() => login == SocNetResult.SUCCESS));
			Assert.Equal(EnumSocialNetwork.FB, G.self.all_soc_nets.GetMainNetwork());

			// The social network's friends are mapped to the game's players holding their ids.
			FB.friends.Add(new[] { "fb778", "Ann" });
			try
			{
				List<FriendInfo> found = null;
				G.self.StartCoroutine(FriendsAPI.RequestFriends((list, errors) => found = list));
				Assert.True(RunUntil(() => found != null));
				var friend = found.Find(f => f.player_id == 778);
				Assert.NotNull(friend);
				Assert.Equal("fb778", friend.soc_id);
				Assert.Equal("Ann", friend.soc_name);
			}
			finally
			{
				FB.friends.Clear();
			}
			G.self.socnet.FbLogout();

			// VK's the same way; VkInviteUI lists its friends who don't play, to invite.
			social.vk_id = "vk:779";
			social.fb_id = string.Empty;
			rpc.AddPlayer(social);
			com.playGenesis.VkUnityPlugin.VkApi.friends.Add(("779", "Cid", "", true));
			com.playGenesis.VkUnityPlugin.VkApi.friends.Add(("301", "Dan", "Orlov", false));
			login = SocNetResult.ERROR;
			G.self.socnet.VkLogin(r => login = r);
			Assert.True(RunUntil(() => login == SocNetResult.SUCCESS));
			List<FriendInfo> vk = null;
			G.self.StartCoroutine(FriendsAPI.RequestFriends((list, errors) => vk = list));
			Assert.True(RunUntil(() => vk != null));
			Assert.Equal("Cid", vk.Find(f => f.player_id == 778).soc_name);
			VkInviteUI.Show();
			Engine.Frames(2);
			var names = new List<string>();
			foreach (Transform row in UI.Find<VkInviteUI>().GetChild("grid").transform)
				if (row.gameObject.activeSelf)
					names.Add(row.gameObject.GetChild("txt_name").GetComponent<UILabel>().text);
			Assert.Equal(new[] { "Dan Orlov" }, names);
		}

		class Host : MonoBehaviour
		{
		}

		[Fact]
		public void Chat_TwoClientsInOneRoom()
		{
			int chat_port = Settings.CHAT_PORT;
			Settings.CHAT_PORT = FreePort();
			using (var server = new ChatServer(Settings.CHAT_PORT))
			{
				server.Start();
				// The game's own chat logs the player in once the HUD is up.
				TestGame.Start();
				Settings.CHAT_PORT = chat_port;
				Assert.True(RunUntil(() => server.IsOnline(G.self.PLAYER_ID)));

				var host = new GameObject("chat_host").AddComponent<Host>();
				var alice = new Chat();
				var bob = new Chat();
				alice.Init(server.Uri);
				bob.Init(server.Uri);
				int entered = 0;
				var heard = new List<NetChatMsg>();
				alice.OnRoomEnter += (rid, hist) => entered++;
				bob.OnRoomEnter += (rid, hist) => entered++;
				bob.OnMessage += (rid, m) => heard.Add(m);
				host.StartCoroutine(alice.Run());
				host.StartCoroutine(bob.Run());
				alice.Login(1, "alice");
				bob.Login(2, "bob");
				alice.EnterToGlobalRoom();
				bob.EnterToGlobalRoom();
				Assert.True(RunUntil(() => entered == 2));

				alice.Say(new NetChatRoomId().InitGlobal(), "hello");
				Assert.True(RunUntil(() => heard.Count == 1));
				Assert.Equal("hello", heard[0].msg);
				Assert.Equal("alice", heard[0].nick);
				Assert.Equal(1u, heard[0].pid);

				// A private message to a player who is away waits until he checks his privates.
				var to_carol = new NetChatRoomId().InitPrivate(1, 3);
				alice.Enter(to_carol);
				Assert.True(RunUntil(() => entered == 3));
				alice.Say(to_carol, "psst");
				var carol = new Chat();
				carol.Init(server.Uri);
				List<NetChatMsg> privates = null;
				carol.OnPrivates += items => privates = items;
				carol.OnEvent += ev => { if (ev.Type() == ChatEvent.LoggedIn) carol.CheckPrivates(true); };
				host.StartCoroutine(carol.Run());
				carol.Login(3, "carol");
				Assert.True(RunUntil(() => privates != null));
				Assert.Equal("psst", privates[0].msg);

				// Who enters later gets the room's history.
				List<NetChatMsg> history = null;
				carol.OnRoomEnter += (rid, hist) => history = hist;
				carol.EnterToGlobalRoom();
				Assert.True(RunUntil(() => history != null));
				Assert.Equal("hello", history[0].msg);

				alice.Stop();
				bob.Stop();
				carol.Stop();
			}
		}

		[Fact]
		public void Billing_RefusedBuyCreditsNothing_PaidBuyIsCredited()
		{
			TestGame.Start();
			Application.platform = RuntimePlatform.Android;
			AndroidInAppPurchaseManager.paid = true;
			try
			{
				Billing.Init(G.self, G.self.rpc);
				var sku = Billing.GetConfig().groups[0].items[0].id;
				var gems = G.self.player.inventory.GetPaidGems();

				G.self.StartCoroutine(Billing.Buy(sku));
				Assert.True(RunUntil(() => UI.Find<ErrorMessageUI>() != null));
				// The store's purchase went to the server's check, was refused and consumed: nothing credited.
				Assert.Empty(AndroidInAppPurchaseManager.instance.inventory.purchases);
				Assert.Equal(gems, G.self.player.inventory.GetPaidGems());
				Assert.Null(UI.Find<BillingSuccessUI>());

				// Once the server (a test's own call) finds it paid, the item's reward is credited and shown.
				UI.Close<ErrorMessageUI>();
				rpc.iap_paid = true;
				G.self.StartCoroutine(Billing.Buy(sku));
				Assert.True(RunUntil(() => UI.Find<BillingSuccessUI>() != null));
				Assert.Equal(gems + Billing.GetSummGoldBySKU(sku), G.self.player.inventory.GetPaidGems());
			}
			finally
			{
				AndroidInAppPurchaseManager.paid = false;
			}
		}

		// The starter pack shows its billing item's contents and the store's price; Buy asks the store
		// for it (as the bank does), which answers unpaid: nothing credited.
		[Fact]
		public void StarterPack_ShowsItsPack_BuyGoesToTheStoreUnpaid()
		{
			Application.platform = RuntimePlatform.Android;
			TestGame.Start();
			string sku = null;
			AndroidInAppPurchaseManager.ActionProductPurchased += r => sku = r.purchase.SKU;
			var gems = G.self.player.inventory.GetPaidGems();
			UI.Open<StarterPackUI>();
			Engine.Frames(2);
			var wnd = UI.Find<StarterPackUI>();
			Assert.Equal("$3.00", wnd.GetChild("txt_price").GetComponent<UILabel>().text);
			var rows = new List<string>();
			foreach (Transform row in wnd.GetChild("grid").transform)
				if (row.gameObject.activeSelf)
					rows.Add(row.gameObject.GetChild("txt_name").GetComponent<UILabel>().text + " " + row.gameObject.GetChild("txt_amount").GetComponent<UILabel>().text);
			Assert.Equal(new[] { "Gems 100", "Gold 500", "Small potion 5" }, rows);

			Assert.True(UICamera.Tap(wnd.GetChild("buy_btn")));
			Assert.True(RunUntil(() => sku != null));
			Assert.Equal("starter_pack", sku);
			Assert.Equal(gems, G.self.player.inventory.GetPaidGems());
		}

		[Fact]
		public void Analytics_EventsPostedToLoopback()
		{
			TestGame.Start();
			NStats.Event("test/net_event", 1);
			Assert.True(RunUntil(() => { lock (rpc.stats) return rpc.stats.Exists(s => s.Contains("net_event")); }, 30000));
		}

		[Fact]
		public void Dlc_DownloadedFromSettingsRoot()
		{
			TestGame.Start();
			// A bundle of the engine stand-in is a zip laid out like Resources/.
			var dir = Path.Combine(files, "dlc", Platform.BundlePrefix);
			Directory.CreateDirectory(dir);
			var bundle = Path.Combine(dir, "net_test.bundle");
			using (var zip = System.IO.Compression.ZipFile.Open(bundle, System.IO.Compression.ZipArchiveMode.Create))
				using (var w = new StreamWriter(zip.CreateEntry("net_test/readme.txt").Open()))
					w.Write("dlc");
			var bytes = File.ReadAllBytes(bundle);
			var item = new ConfDlcItem();
			item.dlc = "net_test";
			item.path = "net_test.bundle";
			item.version = 1;
			item.size = (uint)bytes.Length;

			G.self.dlc_task.Start(0, new List<ConfDlcItem> { item });
			Assert.True(RunUntil(() => G.self.dlc_task.done));
			Assert.Null(G.self.dlc_task.error);
			Assert.True(Assets.IsCached(item));

			// A bundle the server does not hold ends the task with an error.
			G.self.dlc_task.Take();
			var missing = new ConfDlcItem();
			missing.dlc = "net_missing";
			missing.path = "net_missing.bundle";
			missing.version = 1;
			missing.size = 1;
			G.self.dlc_task.Start(0, new List<ConfDlcItem> { missing });
			Assert.True(RunUntil(() => G.self.dlc_task.done));
			Assert.False(string.IsNullOrEmpty(G.self.dlc_task.error));
			Assert.False(Assets.IsCached(missing));
		}

		[Fact]
		public void Save_AsyncWrittenChangedLoadedBackEqual()
		{
			Engine.Reset();
			Engine.PersistentDataPath = files;
			var saved = new DataGame();
			saved.reset();
			saved.world.player.name = "saved";
			saved.world.player.level = 7;
			bool written = false;
			StateError result = StateError.IO_ERR;
			StateHelper.SaveToFileAsync(saved, "net_test.sav", "key", e => { result = e; written = true; });
			Assert.True(RunUntil(() => written));
			Assert.Equal(StateError.OK, result);

			saved.world.player.level = 8;
			var loaded = new DataGame();
			Assert.Equal(StateError.OK, StateHelper.LoadFromFile(ref loaded, "net_test.sav", "key"));
			Assert.Equal("saved", loaded.world.player.name);
			Assert.Equal(7u, loaded.world.player.level);

			// Another key does not read it; a missing file is told apart from a bad one.
			var other = new DataGame();
			Assert.NotEqual(StateError.OK, StateHelper.LoadFromFile(ref other, "net_test.sav", "other"));
			Assert.Equal(StateError.NO_FILE, StateHelper.LoadFromFile(ref other, "none.sav", "key"));
		}
	}
}
