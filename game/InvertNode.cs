using UnityEngine;


namespace game
{	
	/// <summary>
	/// Swaps SUCCESS and FAILURE of its child; RUNNING and any other status pass through.
	/// </summary>
	public class InvertNode : BehaviorTreeInternalNode
	{
		
		
		public InvertNode()
		{
		}
		
		public override void init(UnityEngine.Object agent) {}
		
        public override BHS execute(UnityEngine.Object agent)
        {
            // The child goes through run, so its status is kept; deinit stops it like any
            // internal node's children.
            BHS ret = children[0].run(agent);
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
