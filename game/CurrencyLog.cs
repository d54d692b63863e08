namespace game.proto
{
	/// <summary>
	/// Base contexts of the currency log, used where no game context applies.
	/// </summary>
	public static class base_proto
	{
		public enum CurrencyLog
		{
			STORE = 1000,
			GIFT = 1001,
		}
	}
}
