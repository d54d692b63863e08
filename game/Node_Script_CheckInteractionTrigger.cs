/*
 * Succeeds only when an interaction trigger is set and its object's name equals conf.name;
 * otherwise it fails.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_CheckInteractionTrigger : ScriptNode<Script_CheckInteractionTrigger>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            return G.self.user_interaction_trigger != null && G.self.user_interaction_trigger.gameObject.name == conf.name ? BH.BHS.SUCCESS : BH.BHS.FAILURE;
        }
    }
}
