namespace game
{
	/// <summary>
	/// Posts on another player's wall through the game server (RPC_SYNC_WALL): a friend invite
	/// carries the sender's name, level and rating. The two become friends: the sender at once, the
	/// other player when the invite comes back to him in a sync's answer.
	/// </summary>
	public static class WallHelper
	{
		public static void SendInvite(CharacterSummary me, uint player_id)
		{
			var msg = new DataWall();
			msg.reset();
			msg.type = EnumWallType.NEWS;
			msg.player_id = me.id;
			msg.recipient_id = player_id;
			msg.ctime = (uint)G.time_stamp;
			msg.payload.Add(me.name);
			msg.payload.Add(me.level.ToString());
			msg.payload.Add(me.rating.ToString());

			FriendsList.Add(player_id);
			var p = new RPC_SYNC_WALL();
			p.req.ticket = G.RPC_TICKET;
			p.req.outgoing.Add(msg);
			G.self.rpc.CallAsync(p, OnSync);
		}

		public static void Sync()
		{
			var p = new RPC_SYNC_WALL();
			p.req.ticket = G.RPC_TICKET;
			G.self.rpc.CallAsync(p, OnSync);
		}

		static void OnSync(IRpc p)
		{
			var incoming = ((RPC_SYNC_WALL)p).rsp.incoming;
			if (p.isFailed() || incoming.Count == 0)
				return;
			for (int i = 0; i < incoming.Count; i++)
				FriendsList.Add(incoming[i].player_id);
			G.self.TrySaveLocal();
		}
	}
}
