/*
 * Keeps running its first child and stays RUNNING until that child fails, then returns the status
 * given to the constructor; a child success stops the child and monitoring goes on.
 */
using UnityEngine;


namespace game
{
	public class MonitorFailureNode : BehaviorTreeInternalNode
	{
        private BHS status_on_failure;
		
        public MonitorFailureNode(BHS _status_on_failure = BHS.FAILURE)
		{
            status_on_failure = _status_on_failure;
		}
		
		public override void init(UnityEngine.Object agent)
		{

		}
		
        public override BHS execute(UnityEngine.Object agent)
		{
            BHS res = children[0].run(agent);
            if (res == BHS.FAILURE)
                return status_on_failure;
            if (res == BHS.SUCCESS)
                children[0].stop(agent);

            return BHS.RUNNING;
		}
		
	}
}
