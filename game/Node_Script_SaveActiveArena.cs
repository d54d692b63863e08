/*
 * Stores the active arena's id in the agent's Memory under conf.var and succeeds. It fails without
 * writing anything when the location has no active arena.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {
    public class Node_Script_SaveActiveArena : ScriptNode< Script_SaveActiveArena > {
        
        public Node_Script_SaveActiveArena() { }

        public override BHS execute(UnityEngine.Object agent) {
            BattleArena curr_arena = G.self.curr_loc.active_arena;
            if(curr_arena == null) {
                return BHS.FAILURE;        
            }
            agent.AsComponent< Memory >().Set(conf.var, curr_arena.id);
            return BHS.SUCCESS;
        }
    }

}
