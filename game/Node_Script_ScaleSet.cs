/*
 * Sets the agent unit's scale to conf.value and succeeds; nothing restores the earlier scale
 * afterwards.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_ScaleSet : ScriptNode< Script_ScaleSet > {
        
        public Node_Script_ScaleSet() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            u.scale = conf.value;
            return BHS.SUCCESS;
        }
    }

}
