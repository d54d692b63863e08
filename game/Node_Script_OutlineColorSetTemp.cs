/*
 * Resolves a unit from the configured target and the agent, outlines it with the configured width
 * and colour, and keeps that unit so defer later switches off the same outline.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    /// <summary>
    /// Outline on the resolved target while active; defer turns outline off on that target.
    /// </summary>
    public class Node_Script_OutlineColorSetTemp : ScriptNode< Script_OutlineColorSetTemp > {
        Unit target;
        
        public Node_Script_OutlineColorSetTemp() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent< Unit >();
            Color color = new Color( conf.color.r, conf.color.g, conf.color.b, conf.color.a );
            u.SetOutlineColor(conf.width, color);
            // Defer reads only this field, so a defer that comes before any execute finds it null
            // and changes nothing.
            target = u;
            return BHS.SUCCESS;
        }

        public override void defer(UnityEngine.Object agent) {
            Unit u = target;
            if (u != null)
                u.Outline(false);
        }
    }

}
