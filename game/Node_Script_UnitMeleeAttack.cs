/*
 * Deals a melee hit to the agent's current combat target. It scales the new attack's damage range,
 * adds a fixed amount, and applies the target's vulnerability to ability_id when that is set. It
 * then plays the attack sound and delivers the hit.
 */
using System;
using UnityEngine;

namespace game {
    public class Node_Script_UnitMeleeAttack : ScriptNode<Script_UnitMeleeAttack> {

        public uint ability_id;

        public override BHS execute( UnityEngine.Object agent ) {
            Unit self = agent.AsComponent<Unit>();
            AttackInfo attk = self.NewAttack();

            Unit target = self.combat.target;

            // Multiplication comes before the fixed bonus, so the bonus itself is never scaled.
            ConfRange dmg = attk.value.Multiply( conf.multiply_damage );
            dmg = dmg.Add(conf.fixed_damage);

            if ( ability_id > 0 ) {
                dmg = dmg.Multiply(target.combat.GetAbilVulnerability(ability_id));
            }

            ConfAttackSoundFX csfx = new ConfAttackSoundFX();
            // Sound settings are resolved from the node's config together with the default
            // weapon's settings, passing null when the unit has no default weapon.
            Sound.ResolveConfSfx(conf.sfx, self.equipment.default_weapon != null ? self.equipment.default_weapon.sfx: null, ref csfx);
            Sound.Play(self.gameObject, self.transform.position, csfx.attack);

            // An empty prefab_hit falls back to the equipped weapon's hit prefab.
            target.GetHit( new HitInfo(
                                EnumHit.DAMAGE, 
                                dmg,
                                self.gameObject,
                                conf.knock_down == 1,
                                conf.prefab_hit != string.Empty ? conf.prefab_hit : self.combat.weapon.proto.prefab_hit,
                                csfx)
            );

            return BHS.SUCCESS;
        }
    }

} // namespace game
