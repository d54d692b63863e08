/*
 * Activates the additional arena conf.id in the current location and then switches the game into
 * battle mode.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {
    
    public class Node_Script_ActivateAdditionalArena : ScriptNode< Script_ActivateAdditionalArena > {
        
        public Node_Script_ActivateAdditionalArena() { }

        public override BHS execute(UnityEngine.Object agent) {
            Location curr_loc = G.self.curr_loc;
            BattleArena active_arena = curr_loc.active_arena;
            // Anchors it on the previous arena's transform when one is recorded, otherwise on the
            // active arena's transform.
            curr_loc.ActivateAdditionalArena(conf.id, curr_loc.previous_arena == null ? active_arena.transform : curr_loc.previous_arena.transform);
            
            G.self.StartBattleMode();
            return BHS.SUCCESS;
        }
    }

}
