/*
 * Stores the instance ID of the first matched unit near the agent that is neither in the STEALED
 * state nor flagged unresponsive. When no such unit is found, the variable is unset and the node
 * fails.
 */
using UnityEngine;
namespace game {

    public class Node_Script_GetUnitForMotivation : ScriptNode<Script_GetUnitForMotivation> {
        public override BHS execute( UnityEngine.Object agent ) {
            Memory mem = agent.AsComponent<Memory>();
            Unit self = agent.AsComponent<Unit>();
            Unit target = null;

            HList<Unit> units = ScriptUtils.GetUnitsByMatcher(self, conf.matcher);
            for(int i = 0; i < units.Count; i++) {
                Unit u = units[i];
                if (u.ai.state == EnumScriptState.STEALED || u.flags.is_responsive.No())
                    continue;

                // A radius of zero or less accepts matched units at any distance from the agent.
                if (conf.radius > 0 && !Combat.IsAttackDistanceOk(self.transform.position, conf.radius, 0, u.combat))
                    continue;

                target = u;
                break;
            }

            if ( target ) {
                mem.Set(conf.var, target.GetInstanceID());
                return BHS.SUCCESS;
            }

            mem.Unset(conf.var);
            return BHS.FAILURE;
        }
    }

} // namespace game
