/*
 * Counts matched units around a position, skipping those outside the radius or under any denied
 * status effect. It then compares that count with the configured value using the configured
 * operator. The latest count is kept in a field so that inspect can show it in its debug text.
 */
using System;
using UnityEngine;

namespace game
{
    public class Node_Script_CompareUnitsAmount : ScriptNode<Script_CompareUnitsAmount>
    {
        /// <summary>
        /// Each execute call overwrites this value, and it stays at zero until the first call.
        /// </summary>
        private uint stored_alive_units;

        public override BHS execute(UnityEngine.Object agent)
        {
            // Falls back to the player unit when the agent has no Unit component.
            Unit self = (agent as GameObject).GetComponent<Unit>();
            if ( self == null ) {
                self = G.self.player;
            }
            Vector3 pos = self.transform.position;

            uint alive = 0;

            if (conf.pos.type != EnumPos.SELF)
                pos = PosUtils.Apply(conf.pos, self.transform);

            HList<Unit> units = ScriptUtils.GetUnitsByMatcher(self, conf.matcher);

            for (int i = 0; i < units.Count; i++) {
                Unit u = units[i];
                // A radius of zero or less turns off the distance filter.
                if (conf.radius > 0 && !Combat.IsAttackDistanceOk(pos, conf.radius, 0, u.combat))
                    continue;

                if ( conf.denied_status_effects.Count > 0 ) {
                    bool scip_unit = false;
                    for ( int ii = 0; ii < conf.denied_status_effects.Count; ii++ ) {
                        // Once any denied effect is found active, the flag stays true for the rest
                        // of the loop, so one match is enough to skip the unit.
                        scip_unit = u.stat_effects.IsActive(conf.denied_status_effects[ii]) ? true : scip_unit;
                    }
                    if ( scip_unit ) continue;
                }

                alive++;
            }

            stored_alive_units = alive;

            return ScriptUtils.Compare(alive, conf.count, conf.op) ? BHS.SUCCESS : BHS.FAILURE;
        }

        public override string inspect(UnityEngine.Object agent)
        {
            return "(Compare units: " + conf.op + " " + conf.count + "; current value : " + stored_alive_units + "; tag : " + conf.matcher.tag + "; pos : " + conf.pos.type + "; radius : " + conf.radius + ")";
        }
    }

} // namespace game
