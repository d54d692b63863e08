/*
 * Switches the world camera's tracking mode to TRACK_PLAYER and succeeds at once, the counterpart
 * of the path nodes that set MOVE_BY_PATH.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_ActivateTrackingPlayerByCamera : ScriptNode< Script_ActivateTrackingPlayerByCamera > {

        public Node_Script_ActivateTrackingPlayerByCamera() { }
        
        public override BHS execute(UnityEngine.Object agent) {
            G.self.wcamera.mode = EnumCameraTrackingMode.TRACK_PLAYER;
            return BHS.SUCCESS;
        }
    }

}
