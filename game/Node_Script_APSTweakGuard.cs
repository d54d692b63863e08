/*
 * Holds conf.value on the combat unit's aps_tweak while the node is active. Init adds the tweak,
 * deinit removes the same value, and execute returns RUNNING on each tick, so the guard never
 * finishes by itself.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {
    public class Node_Script_APSTweakGuard : ScriptNode< Script_APSTweakGuard > {

        public Node_Script_APSTweakGuard() { }

        public override void init(UnityEngine.Object agent) {
            (agent as GameObject).AsComponent< CombatUnit >().aps_tweak.Tweak(conf.value);
        }

        public override void deinit(UnityEngine.Object agent) {
            (agent as GameObject).AsComponent< CombatUnit >().aps_tweak.UnTweak(conf.value);
        }

        public override BHS execute(UnityEngine.Object agent) {
            return BHS.RUNNING;
        }
    }

}
