/*
 * Tracks timed and permanent stat modifiers on one object. Add filters weapon-bound boosts through
 * CanApply, applies the rest forward and records them. Every removal path goes through RemoveAt,
 * which applies the modifier backward before dropping it. Update counts down positive lifetimes
 * and expires entries. The static Apply maps each modifier type to the stat it changes on the
 * object's combat, ability or XP components.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class Modifiers : MonoBehaviour, IReleasable, IReusable
	{
		public delegate void OnModifierExpired(ConfModifier conf);
		/// <summary>
		/// Called with the expired modifier's config once its effect has been reversed; Purge
		/// clears it.
		/// </summary>
		public OnModifierExpired onExpired;

		/// <summary>
		/// Entries currently applied to the object; only modifiers in this list are ever reversed.
		/// </summary>
		List<ActiveModifier> active = new List<ActiveModifier>();

		/// <summary>
		/// Drops entries and the handler without reversing their stats, unlike RemoveAll, so any
		/// stat changes they made stay on the components.
		/// </summary>
		public void Purge()
		{
			active.Clear();
			onExpired = null;
		}

		public void OnRelease()
		{
			Purge();
		}
		
		/// <summary>
		/// Returns true when there is no Unit or no weapon to check; otherwise the weapon's
		/// categories must contain cat.
		/// </summary>
		bool WeaponCategoryMatch(EnumEquipmentCategory cat)
		{
			Unit unit = gameObject.GetComponent<Unit>();
			if (unit == null)
				return true;
			
			ProtoWeapon weapon = unit.GetWeapon();
			if (weapon == null)
				return true;
			
			if (weapon.categories.Contains(cat))
				return true;
			
			return false;
		}
		
		/// <summary>
		/// Physical attack boosts need a sword, magic ones a staff and heal ones a bow. Every other
		/// type passes, including the phys_ variants.
		/// </summary>
		bool CanApply(ActiveModifier m)
		{
			if (m.conf.type == EnumModifier.attack_boost || m.conf.type == EnumModifier.attack_percent)
				return WeaponCategoryMatch(EnumEquipmentCategory.augmentation_weapon_sword);
			if (m.conf.type == EnumModifier.magic_attack_boost || m.conf.type == EnumModifier.magic_attack_percent)
				return WeaponCategoryMatch(EnumEquipmentCategory.augmentation_weapon_staff);
			if (m.conf.type == EnumModifier.heal_attack_boost || m.conf.type == EnumModifier.heal_attack_percent)
				return WeaponCategoryMatch(EnumEquipmentCategory.augmentation_weapon_bow);
			
			return true;
		}
		
		/// <summary>
		/// A rejected modifier is neither applied nor stored, so a later Remove or expiry never
		/// touches it.
		/// </summary>
		public void Add(ActiveModifier m)
		{
			if (!CanApply(m))
				return;
			
			Apply(gameObject, m.conf, ModVarApplyDirection.FORWARD);
			active.Add(m);
		}

		/// <summary>
		/// The lifetime comes from the config. A ttl_sec of zero or less makes the entry permanent,
		/// because Update only counts down positive values.
		/// </summary>
		public void Add(ConfModifier c, int tag = 0)
		{
			ActiveModifier m = new ActiveModifier();
			m.conf = c;
			m.tag = tag;
			m.ttl_sec = c.ttl_sec;
			Add(m);
		}

		public void Add(List<ConfModifier> mods, int tag = 0)
		{
			for (int i = 0; i < mods.Count; ++i)
			{
				Add(mods[i], tag);
			}
		}

		public void Add(HList<ConfModifier> mods, int tag = 0)
		{
			for (int i = 0; i < mods.Count; ++i)
			{
				Add(mods[i], tag);
			}
		}

		/// <summary>
		/// Keeps going after a miss, so the remaining configs are still removed; returns false if
		/// any one had no match.
		/// </summary>
		public bool Remove(List<ConfModifier> mods)
		{
			bool res = true;
			for (int i = 0; i < mods.Count; ++i)
			{
				if (!Remove(mods[i]))
					res = false;
			}
			return res;
		}

		/// <summary>
		/// Matches by type, value and configured ttl rather than by reference. It scans from the
		/// end, so the most recently added match goes first, and it removes only one entry.
		/// </summary>
		public bool Remove(ConfModifier c)
		{
			int i = active.Count;
			while (i-- > 0)
			{
				ActiveModifier m = active[i];
				if (m.conf.type == c.type && m.conf.value == c.value && m.conf.ttl_sec == c.ttl_sec)
				{
					RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Walks backward so that removing an entry does not shift the indices still to be visited.
		/// </summary>
		public void RemoveTagged(int tag)
		{
			int i = active.Count;
			while (i-- > 0)
			{
				if (active[i].tag == tag)
					RemoveAt(i);
			}
		}

		public void RemoveAll()
		{
			int i = active.Count;
			while (i-- > 0)
			{
				RemoveAt(i);
			}
		}

		/// <summary>
		/// The single removal point: it reverses the modifier before dropping the entry, keeping
		/// stats and list in step.
		/// </summary>
		void RemoveAt(int idx)
		{
			ActiveModifier m = active[idx];
			Apply(gameObject, m.conf, ModVarApplyDirection.BACKWARD);
			active.RemoveAt(idx);
		}

		/// <summary>
		/// Example: a ttl of 0.5 with 0.2 s frames goes to 0.3, then 0.1, then -0.1, so the entry
		/// expires on the third frame.
		/// </summary>
		void Update()
		{
			int i = active.Count;
			while (i-- > 0)
			{
				ActiveModifier m = active[i];
				if (m.ttl_sec > 0)
				{
					m.ttl_sec -= Time.deltaTime;
					if (m.ttl_sec <= 0)
					{
						// The stat is undone first, so the handler's refresh sees it gone.
						RemoveAt(i);
						if (onExpired != null)
							onExpired(m.conf);
						// the handler may have rebuilt the list
						if (i > active.Count)
							i = active.Count;
					}
					else
						active[i] = m;
				}
			}		
		}

		/// <summary>
		/// Passes mod.value and dir to the stat that the type maps to; RemoveAt relies on a
		/// BACKWARD call with the same config to undo a FORWARD one. The component a branch uses
		/// must be on o. armor_boost is rounded up the same way in both directions, so 2.3 is
		/// applied and removed as 3. Discount types and any unlisted type leave o unchanged.
		/// </summary>
		public static void Apply(GameObject o, ConfModifier mod, ModVarApplyDirection dir)
		{
			if (mod.type == EnumModifier.hp_boost)
				o.GetComponent<CombatUnit>().hp_bonus.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.hp_percent)
				o.GetComponent<CombatUnit>().hp_tweak.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.attack_boost || mod.type == EnumModifier.phys_attack_boost || mod.type == EnumModifier.heal_attack_boost || mod.type == EnumModifier.magic_attack_boost)
				o.GetComponent<CombatUnit>().attack_bonus.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.attack_percent || mod.type == EnumModifier.phys_attack_percent || mod.type == EnumModifier.heal_attack_percent || mod.type == EnumModifier.magic_attack_percent)
				o.GetComponent<CombatUnit>().attack_tweak.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.aps_percent)
				o.GetComponent<CombatUnit>().aps_tweak.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.armor_boost)
				o.GetComponent<CombatUnit>().defense_bonus.Apply(Mathf.Ceil(mod.value), dir);
			else
			if (mod.type == EnumModifier.armor_percent)
				o.GetComponent<CombatUnit>().defense_tweak.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.damage_absorb)
				o.GetComponent<CombatUnit>().damage_reduction_bonus.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.evasion_boost)
				o.GetComponent<CombatUnit>().evasion_bonus.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.dodge_chance)
			{
				// dodge_chance moves both the melee and the ranged dodge stat by the same value.
				o.GetComponent<CombatUnit>().dodge_melee_chance.Apply(mod.value, dir);
				o.GetComponent<CombatUnit>().dodge_ranged_chance.Apply(mod.value, dir);
			}
			else
			if (mod.type == EnumModifier.dodge_melee_chance)
				o.GetComponent<CombatUnit>().dodge_melee_chance.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.dodge_ranged_chance)
				o.GetComponent<CombatUnit>().dodge_ranged_chance.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.crit_chance)
				o.GetComponent<CombatUnit>().crit_chance.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.crit_percent)
				o.GetComponent<CombatUnit>().crit_tweak.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.crit_receive_chance)
				o.GetComponent<CombatUnit>().crit_receive_chance.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.crit_receive_percent)
				o.GetComponent<CombatUnit>().crit_receive_tweak.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.damage_received_percent)
				o.GetComponent<CombatUnit>().damage_receive_tweak.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.movement_speed_percent)
				o.GetComponent<CombatUnit>().move_speed_tweak.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.stun_duration_percent)
				o.GetComponent<CombatUnit>().stun_reduction.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.bad_effect_resistance_boost)
				o.GetComponent<CombatUnit>().effect_resistance_bonus.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.cooldown_reduction_percent)
				o.GetComponent<Abilities>().cooldown_reduction.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.miss_chance)
				o.GetComponent<CombatUnit>().miss_chance.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.xp_boost)
				o.GetComponent<XP>().bonus.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.xp_percent)
				o.GetComponent<XP>().tweak.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.gold_percent)
				o.GetComponent<CombatUnit>().gold_tweak.Apply(mod.value, dir);
			else
			if (mod.type == EnumModifier.potion_discount_percent || mod.type == EnumModifier.craft_discount_percent || mod.type == EnumModifier.upgrade_discount_percent)
				return;
		}

		public static void Apply(GameObject o, List<ConfModifier> mods, ModVarApplyDirection dir)
		{
			for (int i = 0; i < mods.Count; ++i)
			{
				Apply(o, mods[i], dir);
			}
		}
	}
}
