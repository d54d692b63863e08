/*
 * Applies a status effect to the agent unit for the brain context's inflictor. Land rate and
 * reduction come from conf.power over the unit's resistance. execute keeps running while the
 * effect system answers WAIT, spending the duration, and defer stops an effect it applied when
 * auto_stop is 1.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_StatusEffectApply : ScriptNode<Script_StatusEffectApply>
    {
        StatusEffectResult result;
        float duration_time = -1;

        public override void init(UnityEngine.Object agent)
        {
            result = StatusEffectResult.NONE;

            var effect = StatusEffects.GetConf(conf.effect);
            // A MODIFIER effect must have a duration other than -1; other kinds may keep -1.
            if(effect.kind == EnumStatusEffectKind.MODIFIER && conf.duration == -1)
                Error.Verify(false, "Duration time must be specified for MODIFIER status effect:"+conf.effect);

            duration_time = conf.duration;
        }

        bool CanBeAppliedTo(Unit u)
        {
            if(conf.force_apply == 1)
                return true;

            return u.can_be_target;
        }

        public override BH.BHS execute(UnityEngine.Object agent)
        {
            Unit u = Extensions.AsComponent<Unit>(agent);
            if(!CanBeAppliedTo(u))
                return BH.BHS.FAILURE;

            GameObject inflictor = Brain.context.inflictor.ptr;
            if(inflictor == null) // should not happen
                return BH.BHS.FAILURE;

            float land_rate, reduction;
            CalcParams(u, out land_rate, out reduction);
            result = u.stat_effects.Apply(conf.effect, duration_time, inflictor, land_rate, reduction, conf.immunity_time);
            if(result == StatusEffectResult.WAIT)
            {
                // Waiting spends the duration. With a duration of -1, the first wait already drops
                // it below 0, so the node fails on that frame.
                duration_time -= Time.deltaTime;
                if(duration_time <= 0)
                    return BH.BHS.FAILURE;

                return BH.BHS.RUNNING;
            }
            else if(result == StatusEffectResult.BLOCKED)
            {
                // Blocked text is shown only on interactive units, while Immune text shows on any
                // unit unless silent is set.
                if(conf.silent == 0 && u.is_interactive)
                    u.MakeHitFText(L.T("Blocked"), EnumFTextStyle.PLAYER_RES);

                return BH.BHS.FAILURE;
            }
            else if(result == StatusEffectResult.IMMUNE)
            {
                if(conf.silent == 0)
                    u.MakeHitFText(L.T("Immune"), EnumFTextStyle.PLAYER_RES);

                return BH.BHS.FAILURE;
            }

            return result == StatusEffectResult.OK ? BH.BHS.SUCCESS : BH.BHS.FAILURE;
        }

        public void CalcParams(Unit u, out float land_rate, out float reduction)
        {
            land_rate = 1;
            reduction = 0;

            // For power above 0, the base-2 log of power over resistance is clamped to 0.75..3 and
            // mapped to 0..1. For example, power 200 against resistance 50 gives log 2 and coeff01
            // of about 0.56, so reduction is 0.44. Only ally and player units get a land rate
            // below 1; here it is about 0.72.
            if(conf.power > 0)
            {
                float p = conf.power / (float)u.combat.status_effect_resistance;
                float log = Mathf.Log(p, 2);
                float coeff = Mathf.Clamp(log, 0.75f, 3);
                float coeff01 = (coeff - 0.75f) / 2.25f;

                reduction = CalcReduction(coeff01);
                if(u.party == EnumParty.ALLY || u.party == EnumParty.PLAYER)
                    land_rate = CalcLandRate(coeff01);
            }
        }

        float CalcReduction(float coeff)
        {
            // Coeff 0 gives 0.9 after the cap, coeff 0.5 gives 0.5, and coeff 0.97 gives 0 because
            // 0.03 is under the threshold.
            float red = Mathf.Clamp01(1.0f - coeff);
            if(red <= 0.05)
                return 0;
            
            if(red <= 0.9f)
                return red;

            return 0.9f;
        }

        float CalcLandRate(float coeff)
        {
            // Coeff 0.8 or more lands fully, 0.2 up to 0.8 gives 1 - coeff/2 (0.9 down toward
            // 0.6), and below 0.2 gives 0.5.
            coeff = Mathf.Clamp01(coeff);
            if(coeff >= 0.8f)
                return 1.0f;
            
            if(coeff >= 0.2)
                return 1.0f - coeff * 0.5f;

            return 0.5f;
        }

        public override void defer(UnityEngine.Object agent)
        {
            if(result == StatusEffectResult.OK && conf.auto_stop == 1)
            {
                Unit u = Extensions.AsComponent<Unit>(agent);
                u.stat_effects.Stop(conf.effect);
            }
        }

        public override string inspect(UnityEngine.Object agent)
        {
            return "("+conf.effect+" : "+result+")";
        }
    }
}
