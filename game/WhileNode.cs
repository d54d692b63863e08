/*
 * Loops while child 0 does not fail: each tick runs it and then child 1, stopping either one when
 * it finishes; when child 0 fails, both are stopped and the node succeeds.
 */
using UnityEngine;


namespace game
{
	public class WhileNode : BehaviorTreeInternalNode
	{
		
		
		public WhileNode()
		{
		}
		
		public override void init(UnityEngine.Object agent)
		{

		}

		public override BHS execute(UnityEngine.Object agent)
		{
			BHS result = children [0].run (agent);
			if (result == BHS.FAILURE) {
				children[0].stop(agent);
				children[1].stop(agent);
				return BHS.SUCCESS;
			}
			if (result != BHS.RUNNING)
				children [0].stop(agent);
			
			result = children [1].run (agent);	
			
			if (result != BHS.RUNNING)
				children [1].stop(agent);			
			
			return BHS.RUNNING;
		}
		
	}
}
