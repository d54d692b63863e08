/*
 * Finds the first matched unit within the radius whose AI is, or is not, running the configured
 * script. Its instance ID is stored in the agent's memory, or zero when no unit fits.
 */
using UnityEngine;

namespace game
{

    public class Node_Script_GetAliveUnitByScript : ScriptNode<Script_GetAliveUnitByScript> {
        public override BHS execute(UnityEngine.Object agent)
        {
            Unit self = agent.AsComponent<Unit>();
            Unit target = null;

            HList<Unit> units = ScriptUtils.GetUnitsByMatcher(self, conf.matcher);

            for(int i = 0; i < units.Count; i++) {
                Unit u = units[i];
                if (conf.radius > 0 && !Combat.IsAttackDistanceOk(self.transform.position, conf.radius, 0, u.combat))
                    continue;

                BaseAI ai = u.GetComponent<BaseAI>();

                // A script_must_be_running value of 1 requires the script to be running, and any
                // other value requires it not to be.
                if( ai.IsRunning(conf.script_id) != (conf.script_must_be_running == 1)) {
                    continue;
                }

                target = u;
                break;
            }

            if ( target ) {
                self.memory.Set(conf.var, target.GetInstanceID());

                return BHS.SUCCESS;
            }

            // Writes zero instead of unsetting, so a later reader sees no target rather than an ID
            // left from an earlier run.
            self.memory.Set(conf.var, 0);
            return BHS.FAILURE;
        }
    }

} // namespace game
