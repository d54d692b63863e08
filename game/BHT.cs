/*
 * Static factory helpers that build behavior tree nodes: leaves with a fixed outcome, and
 * composites that take their children as a params array and add them in the given order.
 */
using UnityEngine;

namespace game
{
public static class BHT
{
	public static BehaviorTreeNode SUCCESS()
	{
		AlwaysSuccess node = new AlwaysSuccess();
		return node;
	}
	
	public static BehaviorTreeNode FAILURE()
	{
		AlwaysFailure node = new AlwaysFailure();
		return node;
	}
	
	public static BehaviorTreeNode UNTIL_FAILURE(params BehaviorTreeNode[] list)
	{
		// The monitor returns FAILURE as soon as its first child fails.
		MonitorFailureNode comp = new MonitorFailureNode (BHS.FAILURE);
		for (int i = 0; i < list.Length; i++)
			comp.addChild (list [i]);
		return comp;
	}
	
	public static BehaviorTreeNode PRIO(params BehaviorTreeNode[] list)
	{
		PriorityNode prio = new PriorityNode();
		for (int i = 0; i < list.Length; i++)
			prio.addChild(list[i]);
		return prio;			
	}
		
};
}
