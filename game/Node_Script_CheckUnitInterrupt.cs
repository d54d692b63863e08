/*
 * Succeeds each time the unit's interrupt stamp, truncated to int, differs from the last one seen
 * while the unit is interactive; otherwise it keeps running.
 */
using System;
using GeoTechUISystem;
using MiniJSON;
using GarvoTo;
using UnityEngine;

namespace game {

    public class Node_Script_CheckUnitInterrupt : ScriptNode< Script_CheckUnitInterrupt > {
        /// <summary>
        /// The value -1 marks that there is no baseline. Init copies the current stamp only then,
        /// and deinit restores -1 so that the next activation starts fresh.
        /// </summary>
        int last_interrupt = -1;

        public Node_Script_CheckUnitInterrupt() { }

        public override void init(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            if(last_interrupt == -1) {
                last_interrupt = (int)u.interrupt_stamp;
            }
        }

        public override void deinit(UnityEngine.Object agent) {
            last_interrupt = -1;
        }

        public override BHS execute(UnityEngine.Object agent) {
            Unit u = (agent as GameObject).AsComponent< Unit >();
            // While the unit is not interactive, last_interrupt stays unchanged, so an interrupt
            // in that time is reported once interactivity returns.
            if(!u.is_interactive || (int)u.interrupt_stamp == last_interrupt) {
                return BHS.RUNNING;
            }
            // Storing the new stamp means one interrupt yields a single SUCCESS.
            last_interrupt = (int)u.interrupt_stamp;
            return BHS.SUCCESS;
        }
        
        public override string inspect(UnityEngine.Object agent) {
            return "(" + last_interrupt + ")";
        }
    }

}
