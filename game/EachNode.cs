/*
 * Runs children in order, moving to the next one in the same tick unless one returns RUNNING; a
 * child's FAILURE is passed over like SUCCESS, and the node succeeds after the last.
 */
using UnityEngine;


namespace game
{
	public class EachNode : BehaviorTreeInternalNode
	{
		
		private int curr_pos = -1;
		
		public EachNode()
		{
		}
		
		public override void init(UnityEngine.Object agent)
		{
			curr_pos = -1;
		}
		
		
		public override BHS execute(UnityEngine.Object agent)
		{
			if(children.Count == 0)
				return BHS.SUCCESS;
			
			
			if(curr_pos == -1)
				curr_pos = 0;
			
			while (true)
			{
				if (children[curr_pos].run(agent) == BHS.RUNNING)
					return BHS.RUNNING;
				curr_pos++;
				if (curr_pos == children.Count)
					return BHS.SUCCESS;
			}
			
		}
		
	}
}
