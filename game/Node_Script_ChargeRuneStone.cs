/*
 * Marks the unit resolved from the node's configured target as charging a rune stone by setting
 * its AI state, then succeeds.
 */
using System;
using UnityEngine;

namespace game
{

    public class Node_Script_ChargeRuneStone : ScriptNode<Script_ChargeRuneStone> {

        public override BHS execute( UnityEngine.Object agent ) {
            Unit u = TargetUtils.Resolve(conf.target, agent as GameObject).GetComponent<Unit>();

            // The node fails when the resolved object has no Unit component.
            if ( u ) {
                u.ai.state = EnumScriptState.RUNESTONE_CHARGING;
                return BHS.SUCCESS;
            }
            return BHS.FAILURE;
        }
    }

} // namespace game
