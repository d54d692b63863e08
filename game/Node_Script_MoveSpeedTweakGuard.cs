/*
 * Applies conf.value to the combat unit's move_speed_tweak while the node is active and untweaks
 * that value again on deinit. Execute never completes and always returns RUNNING, so the node acts
 * purely as a guard.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_MoveSpeedTweakGuard : ScriptNode< Script_MoveSpeedTweakGuard > {

        public Node_Script_MoveSpeedTweakGuard() { }

        public override void init(UnityEngine.Object agent) {
            (agent as GameObject).AsComponent< CombatUnit >().move_speed_tweak.Tweak(conf.value);
        }

        public override void deinit(UnityEngine.Object agent) {
            (agent as GameObject).AsComponent< CombatUnit >().move_speed_tweak.UnTweak(conf.value);
        }

        public override BHS execute(UnityEngine.Object agent) {
            return BHS.RUNNING;
        }
    }

}
