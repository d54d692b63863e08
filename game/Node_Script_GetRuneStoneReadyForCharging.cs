/*
 * Scans every unit except the agent for one whose AI state marks a rune stone as ready for
 * charging. The first match's instance ID is stored, or the variable is unset when there is no
 * match.
 */
using System;
using UnityEngine;

namespace game
{

    public class Node_Script_GetRuneStoneReadyForCharging : ScriptNode<Script_GetRuneStoneReadyForCharging>
    {
        public override BHS execute( UnityEngine.Object agent )
        {
            Transform self_t = agent.AsComponent<Transform>();
            Memory mem = agent.AsComponent<Memory>();

            Unit target = null;

            for( int i = 0; i < G.self.units.Count; i ++ ) {
                Unit u = G.self.units[ i ];

                // The agent itself is skipped by comparing transforms.
                if ( u.transform == self_t )
                    continue;

                // When several units are ready, list order decides which one is taken.
                if (u.ai.state == EnumScriptState.RUNESTONE_CHARGE_READY) {
                    target = u;
                    break;
                }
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
