/*
 * Keeps running until an interaction trigger is set, then succeeds without checking which trigger
 * it is.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_WaitInteractionTrigger : ScriptNode<Script_WaitInteractionTrigger>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            return G.self.user_interaction_trigger != null ? BH.BHS.SUCCESS : BH.BHS.RUNNING;
        }
    }
}
