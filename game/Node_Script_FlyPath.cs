/*
 * Flies the world camera along the path found at conf.id over conf.time seconds, in the direction
 * set by conf.invert, and then succeeds.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_FlyPath : ScriptNode< Script_FlyPath > {
        float time;
        float total_time;

        public Node_Script_FlyPath() { }

        public override void init(UnityEngine.Object agent) {
            // Resetting on init lets the same node run the flight again from the start.
            time = 0f;
            total_time = conf.time;
            
            GameObject go = ScriptUtils.ResolvePath(conf.id);
            CameraPath cpath = go.GetComponent< CameraPath >();
            
            G.self.wcamera.AttachCameraPath(cpath, conf.invert == 1);
            G.self.wcamera.mode = EnumCameraTrackingMode.MOVE_BY_PATH;
        }
        
        public override BHS execute(UnityEngine.Object agent) {
            
            time += Time.deltaTime;
            // Progress is elapsed time over total time: 1.5 s into a 3 s flight moves to 0.5. The
            // first tick past total_time snaps to exactly 1, so the flight ends at the path's end.
            if(time <= total_time) {
                G.self.wcamera.MoveToPercent(time / total_time);
                return BHS.RUNNING;
            }
            
            G.self.wcamera.MoveToPercent(1.0f);
            return BHS.SUCCESS;
        }
    }

}
