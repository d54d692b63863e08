using System.Collections;
using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// The game server's part of a start and of a resume: the ban check (BannedMessageUI), the
	/// pendings (PendingsUI) and the wall (friend invites); the strangers met in the town; the
	/// social ids saved on a sign-in.
	/// </summary>
	public static class ServerSync
	{
		public const int MAX_STRANGERS = 3;

		public static IEnumerator Run()
		{
			if (!Settings.USE_SERVER)
				yield break;

			var ban = new RPC_IS_MY_WORLD_BANNED();
			ban.req.ticket = G.RPC_TICKET;
			yield return G.self.StartCoroutine(G.self.rpc.Call(ban));
			if (ban.rsp.banned != 0) {
				BannedMessageUI.Show();
				yield break;
			}

			var pendings = new RPC_GET_PENDINGS();
			pendings.req.ticket = G.RPC_TICKET;
			yield return G.self.StartCoroutine(G.self.rpc.Call(pendings));
			if (pendings.rsp.items.Count > 0)
				PendingsUI.Enqueue(pendings.rsp.items);

			WallHelper.Sync();
		}

		/// <summary>
		/// Online players of about the player's rating stand in the town as strangers; a tap on one's
		/// name shows him (FriendInfoUI: his gear, hire and chat).
		/// </summary>
		public static IEnumerator MeetStrangers()
		{
			var online = new List<FriendInfo>();
			yield return G.self.StartCoroutine(FriendsAPI.RequestOnlinePlayers(MAX_STRANGERS, online));
			for (int i = 0; i < online.Count; i++) {
				if (online[i].player_id == G.self.PLAYER_ID || !Stranger.Spawn(online[i], Stranger.SPAWN_AT_GATES))
					continue;
				var ch = Stranger.strangers[Stranger.strangers.Count - 1];
				UIEventListener.Get(ch.nick_name_label).onClick = go => {
					var info = Stranger.GetInfo(ch.id);
					if (info != null)
						FriendInfoUI.Show(info);
				};
			}
		}

		public static void Init(SocNet socnet)
		{
			socnet.ON_LOGIN += OnFbLogin;
			socnet.vk_on_login += OnVkLogin;
		}

		static void OnFbLogin(SocNetResult res)
		{
			if (res != SocNetResult.SUCCESS)
				return;
			G.self.socnet.GetMe((err, me, code) => {
				if (err == SocNetResult.OK && me != null && me.Count > 0)
					G.self.StartCoroutine(SaveSocId(me[0].id, EnumSocialNetwork.FB));
			});
		}

		static void OnVkLogin(SocNetResult res)
		{
			if (res == SocNetResult.SUCCESS && G.self.socnet.vk_id != null)
				G.self.StartCoroutine(SaveSocId(G.self.socnet.vk_id, EnumSocialNetwork.VK));
		}

		/// <summary>
		/// The player keeps the id (fb_id or vk_id, saved with the game) and the server gets it,
		/// so the friends who play find him.
		/// </summary>
		static IEnumerator SaveSocId(string soc_id, EnumSocialNetwork net)
		{
			if (net == EnumSocialNetwork.VK)
				G.self.player.vk_id = soc_id;
			else
				G.self.player.fb_id = soc_id;
			G.self.TrySaveLocal();

			var p = new RPC_SAVE_SOC_ID();
			p.req.ticket = G.RPC_TICKET;
			p.req.soc_id = soc_id;
			p.req.id_kind = (uint)net;
			yield return G.self.StartCoroutine(G.self.rpc.Call(p));
		}
	}
}
