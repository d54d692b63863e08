/*
 * Adds the configured modifiers to the agent unit and succeeds. Unlike the temp variant, nothing
 * removes them when the node ends.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_ModifiersApply : ScriptNode< Script_ModifiersApply > {
        
        public Node_Script_ModifiersApply() { }
      
        public override BHS execute(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            u.modifiers.Add(conf.modifiers);
            return BHS.SUCCESS;
        }
    }

}
