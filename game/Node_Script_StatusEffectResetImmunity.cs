/*
 * Clears the agent unit's immunity to the configured status effect and succeeds; inspect shows the
 * effect in parentheses.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_StatusEffectResetImmunity : ScriptNode<Script_StatusEffectResetImmunity>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            Unit u = Extensions.AsComponent<Unit>(agent);
            u.stat_effects.ResetImmunity(conf.effect);
            return BH.BHS.SUCCESS;
        }

        public override string inspect(UnityEngine.Object agent)
        {
            return "("+conf.effect+")";
        }
    }
}
