/*
 * Plain data used in combat. HitInfo describes an incoming hit, DamageInfo describes its result,
 * and AbilityDamageVulnerability holds a damage tweak for one ability group.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public struct HitInfo
	{
		//it is a real hit or just some visual FX
		public EnumHit type;
		public ConfRange dmg_range;
		public GameObject inflictor;
		//when true this damage will inflict knock down or other movemnt restriction effect
		public bool force_knock_down;
		public bool force_crit_hit;
		public string prefab_hit;
		public ConfAttackSoundFX sfx;
		public bool show_status;
		public bool damage_is_muted;
		public List<ScriptBase > inject_script;
		
		public bool inject_force;
		
		/// <summary>
		/// Only type and dmg_range are required; show_status defaults to true and every other flag
		/// to false or null.
		/// </summary>
		public HitInfo(EnumHit type, ConfRange dmg_range, GameObject inflictor = null, bool force_knock_down = false, string prefab_hit = null, ConfAttackSoundFX sfx = null, bool show_status=true, bool damage_is_muted = false, List<ScriptBase> inject_script = null, bool force_crit_hit = false, bool inject_force = false)
		{
			this.type = type;
			this.dmg_range = dmg_range;
			this.inflictor = inflictor;
			this.force_knock_down = force_knock_down;
			this.prefab_hit = prefab_hit;
			this.sfx = sfx;
			this.show_status = show_status;
			this.damage_is_muted = damage_is_muted;
			this.inject_script = inject_script;
			this.force_crit_hit = force_crit_hit;
			this.inject_force = inject_force;
		}
	}

	public struct DamageInfo
	{
		public DamageStatus status;
		public bool force_knock_down;
		public float value;
		public float reduction;

		public int int_value
		{
			// Mathf.RoundToInt rounds halves to the even integer, so 2.5 becomes 2 and 3.5 becomes
			// 4.
			get { return Mathf.RoundToInt(value); }
		}
	}

	public class AbilityDamageVulnerability
	{
		public AbilityDamageVulnerability(uint ability_group_id)
		{
			ability_group = ability_group_id;
		}
		public ModVar damage_tweak = new ModVar(1.0f, 0.001f, float.PositiveInfinity);
		/// <summary>
		/// Set only by the constructor.
		/// </summary>
		public uint ability_group { get; private set; }
	}
}
