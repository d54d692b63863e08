namespace game
{
	/// <summary>
	/// Posts on another player's wall through the game server (RPC_SYNC_WALL): a friend invite
	/// carries the sender's name, level and rating.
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

			var p = new RPC_SYNC_WALL();
			p.req.ticket = G.RPC_TICKET;
			p.req.outgoing.Add(msg);
			G.self.rpc.CallAsync(p);
		}
	}
}
