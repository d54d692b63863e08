/*
 * Ends the current override on the resolved target's AI. The node fails only when the target
 * cannot be resolved.
 */
using System;
using UnityEngine;

namespace game
{

    public class Node_Script_OverrideFinish : ScriptNode<Script_OverrideFinish>
    {

        public override BHS execute(UnityEngine.Object agent)
        {
            GameObject self = agent as GameObject;

            GameObject actor = TargetUtils.Resolve(conf.target, self);
            if ( actor == null ) {
                return BHS.FAILURE;
            }

            // The resolved object is expected to carry an AI component.
            AI ai = actor.GetComponent<AI>();
            ai.OverrideFinish();

            return BHS.SUCCESS;
        }
    }
} // namespace Game
