/*
 * Finds the matched unit that is at least partly on screen with the lowest health percentage and
 * stores its instance ID in memory. When no unit qualifies, the variable is unset and the node
 * fails.
 */
using UnityEngine;

namespace game {
    /// <summary>
    /// Поиск юнита, нуждающегося в помощи. Если вдруг на экране нет таких, то возвращается фэйл.
    /// </summary>
    public class Node_Script_GetMostDamagedUnit : ScriptNode<Script_GetMostDamagedUnit> {
        public override BHS execute( UnityEngine.Object agent ) {

            WorldCamera wc = G.self.wcamera;

            Unit self = agent.AsComponent<Unit>();

            Unit target = null;

            HList<Unit> units = ScriptUtils.GetUnitsByMatcher(self, conf.matcher);
            for ( int i = 0; i < units.Count; i ++ ) {
                Unit u = units[ i ];

                if ( !wc.IsPartiallyInBounds( u ) ) {
                    continue;
                }

                // Starting the minimum at 100 means a unit at 100 or above is never picked, so
                // with only such units on screen the node fails. On ties the earlier unit is kept.
                float min_hp = target == null ? 100 : target.combat.HP_PERCENT;

                if ( u.combat.HP_PERCENT < min_hp ) {
                    target = u;
                }
            }

            if ( target ) {
                self.memory.Set( conf.var, target.GetInstanceID() );
                return BHS.SUCCESS;
            }

            self.memory.Unset( conf.var );
            return BHS.FAILURE;
        }
    }
} // namespace game
