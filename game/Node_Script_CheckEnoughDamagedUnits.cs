/*
 * Counts matched units that are at least partly on screen and below the configured health
 * percentage, and succeeds when that count reaches the configured amount.
 */
using UnityEngine;

namespace game {

    public class Node_Script_CheckEnoughDamagedUnits : ScriptNode<Script_CheckEnoughDamagedUnits> {
        public override BHS execute( UnityEngine.Object agent ) {

            WorldCamera wc = G.self.wcamera;

            Unit self = agent.AsComponent<Unit>();

            int damaged = 0;

            HList<Unit> units = ScriptUtils.GetUnitsByMatcher(self, conf.matcher);
            for ( int i = 0; i < units.Count; i ++ ) {
                Unit u = units[ i ];

                // A unit exactly at the threshold percentage is not counted as damaged.
                if ( !wc.IsPartiallyInBounds( u ) || u.combat.HP_PERCENT >= conf.hp_percent ) {
                    continue;
                }

                damaged ++;
            }

            return damaged >= conf.amount ? BHS.SUCCESS : BHS.FAILURE;
        }
    }
} // namespace game
