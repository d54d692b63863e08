/*
 * Deals damage or healing over time. Each frame adds the current interval's value, scaled by frame
 * time and optionally by inflictor damage, plus conf.effect_value per second, to an accumulated
 * range. Every 1 / freq_per_sec seconds, that range is applied once its minimum reaches 1 and then
 * cleared. The node never finishes by itself.
 */
using UnityEngine;
using System;
using game;

namespace game
{
    public class Node_Script_StatusEffectOverTime : ScriptNode<Script_StatusEffectOverTime>
    {
        float timer;
        float apply_ttl;
        ConfRange accum;
        ConfRange infl_dmg;
        WeakRef<GameObject> inflictor = new WeakRef<GameObject>(null);
        /// <summary>
        /// When non-zero, each application is scaled by the unit's vulnerability to this ability.
        /// </summary>
        public uint ability_id = 0;

        public override void init(UnityEngine.Object agent)
        {
            Unit u = Extensions.AsComponent<Unit>(agent);

            timer = 0;
            apply_ttl = 1.0f / conf.freq_per_sec;
            accum = default(ConfRange);

            if(conf.is_inflictor_base_dmg == 1)
            {
                StatusEffect se = u.stat_effects.Find(conf.effect);
                // With is_inflictor_base_dmg set to 1, the effect must already be on the unit,
                // because its inflictor supplies the base damage.
                GameObject infl = se.inflictor.ptr;
                inflictor.ptr = infl;
                if(infl != null)
                    infl_dmg = infl.GetComponent<CombatUnit>().GetAttackDamage();
            }
            else
                inflictor.ptr = null;
        }

        ConfIntervalValue GetCurrentValuePerInterval(float timer)
        {
            for(int i=0; i<conf.values.Count; ++i)
            {
                ConfIntervalValue iv = conf.values[i];
                // An entry with interval -1 matches at once. Otherwise the entry matches when its
                // interval is at most timer and the next entry's is above it, so the last entry
                // matches only via -1. With intervals 0, 2 and 5, timer 3 picks 2 and timer 6
                // matches none.
                if(iv.interval == -1)
                    return iv;

                if(iv.interval <= timer && (i < conf.values.Count - 1) && conf.values[i+1].interval > timer)
                    return iv;
            }

            Error.Verify(false, "Could not match interval for timer: "+timer);
            return null;
        }

        public override void deinit(UnityEngine.Object agent)
        {
            if(apply_ttl <= 0.05f)
            {
                Unit u = Extensions.AsComponent<Unit>(agent);
                Apply(u);
            }
        }

        public override BH.BHS execute(UnityEngine.Object agent)
        {
            Unit u = Extensions.AsComponent<Unit>(agent);
            
            ConfIntervalValue iv = GetCurrentValuePerInterval(timer);
            timer += Time.deltaTime;

            var iv_val = iv.value * Time.deltaTime;
            if(conf.is_inflictor_base_dmg == 1)
                accum = accum.Add(infl_dmg.Multiply(iv_val));  // damage is based on inflictor damage
            else
                accum = accum.Add(iv_val);  // hard damage value

            var val = conf.effect_value * Time.deltaTime;
            accum = accum.Add(val);

            apply_ttl -= Time.deltaTime;
            // With freq_per_sec 2 the countdown restarts at 0.5 seconds. An accumulation whose
            // minimum is below 1 is carried into the next window.
            if(apply_ttl <= 0) // we have to apply damage each freq_per_sec interval
            {
                apply_ttl = 1.0f / conf.freq_per_sec;

                if(accum.min >= 1.0f)
                {
                    // modify final damage by ability vulnerability factor
                    if(ability_id != 0)
                        accum = accum.Multiply(u.combat.GetAbilVulnerability(ability_id));

                    Apply(u);
                    accum = default(ConfRange);
                }
            }

            return BH.BHS.RUNNING;
        }

        void Apply(Unit u)
        {
            if(conf.is_healing == 1)
                u.combat.Heal((uint)accum.Random(), 0);
            else
            {
                u.GetHit(new HitInfo(conf.hit_type, accum, inflictor.ptr, conf.knock_down > 0));
            }
        }
    }
}
