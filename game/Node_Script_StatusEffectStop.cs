/*
 * Stops the configured status effect on the agent unit and succeeds; inspect shows the effect in
 * parentheses.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_StatusEffectStop : ScriptNode<Script_StatusEffectStop>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            Unit u = Extensions.AsComponent<Unit>(agent);
            u.stat_effects.Stop(conf.effect);
            return BH.BHS.SUCCESS;
        }

        public override string inspect(UnityEngine.Object agent)
        {
            return "("+conf.effect+")";
        }
    }
}
