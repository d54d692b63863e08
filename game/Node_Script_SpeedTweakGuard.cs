/*
 * Tweaks the AI component's speed by conf.value while the node is active and untweaks the same
 * value on deinit. Execute always returns RUNNING, so the effect lasts until the tree leaves the
 * node.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_SpeedTweakGuard : ScriptNode< Script_SpeedTweakGuard > {

        public Node_Script_SpeedTweakGuard() { }

        public override void init(UnityEngine.Object agent) {
            AI u = (agent as GameObject).AsComponent< AI >();
            u.speed.Tweak(conf.value);
        }

        public override void deinit(UnityEngine.Object agent) {
            AI u = (agent as GameObject).AsComponent< AI >();
            u.speed.UnTweak(conf.value);
        }

        public override BHS execute(UnityEngine.Object agent) {
            return BHS.RUNNING;
        }
    }

}
