/*
 * Keeps the combat unit's attack_tweak raised by conf.value for as long as this node runs,
 * tweaking in init and untweaking the same amount in deinit. Execute only ever reports RUNNING.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_AttackTweakGuard : ScriptNode< Script_AttackTweakGuard > {
        
        public Node_Script_AttackTweakGuard() { }

        public override void init(UnityEngine.Object agent) {
            (agent as GameObject).AsComponent< CombatUnit >().attack_tweak.Tweak(conf.value);
        }

        public override void deinit(UnityEngine.Object agent) {
            (agent as GameObject).AsComponent< CombatUnit >().attack_tweak.UnTweak(conf.value);
        }

        public override BHS execute(UnityEngine.Object agent) {
            return BHS.RUNNING;
        }
    }

}
