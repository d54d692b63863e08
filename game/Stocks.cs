namespace game {
	/// <summary>
	/// Stock config ids as plain numbers, for the calls that take a uint id.
	/// </summary>
	public static class Stocks {
		public const uint COINS = (uint)EnumStock.GOLD;
		public const uint CRYSTALS = (uint)EnumStock.GEM;
		public const uint MANA = (uint)EnumStock.MANA;
	}
}
