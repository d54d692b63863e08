namespace game
{
	/// <summary>
	/// Order in which a SequentialNode runs its children: as added, or each once in a random order.
	/// </summary>
	public enum EnumSequentialPolicy
	{
		SEL_IN_ORDER,
		SEL_RAN_UNIQUE,
	}
}
