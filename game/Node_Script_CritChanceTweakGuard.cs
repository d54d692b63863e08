/*
 * Applies conf.value to the combat unit's crit_chance between init and deinit, with the matching
 * UnTweak in deinit. Because execute always reports RUNNING, the change lasts until the tree
 * deactivates the node.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_CritChanceTweakGuard : ScriptNode< Script_CritChanceTweakGuard > {

        public Node_Script_CritChanceTweakGuard() { }

        public override void init(UnityEngine.Object agent) {
            (agent as GameObject).AsComponent< CombatUnit >().crit_chance.Tweak(conf.value);
        }

        public override void deinit(UnityEngine.Object agent) {
            (agent as GameObject).AsComponent< CombatUnit >().crit_chance.UnTweak(conf.value);
        }

        public override BHS execute(UnityEngine.Object agent) {
            return BHS.RUNNING;
        }
    }

}
