/*
 * Sets the resolved target unit's rim to conf.power in the configured colour and succeeds, leaving
 * it set. The temp variant clears it again in defer.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_RimColorSet : ScriptNode< Script_RimColorSet > {
        
        public Node_Script_RimColorSet() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = TargetUtils.Resolve(conf.target, agent as GameObject).AsComponent< Unit >();
            Color color = new Color( conf.color.r, conf.color.g, conf.color.b, conf.color.a );
            u.SetRimColor(conf.power, color);
            return BHS.SUCCESS;
        }
    }

}
