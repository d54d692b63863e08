using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using game;
using server;

namespace Game.Tests
{
	/// <summary>
	/// The game server's calls at start (pendings, the ban check, the wall), strangers and
	/// the hired friend, social sign-in and the HUD's chat notice, against the stand-ins on free ports.
	/// </summary>
	public class ServicesTests : IDisposable
	{
		readonly RpcServer rpc;
		/// <summary>
		/// Read at field initialisation, before the constructor overwrites the setting, so Dispose
		/// can put it back.
		/// </summary>
		readonly int port = Settings.RPC_PORT;

		public ServicesTests()
		{
			Settings.RPC_PORT = NetTests.FreePort();
			rpc = new RpcServer(Settings.RPC_PORT);
			rpc.Start();
		}

		public void Dispose()
		{
			rpc.Dispose();
			Settings.RPC_PORT = port;
		}

		/// <summary>
		/// The weapon is owned by player_id; ValidID resolves the string id to the proto id.
		/// </summary>
		static DataItem Weapon(uint player_id, string strid)
		{
			var item = new DataItem();
			item.reset();
			item.player_id = player_id;
			item.id = 1;
			item.list = 1;
			item.loot_level = 1;
			item.proto_id = G.conf.ValidID(strid);
			return item;
		}

		[Fact]
		public void PendingHeldForThePlayer_OpensPendingsUIAtStart_AndIsAppliedWhenTaken()
		{
			TestGame.Start();
			var pending = new DataPending();
			pending.reset();
			pending.id = 7;
			pending.player_id = G.self.PLAYER_ID;
			pending.proto_id = Configs.ID("@stock/gold");
			pending.amount = 25;
			// The pending is added only after the first start, so the game must start again to ask
			// for it.
			lock (rpc) rpc.pendings.Add(pending);

			TestGame.Start(true);
			Assert.True(NetTests.RunUntil(() => UI.Find<PendingsUI>() != null));
			// Read after the window opens but before the tap, so the difference counts only this
			// pending's 25.
			var gold = G.self.player.inventory.GetTotalAmount(pending.proto_id);
			Engine.Frames(2);
			UICamera.Tap(UI.Find<PendingsUI>().GetChild("get_btn"));
			Assert.True(NetTests.RunUntil(() => UI.Find<PendingsUI>() == null));
			lock (rpc) Assert.Empty(rpc.pendings);
			Assert.Equal(gold + 25, G.self.player.inventory.GetTotalAmount(pending.proto_id));
		}

		[Fact]
		public void PlayerHeldAsBanned_SeesBannedMessageAtStart()
		{
			TestGame.Start();
			// Waits for the push token so the first start's calls are done before the ban is
			// added; only the restart can see it.
			Assert.True(NetTests.RunUntil(() => { lock (rpc) return rpc.push_tokens.Count == 1; }));
			Assert.Null(UI.Find<BannedMessageUI>());
			lock (rpc) rpc.banned.Add(G.self.PLAYER_ID);

			TestGame.Start(true);
			Assert.True(NetTests.RunUntil(() => UI.Find<BannedMessageUI>() != null));
		}

		[Fact]
		public void OnlinePlayerMetInTownAsStranger_AndAnInviteFromAnotherMakesFriends()
		{
			TestGame.Start();
			var other = new DataPlayer();
			other.reset();
			other.id = 790;
			other.name = "Stranger";
			other.level = 1;
			// Given the player's own rating.
			other.rating = G.self.player.TotalRating();
			rpc.AddPlayer(other, Weapon(790, "@item/weapon/sword/old_sword/1"));
			try
			{
				// Entering the town, the player meets him; a tap on his name shows him.
				G.self.TryGoToLocation(G.TOWN_ID);
				Assert.True(NetTests.RunUntil(() => Stranger.strangers.Exists(s => s.id == 790)));
				var stranger = Stranger.strangers.Find(s => s.id == 790);
				Assert.True(UICamera.Tap(stranger.nick_name_label));
				Engine.Frame();
				Assert.NotNull(UI.Find<FriendInfoUI>());

				// He invites the player (a post on the player's wall): the player's next sync makes them friends.
				var invite = new DataWall();
				invite.reset();
				invite.player_id = 790;
				invite.recipient_id = G.self.PLAYER_ID;
				lock (rpc) rpc.wall.Add(invite);
				// A resume (pause false) makes the game sync, and the sync takes the invite off
				// the wall.
				Engine.SendToAll("OnApplicationPause", false);
				Assert.True(NetTests.RunUntil(() => FriendsList.IsFriend(790)));
				lock (rpc) Assert.Empty(rpc.wall);
			}
			finally
			{
				// Keeps the friendship from carrying into other tests.
				FriendsList.Remove(790);
			}
		}

		[Fact]
		public void HiredFriend_SummonedInTheDungeon_FightsBesideTheHero()
		{
			TestGame.Start();
			FriendCharacter.Hire(FriendInfo.Make(791, "Hired", 1, new List<DataItem> { Weapon(791, "@item/weapon/axe/test_axe") }));
			try
			{
				uint level = G.conf.ValidID("@location/fields/01_farmlands/a_level_01");
				G.self.TryGoToLocation(level);
				// Waits for the location to load, the HUD to open and the player to be among the
				// units.
				Assert.True(NetTests.RunUntil(() => G.self.curr_loc_id == level && UI.Find<MainUI>() != null && G.self.units.Contains(G.self.player)));
				Assert.True(UICamera.Tap(UI.Find<MainUI>().GetChild("friend")));
				Assert.True(FriendCharacter.Active());
				Unit monster = G.self.units.Find(u => u.party == EnumParty.OPPONENT);
				// The friend's axe hits for 20, the hero's sword for 9 at most.
				float hit = 0;
				// Capped at 3000 frames and stopped once the monster dies; hit keeps the largest
				// single-frame HP drop, so a drop of 20 or more shows the friend's axe landed.
				for (int i = 0; i < 3000 && monster.combat.HP > 0; i++) {
					float hp = monster.combat.HP;
					Engine.Frame();
					hit = Math.Max(hit, hp - monster.combat.HP);
				}
				Assert.True(hit >= 20);
			}
			finally
			{
				FriendCharacter.Remove();
			}
		}

		[Fact]
		public void FacebookLogin_SavesTheSocialIdOnTheServer()
		{
			TestGame.Start();
			SocNetResult login = SocNetResult.ERROR;
			G.self.socnet.FbLogin(r => login = r);
			try
			{
				// Waits until the server holds a social id under this player's RPC ticket.
				Assert.True(NetTests.RunUntil(() => { lock (rpc) return rpc.soc_ids.ContainsKey(G.RPC_TICKET); }));
				lock (rpc) Assert.Equal(FB.TestUserId, rpc.soc_ids[G.RPC_TICKET]);
				Assert.Equal(FB.TestUserId, G.self.player.fb_id);
			}
			finally
			{
				G.self.socnet.FbLogout();
			}
		}

		class Host : MonoBehaviour
		{
		}

		[Fact]
		public void ChatMessageFromAnotherClient_LightsTheHudNotice()
		{
			int chat_port = Settings.CHAT_PORT;
			Settings.CHAT_PORT = NetTests.FreePort();
			using (var server = new ChatServer(Settings.CHAT_PORT))
			{
				server.Start();
				TestGame.Start();
				// The saved port goes back once the game has started; IsOnline below shows the
				// game's chat reached the test server.
				Settings.CHAT_PORT = chat_port;
				var shine = UI.Find<MainUI>().GetChild("chat/shine");
				Assert.True(NetTests.RunUntil(() => server.IsOnline(G.self.PLAYER_ID)));
				Assert.False(shine.activeSelf);

				var other = new Chat();
				other.Init(server.Uri);
				bool entered = false;
				other.OnRoomEnter += (rid, hist) => entered = true;
				// The empty Host only gives the extra client's coroutine an object to run on.
				new GameObject("chat_host").AddComponent<Host>().StartCoroutine(other.Run());
				other.Login(2, "other");
				other.EnterToGlobalRoom();
				// Waits for the room entry before speaking, so the message goes into the room the
				// game's chat is in.
				Assert.True(NetTests.RunUntil(() => entered));
				other.Say(new NetChatRoomId().InitGlobal(), "hello");
				Assert.True(NetTests.RunUntil(() => shine.activeSelf));
				other.Stop();
			}
		}
	}
}
