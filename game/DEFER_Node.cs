/*
 * Runs its children only when deferred, then stops them; execute just returns result, which
 * Parallel and Priority nodes set when they add it.
 */
using UnityEngine;


namespace game
{	
public class DEFER_Node : BehaviorTreeInternalNode
{
	
	public BHS result = BHS.SUCCESS;
	
	public DEFER_Node ()
	{
	}

	public override void init(UnityEngine.Object agent)
	{
	}
	
	public override void deinit(UnityEngine.Object agent)
	{
	}

	public override void defer(UnityEngine.Object agent)
	{
		for(int i = 0 ; i < children.Count ; i++)
			children[i].run (agent);
		stopChildren(agent);
	}
	
	public override BHS execute(UnityEngine.Object agent)
	{
		return result;
	}
}
}
