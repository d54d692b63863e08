/*
 * Removes the configured modifiers from the agent unit and succeeds, the reverse of the apply
 * node. No modifier-change callback is raised here.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_ModifiersUnApply : ScriptNode< Script_ModifiersUnApply > {

        public Node_Script_ModifiersUnApply() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            u.modifiers.Remove(conf.modifiers);
            return BHS.SUCCESS;
        }
    }

}
