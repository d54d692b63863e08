/*
 * Waits for the location's active arena to differ from the one seen at init. It succeeds once per
 * change and keeps running otherwise.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_ArenaChanged : ScriptNode< Script_ArenaChanged > {

        BattleArena last_arena;

        public Node_Script_ArenaChanged() { }

        public override void init(UnityEngine.Object agent) {
            last_arena = G.self.curr_loc.active_arena;
        }

        public override void deinit(UnityEngine.Object agent) {
            // Cleared here; init takes a fresh baseline on the next activation.
            last_arena = null;
        }

        public override BHS execute(UnityEngine.Object agent) {
            BattleArena curr_arena = G.self.curr_loc.active_arena;
            // With skip_additional set to 1, an additional arena is absorbed into last_arena, so
            // entering it never counts as a change. Leaving it for another arena still counts.
            if(conf.skip_additional == 1 && curr_arena != null && curr_arena.additional) {
                last_arena = curr_arena;
            }
            if(curr_arena != last_arena) {
                last_arena = curr_arena;
                return BHS.SUCCESS;
            }
            return BHS.RUNNING;
        }        
    }

}
