namespace game
{
	/// <summary>
	/// The audit log of donation currency: each spending or addition with its context and the
	/// balance after it, kept in the save (DataGame.gold_log).
	/// </summary>
	public static class GoldLog
	{
		public static DataGoldLogState state = new DataGoldLogState();

		public static void Load(DataGoldLogState s)
		{
			state = s != null ? s : new DataGoldLogState();
		}

		public static DataGoldLogState Save()
		{
			return state;
		}

		public static void Spending(EnumEventContext context, uint amount, uint proto_id, uint balance)
		{
			Add(context, -(int)amount, proto_id, balance);
		}

		public static void Addition(EnumEventContext context, uint amount, uint proto_id, uint balance)
		{
			Add(context, (int)amount, proto_id, balance);
		}

		static void Add(EnumEventContext context, int amount, uint proto_id, uint balance)
		{
			var e = new DataGoldLog();
			e.player_id = G.self.PLAYER_ID;
			e.id = ++state.next_id;
			e.amount = amount;
			e.context = (uint)context;
			e.proto_id = proto_id;
			e.ctime = (uint)G.time_stamp;
			e.balance = balance;
			state.items.Add(e);
		}
	}
}
