/*
 * Tweens the unit's transform scale to scale_orig × conf.mult over conf.time_sec with a quadratic
 * ease-out. Defer tweens it back to scale_orig over the same time.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_ScaleTweenTemp : ScriptNode< Script_ScaleTweenTemp > {
        
        public Node_Script_ScaleTweenTemp() { }

        public override BHS execute(UnityEngine.Object agent) {
            
            Unit u = (agent as GameObject).AsComponent< Unit >();
            // Based on scale_orig rather than the current scale, so repeated runs do not compound:
            // scale_orig 2 and mult 1.5 give 3 on each axis.
            Prime31.GoKitLite.GoKitLite.instance.scaleTo(u.transform, conf.time_sec, Vector3.one * u.scale_orig * conf.mult, 0f, GoKitLiteEasing.Quadratic.EaseOut);
            return BHS.SUCCESS;
        }
        
        public override void defer(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            Prime31.GoKitLite.GoKitLite.instance.scaleTo(u.transform, conf.time_sec, Vector3.one * (u.scale_orig), 0f, GoKitLiteEasing.Quadratic.EaseOut);
        }
    }

}
