/*
 * Runs every unfinished child each tick and combines the results by policy: any FAILURE fails the
 * node at once, SUCCEED_ON_ONE succeeds on the first SUCCESS, and SUCCEED_ON_ALL succeeds once no
 * child still runs.
 */
using UnityEngine;


namespace game
{	
	public class ParallelNode : BehaviorTreeInternalNode
	{
		
		private BhvPolicy succeedPolicy;
			
		public ParallelNode(BhvPolicy policy)
		{
			succeedPolicy = policy;
		}
		
		public override void init(UnityEngine.Object agent)
		{
		}
		
		public override void defer(UnityEngine.Object agent)
		{
		}
		
		public override BHS execute(UnityEngine.Object agent)
		{
			bool ret = true;
			for(int i = 0; i < children.Count; i++) 
			{
				BehaviorTreeNode child = children[i];
				// Children whose status is neither INVALID nor RUNNING are skipped and leave ret
				// true.
				if(child.getStatus() == BHS.INVALID || child.getStatus() == BHS.RUNNING)
				{
					BHS result = child.run(agent);
					
					if(result == BHS.FAILURE)
						return BHS.FAILURE;
					
					if(result == BHS.SUCCESS && succeedPolicy == BhvPolicy.SUCCEED_ON_ONE)
						return BHS.SUCCESS;
					
					
					if(result == BHS.RUNNING)
						ret = false;
				}
				
			}
			
			if(succeedPolicy == BhvPolicy.SUCCEED_ON_ALL && ret == true)
				return BHS.SUCCESS;
				
			return BHS.RUNNING;

		}


		
		public override BehaviorTreeInternalNode addChild(BehaviorTreeNode newChild)
		{
			DEFER_Node defer_child = newChild as DEFER_Node;
			// A DEFER_Node child reports RUNNING here, so it never ends the parallel run.
			if (defer_child != null)
				defer_child.result = BHS.RUNNING;
			
			children.Add(newChild);			
			return this;
		}
	}
}
