/*
 * Sets a rim colour and power on the resolved target on execute. In defer it resets that same
 * unit's rim to power 0 and a clear colour.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_RimColorSetTemp : ScriptNode< Script_RimColorSetTemp > {
        /// <summary>
        /// Null until execute runs, so a defer without an earlier execute does nothing.
        /// </summary>
        Unit target;
        
        public Node_Script_RimColorSetTemp() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent< Unit >();
            Color color = new Color( conf.color.r, conf.color.g, conf.color.b, conf.color.a );
            u.SetRimColor(conf.power, color);
            target = u;
            return BHS.SUCCESS;
        }

        public override void defer(UnityEngine.Object agent) {
            // Defer acts on the unit that execute coloured.
            Unit u = target;
            if (u == null)
                return;
            Color color = Color.clear;
            u.SetRimColor(0, color);
        }
    }

}
