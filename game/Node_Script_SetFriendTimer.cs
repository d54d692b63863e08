/*
 * Forwards conf.value to the main UI's friend-timer tick when that UI is found, and succeeds
 * either way, so a missing UI never fails the branch.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {
    
    public class Node_Script_SetFriendTimer : ScriptNode< Script_SetFriendTimer > {
        
        public Node_Script_SetFriendTimer() { }

        public override BHS execute(UnityEngine.Object agent) {
            MainUI ui = UI.Find< MainUI >();
            if(ui != null) {
                ui.OnFriendTimerTick(conf.value);
            }
            return BHS.SUCCESS;
        }
    }

}
