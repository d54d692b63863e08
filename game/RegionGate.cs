namespace game
{
	/// <summary>
	/// The gate that locks a region: open once the stars are earned or its cost is paid, and
	/// only available when the location before it is done.
	/// </summary>
	public class RegionGate
	{
		public ProtoGate proto { get; private set; }
		public bool opened;
		bool available;
		bool checked_once;

		public void Load(DataGate data)
		{
			proto = G.conf.Get<ProtoGate>(data.id);
			opened = data.opened != 0;
		}

		public DataGate Save()
		{
			var d = new DataGate();
			d.player_id = G.self.PLAYER_ID;
			d.id = proto.id;
			d.opened = (byte)(opened ? 1 : 0);
			return d;
		}

		public void CheckAvailability()
		{
			available = WorldNavigator.PreviousDungeonComplete(proto);
			checked_once = true;
		}

		public bool IsAvailable()
		{
			if (!checked_once)
				CheckAvailability();
			return available;
		}

		/// <summary>
		/// Opens the gate; paid, its cost in gems is spent first and a failed payment opens nothing.
		/// </summary>
		public bool Unlock(bool paid)
		{
			if (opened)
				return true;
			if (paid && proto.cost > 0 && !Economics.Spend(EnumEventContext.ANY, EnumStock.GEM, proto.cost))
				return false;
			opened = true;
			WorldNavigator.CalculateCompletion();
			return true;
		}
	}
}
