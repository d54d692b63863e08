/*
 * Children come in condition/action pairs: the first condition that does not fail picks the action
 * after it, which then runs each tick; if every condition fails, the node succeeds.
 */
using UnityEngine;


namespace game
{	
	public class SwitchNode : BehaviorTreeInternalNode
	{
		
		private int curr_pos = -1;
		
		public SwitchNode()
		{
		}
		
		public override void init(UnityEngine.Object agent)
		{
			curr_pos = -1;
		}
		
		
		public override BHS execute(UnityEngine.Object agent)
		{
			
			if(curr_pos == -1){ // choose variant
				
				curr_pos = 0;
				while(children[curr_pos].run(agent) == BHS.FAILURE)
				{
					curr_pos+=2;
					if(curr_pos>=children.Count)
					{
						curr_pos = -1;
						return BHS.SUCCESS;
					}
					
				}
			}
			
			return children[curr_pos + 1].run(agent);
			
		}
		
	}
}
