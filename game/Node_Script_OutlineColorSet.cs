/*
 * Gives the resolved target unit an outline of conf.width in the configured colour, built from its
 * r, g, b and a fields, and succeeds. The outline is left in place afterwards.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_OutlineColorSet : ScriptNode< Script_OutlineColorSet > {
        
        public Node_Script_OutlineColorSet() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent< Unit >();
            Color color = new Color( conf.color.r, conf.color.g, conf.color.b, conf.color.a );
            u.SetOutlineColor(conf.width, color);
            return BHS.SUCCESS;
        }
    }

}
