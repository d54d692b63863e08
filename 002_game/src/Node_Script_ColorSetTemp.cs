using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    /// <summary>
    /// Tints the resolved target while active; defer resets the agent to white.
    /// </summary>
    public class Node_Script_ColorSetTemp : ScriptNode< Script_ColorSetTemp > {
        
        public Node_Script_ColorSetTemp() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent< Unit >();
            Color color = new Color( conf.color.r, conf.color.g, conf.color.b, conf.color.a );
            u.SetColor(color);
            return BHS.SUCCESS;
        }

        public override void defer(UnityEngine.Object agent) {
            // Reset goes to the agent, not the resolved target.
            Unit u = (agent as GameObject).AsComponent< Unit >();
            Color color = Color.white;
            u.SetColor(color);
        }
    }

}
