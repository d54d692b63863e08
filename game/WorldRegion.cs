namespace game
{
	/// <summary>
	/// A region of the world map the player has opened.
	/// </summary>
	public class WorldRegion
	{
		public ProtoWorldRegion proto { get; private set; }

		public void Load(DataRegion data)
		{
			proto = G.conf.Get<ProtoWorldRegion>(data.id);
		}

		public DataRegion Save()
		{
			var d = new DataRegion();
			d.player_id = G.self.PLAYER_ID;
			d.id = proto.id;
			return d;
		}
	}
}
