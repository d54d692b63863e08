/*
 * Makes arena conf.id the location's active arena and lifts the walkable-area restriction from the
 * arena that was active before. It also enters idle mode when conf.idle_mode is 1.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {
    
    public class Node_Script_ActivateArena : ScriptNode< Script_ActivateArena > {
        
        public Node_Script_ActivateArena() { }

        public override BHS execute(UnityEngine.Object agent) {
            // Read before ActivateArena so that it still names the outgoing arena.
            BattleArena prev_arena = G.self.curr_loc.active_arena;
            BattleArena barena = G.self.curr_loc.ActivateArena(conf.id);
            if(prev_arena != null) {
                prev_arena.UnrestrictWalkableArea();
            }
            
            if(conf.idle_mode == 1) {
                G.self.StartIdleMode();
            }
            
            return BHS.SUCCESS;
        }
    }

}
