namespace game
{
	public enum AttackStatus
	{
		OK,
		MISS,
	}

	/// <summary>
	/// The outcome of starting one attack: a miss, or the damage range it carries.
	/// </summary>
	public struct AttackInfo
	{
		public AttackStatus status;
		public ConfRange value;
	}
}
