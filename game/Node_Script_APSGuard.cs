/*
 * Passes to the AI speed tweak how far a configured action overruns one attack interval while the
 * node is active. On exit it records in aps_leftover_stamp when the unspent rest of that interval
 * ends, which the leftover wait and reset nodes read.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {
    public class Node_Script_APSGuard : ScriptNode< Script_APSGuard > {
        /// <summary>
        /// Stored so that deinit untweaks exactly the amount init applied.
        /// </summary>
        float tweak;
        
        public Node_Script_APSGuard() { }

        public override void init(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            
            float aps = conf.aps > 0 ? conf.aps : u.combat.GetAPS();
            float action_time = u.actions.GetAction(conf.action).time;
            
            // This equals action_time × aps − 1: aps 2 and a 0.75 s action give 0.75 / 0.5 − 1 =
            // 0.5. A value at or below zero leaves speed alone.
            tweak = action_time / (1f / aps) - 1f;
            if(tweak > 0f) {
                u.ai.speed.Tweak(tweak);
            }
        }
        
        public override void deinit(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            float aps = conf.aps > 0 ? conf.aps : u.combat.GetAPS();
            float action_time = u.actions.GetAction(conf.action).time;
            float action_aps = 1f / action_time;
            if(aps < action_aps) {
                // The interval minus the action time: aps 1 and a 0.4 s action leave 1 − 0.4 = 0.6
                // s still owed.
                float shift = (1f / aps) - (1f / action_aps);
                u.ai.aps_leftover_stamp = Time.time + shift;
            } else {
                u.ai.aps_leftover_stamp = 0f;
            }
            
            if(tweak > 0f) {
                u.ai.speed.UnTweak(tweak);
            }
        }

        public override BHS execute(UnityEngine.Object agent) {
            return BHS.RUNNING;
        }
    }

}
