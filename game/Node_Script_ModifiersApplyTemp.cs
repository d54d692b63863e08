/*
 * Adds the configured modifiers to the unit on execute and removes them again in defer, so they
 * last only while the node's effect is live.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_ModifiersApplyTemp : ScriptNode< Script_ModifiersApplyTemp > {

        public Node_Script_ModifiersApplyTemp() { }
        
        public override BHS execute(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            u.modifiers.Add(conf.modifiers);
            return BHS.SUCCESS;
        }
        
        public override void defer(UnityEngine.Object agent) {
            
            Unit u = (agent as GameObject).AsComponent< Unit >();
            bool need_refresh = u.modifiers.Remove(conf.modifiers);
            
            // After removal, the combat's modifier-change callback fires whenever one is set, so
            // its listeners see the unit without these modifiers.
            if(u.combat.on_modifiers_changed != null) {
                u.combat.on_modifiers_changed(u.combat);
            }
        }
    }

}
