namespace game
{
	/// <summary>
	/// An item's upgrade level with its rating now and at the next level (-1 at the top).
	/// </summary>
	public struct ItemLevelInfo
	{
		public int level;
		public int level_rating;
		public int next_level_rating;
		public int max_upgrades;
	}
}
