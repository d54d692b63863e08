/*
 * Stores the instance ID of the first matched unit within the radius of a configured position.
 * When none is found, the variable is unset and the node fails.
 */
using UnityEngine;

namespace game {
    public class Node_Script_GetAliveUnitInArea : ScriptNode<Script_GetAliveUnitInArea> {
        public override BHS execute( UnityEngine.Object agent ) {
            Memory mem = agent.AsComponent<Memory>();
            Unit self = agent.AsComponent<Unit>();
            Unit target = null;
            Vector3 pos = Vector3.zero;

            // A SELF position is rejected outright, so with that setting the node fails before any
            // unit is checked.
            if ( conf.pos.type != EnumPos.SELF ) {
                PosUtils.Apply( conf.pos, self.transform, ref pos ); 
            } else {
                return BHS.FAILURE; 
            }

            HList<Unit> units = ScriptUtils.GetUnitsByMatcher(self, conf.matcher);

            for(int i = 0; i < units.Count; i++) {
                Unit u = units[i];
                // With a radius of zero or less every matched unit passes, so the first one in the
                // list is taken.
                if (conf.radius > 0 && !Combat.IsAttackDistanceOk(pos, conf.radius, 0, u.combat))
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
