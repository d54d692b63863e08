using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    /// <summary>
    /// Outline on the resolved target while active; defer turns outline off on the agent.
    /// </summary>
    public class Node_Script_OutlineColorSetTemp : ScriptNode< Script_OutlineColorSetTemp > {
        
        public Node_Script_OutlineColorSetTemp() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent< Unit >();
            Color color = new Color( conf.color.r, conf.color.g, conf.color.b, conf.color.a );
            u.SetOutlineColor(conf.width, color);
            return BHS.SUCCESS;
        }

        public override void defer(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            u.Outline(false);
        }
    }

}
