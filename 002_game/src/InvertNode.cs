using UnityEngine;


namespace game
{	
	/// <summary>
	/// Swaps SUCCESS and FAILURE of its child; RUNNING and any other status pass through.
	/// </summary>
	public class InvertNode : BehaviorTreeDecoratorNode
	{
		
		
		public InvertNode()
		{
		}
		
        public override BHS execute(UnityEngine.Object agent)
        {
            // Calls execute directly, bypassing run, so the child's own status tracking is not
            // updated here.
            BHS ret = children[0].execute(agent);
            if (ret == BHS.FAILURE)
                return BHS.SUCCESS;
            else
                if (ret == BHS.SUCCESS)
                    return BHS.FAILURE;
                else
                    return ret;
        }

	}
}
