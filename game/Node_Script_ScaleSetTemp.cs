/*
 * Sets the unit's scale to conf.value in init and restores the earlier scale in defer.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_ScaleSetTemp : ScriptNode< Script_ScaleSetTemp > {
        /// <summary>
        /// The scale read in init before the new value overwrites it; defer writes it back.
        /// </summary>
        float prev;
        
        public Node_Script_ScaleSetTemp() { }
        
        public override void init(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            prev = u.scale;
            u.scale = conf.value;
        }
        
        public override void defer(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            u.scale = prev;
        }
    }

}
