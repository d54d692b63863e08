namespace game
{
	/// <summary>
	/// VarName.type: which MemoryScope a variable lives in (MemoryScope.GetScope). LOCAL is 0, the type of a name-only VarName.
	/// </summary>
	public enum MemoryScopeType : byte
	{
		LOCAL,
		GLOBAL,
		GLOBAL_PERSISTENT,
		ACTIVE,
		INFLICTOR,
	}
}
