/*
 * Runs its only child every tick, stops it whenever it finishes, and itself always returns
 * RUNNING.
 */
using UnityEngine;


namespace game
{
	public class ForeverNode : BehaviorTreeInternalNode
	{
		

		public ForeverNode()
		{
		}
		
		public override void init(UnityEngine.Object agent)
		{

		}
		
        public override BHS execute(UnityEngine.Object agent)
        {
            BHS result = children[0].run(agent);
            if (result != BHS.RUNNING)
                children[0].stop(agent);

            return BHS.RUNNING;
        }

	}
}
