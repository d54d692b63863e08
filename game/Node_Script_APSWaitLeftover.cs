/*
 * Holds a branch until the time stored in aps_leftover_stamp passes, returning RUNNING before that
 * time and SUCCESS from then on.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_APSWaitLeftover : ScriptNode< Script_APSWaitLeftover > {
        
        public Node_Script_APSWaitLeftover() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            return Time.time < u.ai.aps_leftover_stamp ? BHS.RUNNING : BHS.SUCCESS;
        }
        
        public override string inspect(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            // Shows the seconds left, clamped at zero so that a past or cleared stamp reads 0.
            return "(" + Mathf.Max(0f, u.ai.aps_leftover_stamp - Time.time) + ")";
        }
    }

}
