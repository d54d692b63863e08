/*
 * Tries children in order until one does not fail, returning that SUCCESS or RUNNING, and FAILURE
 * only when all fail. currentPosition remembers a RUNNING child so the next tick resumes there
 * instead of starting over.
 */
using UnityEngine;


namespace game
{	
	public class PriorityNode : BehaviorTreeInternalNode
	{
		
		private int currentPosition = -1;
		
		public PriorityNode( )
		{
		}
		
		public override void init(UnityEngine.Object agent)
		{
			currentPosition = -1;
		}
		
		
		public override BHS execute(UnityEngine.Object agent)
		{
			BHS ret;	
			
			if(currentPosition != -1){
				
				// If the resumed child now fails, the loop below tries the following children in
				// the same tick.
				ret = children[currentPosition].run(agent);
				if(ret == BHS.RUNNING)
					return BHS.RUNNING;
				if(ret == BHS.SUCCESS){
					currentPosition = -1;
					return BHS.SUCCESS;
				}
				if(ret == BHS.FAILURE){
					currentPosition++;
					if(currentPosition == children.Count)
					{
						currentPosition = -1;
						return BHS.FAILURE;
					}
				}
			}else
				currentPosition = 0;
			
			if(children.Count == 0){
				currentPosition = -1;
				return BHS.SUCCESS;
			}
			
			BehaviorTreeNode curnode = children[currentPosition];
			
			while(( ret = curnode.run(agent) ) == BHS.FAILURE)
			{	
				currentPosition++;
				if(currentPosition == children.Count){
					currentPosition = -1;
					return BHS.FAILURE;
				}
				curnode = children[currentPosition];
			}
			
			// Here ret is SUCCESS or RUNNING; on RUNNING the position is kept, so a later tick
			// resumes at that child.
			if(ret == BHS.SUCCESS)
				currentPosition = -1;
			return ret;
			
		}
		
		public override BehaviorTreeInternalNode addChild(BehaviorTreeNode newChild)
		{
			DEFER_Node defer_child = newChild as DEFER_Node;
			// A DEFER_Node child reports FAILURE here, so selection passes over it.
			if (defer_child != null)
				defer_child.result = BHS.FAILURE;
			
			children.Add(newChild);			
			return this;
		}
	}
}
