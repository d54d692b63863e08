/*
 * Attaches the camera path found at conf.id to the world camera, switches the camera to path
 * movement, and enters idle mode. IsInverted decides which way round the path is attached.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {
    
    public class Node_Script_ActivatePath : ScriptNode< Script_ActivatePath > {
        
        public Node_Script_ActivatePath() { }

        public override BHS execute(UnityEngine.Object agent) {
            
            GameObject go = ScriptUtils.ResolvePath(conf.id);
            CameraPath cpath = go.GetComponent< CameraPath >();
            
            Vector3 pwpos = G.self.player.transform.position;
            bool pc_inverted = IsInverted(cpath, pwpos);
            
            // Checked before attaching. Only when no path was attached yet does the camera jump to
            // the percent nearest the player, and only then is the player turned toward the path.
            bool first = G.self.wcamera.path == null;
            
            G.self.wcamera.AttachCameraPath(cpath, pc_inverted);
            G.self.wcamera.mode = EnumCameraTrackingMode.MOVE_BY_PATH;
            
            if(first) {
                float pc_cpath_percent = G.self.wcamera.GetClosestPercent(pwpos);
                G.self.wcamera.MoveToPercent(pc_cpath_percent);
                G.self.player.TurnTowardsPath();
            }

            G.self.StartIdleMode();
            
            return BHS.SUCCESS;
        }
        
        /// <summary>
        /// With an active arena, the path is inverted when its start lies closer to the arena than
        /// its end; squared distances keep the same order. Without an arena, it is inverted only
        /// when the player's closest edge percent is exactly 1.
        /// </summary>
        public bool IsInverted(CameraPath cpath, Vector3 ppos) {

            float closest = WorldCamera.GetClosestEdgePercent(cpath, ppos);
            BattleArena active_arena = G.self.curr_loc.active_arena;
            if(active_arena != null) {
                Vector3 apos = active_arena.transform.position;
                Vector3 cpath_end = cpath.GetPathPosition(1f, false);
                Vector3 cpath_start = cpath.GetPathPosition(0f, false);
                float d =  (cpath_end - apos).sqrMagnitude;
                float p = (cpath_start - apos).sqrMagnitude;
                return p < d;
            } else {
                return closest == 1f;
            }
        }
    }

}
