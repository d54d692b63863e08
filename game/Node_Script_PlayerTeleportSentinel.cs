/*
 * Keeps an interactive character reachable when it is outside the camera view. If its goal is also
 * out of view, it is interrupted and sent toward the view centre. If its goal is in view, it is
 * teleported along its nav path to just before the path enters the view. Each action fires at most
 * once per second.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_PlayerTeleportSentinel : ScriptNode< Script_PlayerTeleportSentinel > {
        float last_interrupt_time;
        float last_teleport_time;

        public Node_Script_PlayerTeleportSentinel() { }

        public override BHS execute(UnityEngine.Object agent) {
            Character u = (agent as GameObject).AsComponent< Character >();
            CheckTeleport(u);
            return BHS.RUNNING;
        }
        
        public void CheckTeleport(Character u) {
             
            // While the camera is missing, not ready or busy, both timers drop to zero, so no
            // cooldown carries over that period.
            if(G.self.wcamera == null || !G.self.wcamera.Ready() || G.self.wcamera.Busy()) {
                last_interrupt_time = 0;
                last_teleport_time = 0;
                return;
            }
            
            if(!u.is_interactive) {
                return;
            }
            
            Vector2 scr_size = G.self.wcamera.GetScreenRect(u.GetBoundsPrecise()).size;
            Vector3 upos = u.transform.position;
            // The controller centre is tested against the character's screen-space bounds size, so
            // a partly visible character counts as in view.
            if(G.self.wcamera.IsPartiallyInBounds(upos + u.controller.center, scr_size)) {
                return;
            }

            Vector3 press_pos = G.self.wcamera.GetCenter();
            Vector3 navpos = Vector3.zero;
            
            if(Time.time - last_interrupt_time > 1.0f) {
                if(!u.GetGoPos(ref navpos) || !G.self.wcamera.IsPartiallyInBounds(navpos + u.controller.center, scr_size)) {
                    u.Interrupt();
                    u.GoToView(press_pos);
                    last_interrupt_time = Time.time;
                    return;
                }
            }
            
            Vector3 teleport_pos;
            // A teleport needs a goal inside the view and a nav path with more than one point.
            if(Time.time - last_teleport_time > 1.0f && u.GetGoPos(ref navpos) && G.self.wcamera.IsPartiallyInBounds(navpos + u.controller.center, scr_size) && u.nav_path.IsValid() && u.nav_path.Length > 1) {
                teleport_pos = Vector3.zero;
                if(FollowPathUntilViewIntersection(u, scr_size, ref teleport_pos)) {
                    u.TeleportTo(teleport_pos);
                    last_teleport_time = Time.time;
                    return;
                }
            }
        }
        
        /// <summary>
        /// Walks the path from pathIndex in steps of 0.3 and returns the last point before a step
        /// enters the view; pathIndex advances past each waypoint reached. With the edge 1.0 away,
        /// steps at 0.3, 0.6 and 0.9 stay out, the step to 1.2 enters, and res_pos is 0.9.
        /// </summary>
        bool FollowPathUntilViewIntersection(Unit u, Vector3 scr_size, ref Vector3 res_pos) {
            Vector3 pwpos = u.transform.position;
            while(u.nav_path.pathIndex < u.nav_path.Length) {
                Vector3 npos = u.nav_path[ u.nav_path.pathIndex ];
                float offs = 0.3f;
                while((pwpos - npos).sqrMagnitude > offs * offs) {
                    Vector3 step = Vector3.MoveTowards(pwpos, npos, offs);
                    if(G.self.wcamera.IsPartiallyInBounds(step + u.controller.center, scr_size)) {
                        res_pos = pwpos;
                        return true;
                    }
                    pwpos = step;
                }
                u.nav_path.pathIndex++;
            }
            return false;
        }
    }

}
