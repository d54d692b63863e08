/*
 * Runs without end, watching the agent character against the world camera on each frame the camera
 * is ready. It tags the character as off screen when it leaves view. Outside battle mode, it
 * interrupts walking during camera scrolls or refocuses the camera after a GO_POS interaction,
 * which arrives through the OnUserInteraction event.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_PlayerCameraSentinel : ScriptNode< Script_PlayerCameraSentinel > {
        Vector3 prev_gpos;
        bool first_run = true;
        UserInteraction curr_interaction;

        public Node_Script_PlayerCameraSentinel() { }

        public override void init(UnityEngine.Object agent) {
            
            first_run = true;
            // Unsubscribing first keeps a single subscription when init runs again.
            G.self.OnUserInteraction -= OnUserInteraction;
            G.self.OnUserInteraction += OnUserInteraction;
        }

        public override BHS execute(UnityEngine.Object agent) {
            
            if(G.self == null || G.self.wcamera == null) {
                return BHS.RUNNING;
            }
            
            // Seeding prev_gpos from the current ground point makes the first frame's camera shift
            // zero.
            if(first_run) {
                first_run = false;
                prev_gpos = G.self.wcamera.PercentToGround(G.self.wcamera.curr_percent);
            }
            
            Character u = (agent as GameObject).AsComponent< Character >();
            WorldCamera wcam = G.self.wcamera;
            if(wcam.Ready()) {
                // The last frame's ground point is seen through this frame's camera: the camera's own
                // ground point stays at one screen point whatever the camera's move.
                Vector3 gpos = wcam.PercentToGround(wcam.curr_percent);
                CheckCamera(wcam, u, wcam.camera.WorldToScreenPoint(gpos), wcam.camera.WorldToScreenPoint(prev_gpos));
                prev_gpos = gpos;
            }
            
            return BHS.RUNNING;
        }
        
        void OnUserInteraction(UserInteraction e) {
            curr_interaction = e;
        }
        
        void CheckCamera(WorldCamera wcam, Character u, Vector3 scpos, Vector3 prev_scpos) {
            
            if(u.ai.state == EnumScriptState.DISABLED) {
                return;
            }
            
            // An off-screen character only gets the OFF_SCREEN tag; back in view, the tag is
            // cleared before any other check.
            if(!wcam.IsPartiallyInBounds(u)) {
                u.SetNavTag(EnumNavTag.OFF_SCREEN, true);
                return;
            }
            u.SetNavTag(EnumNavTag.OFF_SCREEN, false);
            
            if(G.self.IsInBattleMode()) {
                return;
            }
            
            Vector3 gpos = Vector3.zero;
            if(!u.GetGoPos(ref gpos)) {
                return;
            }
            
            Vector3 pos = u.transform.position;
            Vector3 goscpos = wcam.camera.WorldToScreenPoint(gpos);
            Vector3 pscpos = wcam.camera.WorldToScreenPoint(pos);
            
            // cam_shift is the screen motion of the last ground point. gop_dir runs from the
            // camera's ground point to the go position, and gop_to_ppos runs from the character to
            // the go position.
            Vector3 cam_shift = scpos - prev_scpos;
            Vector3 gop_dir = goscpos - scpos;
            Vector3 gop_to_ppos = goscpos - pscpos;
            
            if(curr_interaction.type == UserInteractionType.SCROLL_CAM) {
                // While scrolling, a walking character is interrupted when the shift has no
                // component toward its remaining way, meaning a dot product of 0 or less.
                if(cam_shift.sqrMagnitude > 0f && Vector3.Dot(cam_shift, gop_to_ppos) <= 0f && u.nav_path.IsValid()) {
                    u.Interrupt();
                }
            } else if(curr_interaction.type == UserInteractionType.GO_POS) {
                // Focuses on the character when its way to the go position points the same way as
                // the camera's and is shorter on screen.
                if(Vector3.Dot(gop_to_ppos, gop_dir) > 0f && gop_to_ppos.sqrMagnitude < gop_dir.sqrMagnitude) {
                    wcam.Focus(pos);
                }
            }
        }
    }

}
