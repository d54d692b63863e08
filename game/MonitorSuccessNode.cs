/*
 * Stays RUNNING until its first child succeeds, then returns SUCCESS; a child failure stops the
 * child and monitoring goes on.
 */
using UnityEngine;


namespace game
{
	public class MonitorSuccessNode : BehaviorTreeInternalNode
	{
		
		
		public MonitorSuccessNode()
		{
		}
		
		public override void init(UnityEngine.Object agent)
		{

		}
		
		
		public override BHS execute(UnityEngine.Object agent)
		{
			BHS res = children[0].run(agent);
            if (res == BHS.SUCCESS)
                return BHS.SUCCESS;
            if (res == BHS.FAILURE)
                children[0].stop(agent);

            return BHS.RUNNING;
		}
		
	}
}
