using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_StatusEffectIsActive : ScriptNode<Script_StatusEffectIsActive>
    {
        public override BH.BHS execute(UnityEngine.Object agent)
        {
            // Assumes the target resolves to a unit; a null target is not guarded.
            GameObject target = TargetUtils.Resolve(conf.target, agent as GameObject);
            Unit u = Extensions.AsComponent<Unit>(target);
            // Succeeds while the named effect is active on the target.
            return u.stat_effects.IsActive(conf.effect) ? BH.BHS.SUCCESS : BH.BHS.FAILURE;
        }

        public override string inspect(UnityEngine.Object agent)
        {
            return "("+conf.effect+")";
        }
    }
}
