// Status of a behaviour-tree node. The override signatures name it BH.BHS, the rest BHS or BehaviorTreeStatus.
global using BHS = BH.BHS;
global using BehaviorTreeStatus = BH.BHS;

namespace BH
{
	/// <summary>
	/// NONE and INVALID are one value: a node that has not run yet (ParallelNode tests INVALID,
	/// new and stopped nodes are set to NONE).
	/// </summary>
	public enum BHS
	{
		NONE = 0,
		INVALID = 0,
		SUCCESS,
		FAILURE,
		RUNNING,
	}
}
