/*
 * Clears the unit's aps_leftover_stamp so that a later leftover wait finishes at once, because
 * Time.time is never below zero; it always succeeds.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_APSResetLeftover : ScriptNode< Script_APSResetLeftover > {
        
        public Node_Script_APSResetLeftover() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            u.ai.aps_leftover_stamp = 0f;
            return BHS.SUCCESS;
        }
    }

}
