/*
 * Succeeds if the unit's interrupt stamp is positive and fails when it is zero or negative. It
 * does not compare against a remembered stamp as the interrupt checker does.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_UnitWasInterrupted : ScriptNode< Script_UnitWasInterrupted > {
        
        public Node_Script_UnitWasInterrupted() { }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            return u.interrupt_stamp <= 0 ? BHS.FAILURE : BHS.SUCCESS;
        }
    }

}
