/*
 * Runs children in order within one tick while each succeeds, succeeding after the last and
 * otherwise returning the first FAILURE or RUNNING. A RUNNING child is resumed next tick, while a
 * FAILURE or full success resets to the start.
 */
using UnityEngine;


namespace game
{	
	public class SequentialNode : BehaviorTreeInternalNode
	{
		
		private int currentPosition = -1;
		private EnumSequentialPolicy policy;
		
		public SequentialNode()
		{
		}
		
		public SequentialNode(EnumSequentialPolicy policy)
		{
			this.policy = policy;
		}
		
		public override void init(UnityEngine.Object agent)
		{
			currentPosition = -1;
		}
		
		public override BHS execute(UnityEngine.Object agent)
		{
			if(currentPosition == -1){
				currentPosition = 0;
				// SEL_RAN_UNIQUE: each pass runs every child once, in a new random order.
				if(policy == EnumSequentialPolicy.SEL_RAN_UNIQUE)
					for(int i = children.Count - 1; i > 0; i--) {
						// Fisher-Yates shuffle in place, done only when a pass begins, so a
						// resumed pass keeps its order.
						int j = Random.Range(0, i + 1);
						BehaviorTreeNode t = children[i]; children[i] = children[j]; children[j] = t;
					}
			}

			if(children.Count == 0)
					return BHS.SUCCESS;
			
			BehaviorTreeNode curnode = children[currentPosition];
			BHS ret = curnode.run(agent);
				
			while(ret == BHS.SUCCESS)
			{
				if(currentPosition != (children.Count - 1)){
					currentPosition++;
					curnode = children[currentPosition];
					ret = curnode.run(agent);
				}else {
					currentPosition = -1;
					return BHS.SUCCESS;
				}
			}
			
			
			if(ret == BHS.FAILURE)
				currentPosition = -1;
			
			return ret;
		}
		
	}
}
