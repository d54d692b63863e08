using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    /// <summary>
    /// Tints the resolved target while active; defer resets that target to white.
    /// </summary>
    public class Node_Script_ColorSetTemp : ScriptNode< Script_ColorSetTemp > {
        Unit target;
        
        public Node_Script_ColorSetTemp() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent< Unit >();
            Color color = new Color( conf.color.r, conf.color.g, conf.color.b, conf.color.a );
            u.SetColor(color);
            target = u;
            return BHS.SUCCESS;
        }

        public override void defer(UnityEngine.Object agent) {
            // Reset goes to the unit that execute tinted.
            Unit u = target;
            if (u == null)
                return;
            Color color = Color.white;
            u.SetColor(color);
        }
    }

}
