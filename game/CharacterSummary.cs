namespace game
{
	/// <summary>
	/// A character's figures shown to others: friends list, hire price, PvP guy.
	/// </summary>
	public struct CharacterSummary
	{
		public uint id;
		public string name;
		public uint level;
		public uint rating;
		public uint max_hp;
		public float armor;
		public float attack;
		public uint hire_cost;
	}
}
