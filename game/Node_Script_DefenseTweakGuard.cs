/*
 * Tweaks the combat unit's defense_tweak by conf.value on init and untweaks it by the same value
 * on deinit. Execute keeps returning RUNNING, so the bonus spans the node's whole active time.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_DefenseTweakGuard : ScriptNode< Script_DefenseTweakGuard > {
        
        public Node_Script_DefenseTweakGuard() { }

        public override void init(UnityEngine.Object agent) {
            (agent as GameObject).AsComponent< CombatUnit >().defense_tweak.Tweak(conf.value);
        }

        public override void deinit(UnityEngine.Object agent) {
            (agent as GameObject).AsComponent< CombatUnit >().defense_tweak.UnTweak(conf.value);
        }

        public override BHS execute(UnityEngine.Object agent) {
            return BHS.RUNNING;
        }
    }

}
