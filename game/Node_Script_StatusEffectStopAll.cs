/*
 * Calls StopAll on the agent unit's status effects and then reports success.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_StatusEffectStopAll : ScriptNode<Script_StatusEffectStopAll>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            Unit u = Extensions.AsComponent<Unit>(agent);
            u.stat_effects.StopAll();
            return BH.BHS.SUCCESS;
        }
    }
}
