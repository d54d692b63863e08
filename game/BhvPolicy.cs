namespace game
{
	/// <summary>
	/// When a ParallelNode succeeds: on the first child's success, or once all children succeeded.
	/// </summary>
	public enum BhvPolicy
	{
		SUCCEED_ON_ONE,
		SUCCEED_ON_ALL,
	}
}
