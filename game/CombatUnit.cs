/*
 * Holds one unit's combat state (party, reach, armour, HP through a private HPStorage, and a set
 * of ModVar stat modifiers) and turns it into attack and damage results. Refresh rebuilds the
 * derived stats from the sibling Unit's equipment and boosters: each Refresh step removes its own
 * tagged group from unit.modifiers, adds it again, and max HP and effect resistance are recomputed
 * last. On the attacking side NewAttack rolls a miss and returns a damage range. On the receiving
 * side GetHit applies dodge, armour reduction, received-damage scaling, crits and the untargetable
 * cap, then lowers HP. Init registers the unit with Combat, OnRelease unregisters it, and Purge
 * resets every field so the component can be reused.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class CombatUnit : EntityComponent, IReleasable, IReusable
	{
		/// <summary>
		/// Tags label the modifier groups in unit.modifiers so each Refresh method removes and
		/// re-adds only its own group. RefreshWeapon uses the literal tag 1000 for the same
		/// purpose.
		/// </summary>
		private const int MODIFIER_ARMOR_TAG = 1001;
		private const int MODIFIER_ARTF_TAG = 1002;
		private const int MODIFIER_BOOSTER_TAG = 1003;
		private const int MODIFIER_EQUIP_SET_TAG = 1004;
		/// <summary>
		/// All HP reads and writes go through this storage. It is reset by Purge, initialised by
		/// Init and damaged only through DealDamage.
		/// </summary>
		private HPStorage hp_storage = new HPStorage();
		public EnumParty party;
		public bool can_be_target = true;
		/// <summary>
		/// ScaleRaduis always scales from this unchanging base, so repeated scaling does not
		/// compound. For example, a base of 2 scaled by 1.5 gives a radius of 3 every time.
		/// </summary>
		public new float orig_radius;
		public new float radius;
		public bool screen_check = true;
		public float attack_radius;
		public float attack_sector;
		public float attack_radius_min;
		/// <summary>
		/// Passed to HPStorage.Damage with every hit, including the one from Kill.
		/// </summary>
		public uint hp_min;
		/// <summary>
		/// While true, RefreshMaxHP leaves max HP as it is. While false, max HP is rebuilt from the
		/// base-stats row for xp_level.
		/// </summary>
		public bool is_fixed_hp = true;
		/// <summary>
		/// While true, RefreshEffectResistance copies the unit prototype's value. While false, it
		/// derives the value from the base-stats row for xp_level.
		/// </summary>
		public bool is_fixed_effect_resistance = true;
		public ObscuredFloat armor;
		public ObscuredFloat status_effect_resistance;
		public ObscuredFloat relative_power;
		public ObscuredUInt level;
		public bool is_player;
		public ObscuredUInt xp_level;
		public ObscuredFloat move_speed_base;
		/// <summary>
		/// The *_bonus values are added and the *_tweak values multiply. The defence pair feeds
		/// RefreshArmor, the attack pair feeds GetWeaponAttackDamage, and the HP pair feeds
		/// RefreshMaxHP.
		/// </summary>
		public ModVar defense_bonus = new ModVar(0f, 0f, float.PositiveInfinity);
		public ModVar defense_tweak = new ModVar(1f, 0.001f, float.PositiveInfinity);
		public ModVar damage_reduction_bonus = new ModVar(0f, 0f, 1f);
		public ModVar attack_bonus = new ModVar(0f, 0f, float.PositiveInfinity);
		public ModVar attack_tweak = new ModVar(1f, 0.001f, float.PositiveInfinity);
		public ModVar aps_tweak = new ModVar(1f, 0.001f, float.PositiveInfinity);
		public ModVar evasion_bonus = new ModVar(0f, 0f, float.PositiveInfinity);
		public ModVar dodge_melee_chance = new ModVar(0f, 0f, 1f);
		public ModVar dodge_ranged_chance = new ModVar(0f, 0f, 1f);
		public ModVar miss_chance = new ModVar(0f, 0f, 1f);
		/// <summary>
		/// In the expected-damage estimate this value is used as (crit_tweak - 1). In GetHit the
		/// attacker's value multiplies the damage directly.
		/// </summary>
		public ModVar crit_tweak = new ModVar(0f, 0.001f, float.PositiveInfinity);
		public ModVar crit_chance = new ModVar(0f, 0.001f, 1f);
		/// <summary>
		/// In GetHit a received crit multiplies damage by (1 + this value), not by the value
		/// itself.
		/// </summary>
		public ModVar crit_receive_tweak = new ModVar(0f, 0.001f, float.PositiveInfinity);
		public ModVar crit_receive_chance = new ModVar(0f, 0.001f, 1f);
		public ModVar damage_receive_tweak = new ModVar(1f, 0.001f, float.PositiveInfinity);
		public ModVar hp_bonus = new ModVar(0f, 0f, float.PositiveInfinity);
		public ModVar hp_tweak = new ModVar(1f, 0.001f, float.PositiveInfinity);
		public ModVar hp_ps = new ModVar(1f, 0.001f, float.PositiveInfinity);
		public ModVar gold_tweak = new ModVar(1f, 0.001f, float.PositiveInfinity);
		public ModVar move_speed_tweak = new ModVar(0f, -1f, 1f);
		public ModVar stun_reduction = new ModVar(0f, 0f, 1f);
		public ModVar effect_resistance_bonus = new ModVar(0f, 0.001f, float.PositiveInfinity);
		public uint HP
		{
			get
			{
				return hp_storage.HP;
			}
		}
		public uint HP_MAX
		{
			get
			{
				return hp_storage.MaxHP;
			}
		}
		public float HP_PERCENT
		{
			get
			{
				return hp_storage.GetHPPercent();
			}
		}
		public Vector2 pos2D
		{
			get
			{
				return base.transform.position.FromXZ();
			}
		}
		/// <summary>
		/// Set by UpdateHitter on every GetHit call, including hits of zero damage and hits that
		/// are dodged.
		/// </summary>
		public WeakRef<GameObject> last_hitter = new WeakRef<GameObject>(null);
		public uint attacks;
		public uint kills;
		public uint attacks_streak;
		public int last_hit_frame;
		public OnMaxHPChanged on_max_hp_changed;
		public OnModifiersChanged on_modifiers_changed;
		private Weapon _weapon;
		public Weapon weapon
		{
			get
			{
				return this._weapon;
			}
			// Every assignment through this setter bumps weapon_change_stamp, so a reader can
			// compare stamps to tell whether the weapon object was replaced.
			private set
			{
				this.weapon_change_stamp++;
				this._weapon = value;
			}
		}
		public int weapon_change_stamp;
		/// <summary>
		/// Keys of the behaviour-tree nodes that RefreshEquipSets added to unit.ai for active set
		/// bonuses. The list is used to avoid adding a node twice and to remove nodes whose bonus
		/// has gone.
		/// </summary>
		private List<int> equip_set_scripts = new List<int>();
		public List<AbilityDamageVulnerability> abil_damage_tweaks = new List<AbilityDamageVulnerability>();
		/// <summary>
		/// When either end is above zero, this range replaces the weapon's own damage in
		/// GetWeaponAttackDamage.
		/// </summary>
		private ConfRange overrided_damage = default(ConfRange);
		private WeakRef<CombatUnit> _cutarget = new WeakRef<CombatUnit>(null);
		public Vector2 target_pos2D;
		public CombatUnit cutarget
		{
			get
			{
				return this._cutarget.ptr;
			}
			set
			{
				// A non-null unit that Combat does not count as an enemy is ignored, and the
				// previous target is kept.
				if (value != null && !Combat.IsEnemy(this.party, value.party))
				{
					return;
				}
				// Moves one count of attackers from the old target to the new one. Re-assigning
				// the same target therefore leaves the count unchanged.
				CombatUnit cutarget = this._cutarget.ptr;
				if (cutarget != null)
				{
					cutarget.attackers--;
				}
				this._cutarget.ptr = value;
				if (value != null)
				{
					value.attackers++;
				}
			}
		}
		/// <summary>
		/// The number of CombatUnits whose cutarget is this unit. It is kept in step only by the
		/// cutarget setter.
		/// </summary>
		public int attackers;
		public bool target_is_foreground = true;
		/// <summary>
		/// Presents cutarget as a Unit. Setting it goes through the cutarget setter, so the enemy
		/// check and the attackers bookkeeping still apply.
		/// </summary>
		public Unit target
		{
			get
			{
				CombatUnit cutarget = this.cutarget;
				if (cutarget != null)
				{
					return cutarget.GetComponent<Unit>();
				}
				return null;
			}
			set
			{
				if (value != null)
				{
					this.cutarget = value.GetComponent<CombatUnit>();
				}
				else
				{
					this.cutarget = null;
				}
			}
		}
		/// <summary>
		/// Writes the backing fields _weapon and _cutarget directly rather than through their
		/// setters, so weapon_change_stamp ends at exactly 0.
		/// </summary>
		public void Purge()
		{
			this.party = EnumParty.NONE;
			this.orig_radius = 0f;
			this.radius = 0f;
			this.attack_radius = 0f;
			this.attack_radius_min = 0f;
			this.attack_sector = 0f;
			this.can_be_target = true;
			this.screen_check = true;
			this.hp_storage.Reset();
			this.hp_min = 0u;
			this.is_fixed_hp = true;
			this.is_fixed_effect_resistance = true;
			this.armor = 0f;
			this.status_effect_resistance = 0f;
			this.relative_power = 0f;
			this.move_speed_base = 0f;
			this.level = 0u;
			this.defense_bonus.Reset();
			this.defense_tweak.Reset();
			this.damage_reduction_bonus.Reset();
			this.attack_bonus.Reset();
			this.attack_tweak.Reset();
			this.aps_tweak.Reset();
			this.evasion_bonus.Reset();
			this.dodge_melee_chance.Reset();
			this.dodge_ranged_chance.Reset();
			this.miss_chance.Reset();
			this.crit_tweak.Reset();
			this.crit_chance.Reset();
			this.crit_receive_tweak.Reset();
			this.crit_receive_chance.Reset();
			this.damage_receive_tweak.Reset();
			this.hp_bonus.Reset();
			this.hp_tweak.Reset();
			this.hp_ps.Reset();
			this.gold_tweak.Reset();
			this.move_speed_tweak.Reset();
			this.stun_reduction.Reset();
			this.effect_resistance_bonus.Reset();
			this.attacks = 0u;
			this.kills = 0u;
			this.attacks_streak = 0u;
			this.last_hit_frame = 0;
			this.weapon_change_stamp = 0;
			this.attackers = 0;
			this.target_is_foreground = true;
			this.on_max_hp_changed = null;
			this.on_modifiers_changed = null;
			this._cutarget.ptr = null;
			this.last_hitter.ptr = null;
			this._weapon = default(Weapon);
			this.target_pos2D = default(Vector2);
			this.overrided_damage.min = 0f;
			this.overrided_damage.max = 0f;
			this.equip_set_scripts.Clear();
			this.abil_damage_tweaks.Clear();
		}
		/// <summary>
		/// Only forgets the script keys, so the next RefreshEquipSets treats every active set
		/// script as new and adds its node again.
		/// </summary>
		public void Sleep()
		{
			this.equip_set_scripts.Clear();
		}
		/// <summary>
		/// Unregistering also clears the target, which gives one count of attackers back to the
		/// former target.
		/// </summary>
		public override void OnRelease()
		{
			this.Unregister();
		}
		/// <summary>
		/// Resets the reach and the attack streak, starts HP at hp_, and registers with Combat
		/// before clearing the target through its setter.
		/// </summary>
		public void Init(uint level_, uint hp_, float radius_)
		{
			this.orig_radius = radius_;
			this.radius = radius_;
			this.attack_radius = 0f;
			this.attack_radius_min = 0f;
			this.attack_sector = 0f;
			this.attacks_streak = 0u;
			this.hp_storage.Init(hp_);
			this.level = level_;
			Combat.Register(this);
			this.target = null;
		}
		/// <summary>
		/// A level_ of zero or below falls back to the weapon's own level. The expected damage,
		/// including crits, is rounded to one decimal.
		/// </summary>
		public float GetWeaponAvgDamage(Weapon weapon_, int level_ = 0)
		{
			level_ = ((level_ > 0) ? level_ : weapon_.level);
			return (float)System.Math.Round(this.GetWeaponAttackDamageWithCrit(weapon_, level_), 1);
		}
		public float GetWeaponDPS(Weapon weapon_, int level_ = 0)
		{
			level_ = ((level_ > 0) ? level_ : weapon_.level);
			// Expected damage per hit times attacks per second. For example, 10 damage with no
			// crit chance at 1.5 APS gives 15.0.
			float dps = this.GetWeaponAttackDamageWithCrit(weapon_, level_) * this.GetWeaponAPS(weapon_);
			return (float)System.Math.Round(dps, 1);
		}
		private ConfRange GetWeaponAttackDamage(Weapon weapon_, int level_)
		{
			if (this.overrided_damage.min > 0f || this.overrided_damage.max > 0f)
			{
				// The override is scaled and offset in the same order as weapon damage:
				// attack_tweak multiplies first, then attack_bonus is added.
				return this.overrided_damage.Multiply(this.attack_tweak.Get()).Add(this.attack_bonus.Get());
			}
			return weapon_.GetDamageForLevel(level_).Multiply(this.attack_tweak.Get()).Add(this.attack_bonus.Get());
		}
		private float GetWeaponAttackDamageWithCrit(Weapon weapon_, int level_)
		{
			float avg_damage = this.GetWeaponAttackDamage(weapon_, level_).Center();
			// Example: an average of 100, crit_chance 0.2 and crit_tweak 2 give 100 + 100 × 0.2 ×
			// 1 = 120. A crit_tweak below 1 makes the share negative.
			float crit_share = avg_damage * this.crit_chance.Get() * (this.crit_tweak.Get() - 1f);
			return avg_damage + crit_share;
		}
		private float GetWeaponAPS(Weapon weapon_)
		{
			return weapon_.GetAPS() * this.aps_tweak.Get();
		}
		public float GetAvgDamage()
		{
			return this.GetWeaponAvgDamage(this.weapon, this.weapon.level);
		}
		public float GetDPS()
		{
			return this.GetWeaponDPS(this.weapon, this.weapon.level);
		}
		public float GetAPS()
		{
			return this.GetWeaponAPS(this.weapon);
		}
		public ConfRange GetAttackDamage()
		{
			return this.GetWeaponAttackDamage(this.weapon, this.weapon.level);
		}
		public float GetDamageReduction(uint attacker_level)
		{
			// Armour reduction grows with the square of effective armour and is weighed against a
			// term that rises 1.2 times per attacker level. Example: armour 100, attacker
			// level 1 gives 10000 / (10000 + 5000) ≈ 0.667. Callers pass a level of at least 1;
			// the subtraction is unsigned.
			float level_factor = Mathf.Pow(1.2f, attacker_level - 1u);
			float armor_sq = Mathf.Pow(this.armor, 2f);
			float reduction = armor_sq / (armor_sq + level_factor * 5000f);
			// The bonus is added after the armour curve, and the total is clamped so a unit can
			// block from nothing up to all damage.
			return Mathf.Clamp(reduction + this.damage_reduction_bonus.Get(), 0f, 1f);
		}
		public uint GetMaxHP()
		{
			return this.hp_storage.MaxHP;
		}
		public void SetDamageRange(ConfRange damage)
		{
			this.overrided_damage.min = damage.min;
			this.overrided_damage.max = damage.max;
		}
		/// <summary>
		/// Also restores HP to the new maximum.
		/// </summary>
		public void SetMaxHP(uint hp_)
		{
			this.hp_storage.MaxHP = hp_;
			this.MaxHP();
		}
		public void Register()
		{
			Combat.Register(this);
		}
		public void Unregister()
		{
			Combat.Unregister(this);
			this.target = null;
		}
		public void ScaleRaduis(float scale_)
		{
			this.radius = this.orig_radius * scale_;
		}
		/// <summary>
		/// For players, the level from PlayerPowerCalculator replaces whatever level SetXpLevel
		/// assigned just before.
		/// </summary>
		public void UpdatePlayerLevel()
		{
			if (!this.is_player)
			{
				return;
			}
			uint power_level = new PlayerPowerCalculator(this).GetLevel();
			this.level = power_level;
		}
		/// <summary>
		/// xp_level must be set before RefreshMaxHP because the base-stats lookup reads it. For
		/// non-players, level stays equal to xp_level.
		/// </summary>
		public void SetXpLevel(uint xp_level_)
		{
			this.xp_level = xp_level_;
			this.level = xp_level_;
			this.RefreshMaxHP();
			this.UpdatePlayerLevel();
		}
		private void RefreshMaxHP()
		{
			if (this.is_fixed_hp)
			{
				return;
			}
			uint baseHP = this.GetBaseHP();
			// Example: base 200, hp_tweak 1.5 and hp_bonus 5 give ceil(305) = 305.
			uint max_hp = (uint)Mathf.Ceil(baseHP * this.hp_tweak.Get() + this.hp_bonus.Get());
			bool changed = max_hp != this.hp_storage.MaxHP;
			this.hp_storage.MaxHP = max_hp;
			// The callback fires only when the value actually changed. Current HP is not adjusted
			// here.
			if (changed && this.on_max_hp_changed != null)
			{
				this.on_max_hp_changed(this);
			}
		}
		private uint GetBaseHP()
		{
			ConfBaseStatsItem confBaseStatsItem = FindBaseStatsItem(this.xp_level);
			return confBaseStatsItem.hp;
		}
		private float GetBaseEffectResistance()
		{
			ConfBaseStatsItem confBaseStatsItem = FindBaseStatsItem(this.xp_level);
			return confBaseStatsItem.resistance;
		}
		/// <summary>
		/// Picks the row with the highest level that does not exceed for_level. With rows for
		/// levels 1, 10 and 20, level 15 selects row 10. When two rows share a level, the first one
		/// is kept. The result is null if no row qualifies.
		/// </summary>
		private static ConfBaseStatsItem FindBaseStatsItem(uint for_level)
		{
			ConfBaseStats confBaseStats = G.conf.Get<ConfBaseStats>("@config/base_stats");
			ConfBaseStatsItem confBaseStatsItem = null;
			for (int i = 0; i < confBaseStats.items.Count; i++)
			{
				ConfBaseStatsItem candidate = confBaseStats.items[i];
				if (candidate.level <= for_level)
				{
					if (confBaseStatsItem == null || confBaseStatsItem.level < candidate.level)
					{
						confBaseStatsItem = candidate;
					}
				}
			}
			return confBaseStatsItem;
		}
		/// <summary>
		/// Refills HP to the current maximum.
		/// </summary>
		public void MaxHP()
		{
			this.hp_storage.RestoreAtMax();
		}
		public void SetHP(uint v)
		{
			this.hp_storage.HP = v;
		}
		/// <summary>
		/// The equipment and booster groups are rebuilt before max HP and effect resistance are
		/// recomputed from the ModVars. Listeners on on_modifiers_changed are told once, at the
		/// very end.
		/// </summary>
		public void Refresh()
		{
			Unit unit = this.EnsureComponent<Unit>();
			this.relative_power = unit.proto.relative_power;
			this.RefreshWeapon();
			this.RefreshArmor();
			this.RefreshArtefacts();
			this.RefreshEquipSets();
			this.RefreshBoosters();
			this.RefreshMaxHP();
			this.RefreshEffectResistance();
			if (this.on_modifiers_changed != null)
			{
				this.on_modifiers_changed(this);
			}
		}
		public void RefreshWeapon()
		{
			Unit unit = this.EnsureComponent<Unit>();
			InventoryItem weaponItem = unit.equipment.GetWeaponItem();
			// With no weapon equipped, the method returns before removing tag 1000, so the
			// previous weapon, its modifiers and its reach all stay in place.
			if (weaponItem.IsEmpty())
			{
				return;
			}
			unit.modifiers.RemoveTagged(1000);
			Weapon weapon = this.weapon;
			// A new Weapon is built only when the equipped item differs, so weapon_change_stamp
			// moves only on a real change.
			if (!weaponItem.IsEqual(weapon.item))
			{
				this.weapon = Weapon.Make(weaponItem);
			}
			unit.modifiers.Add(this.weapon.GetNonLocalModifiers(), 1000);
			// The AI's attack script and this unit's reach are copied from the weapon prototype on
			// every refresh.
			unit.ai.custom_attack = this.weapon.proto.attack_script;
			this.attack_radius = this.weapon.proto.attack_radius;
			this.attack_radius_min = this.weapon.proto.attack_radius_min;
			this.attack_sector = this.weapon.proto.attack_sector;
		}
		public void RefreshArmor()
		{
			Unit u = this.EnsureComponent<Unit>();
			float total_armor = u.proto.default_armor;
			u.modifiers.RemoveTagged(MODIFIER_ARMOR_TAG);
			// Example: a prototype default of 10 plus armour pieces worth 5 and 7 gives 22. With
			// defense_bonus 3 and defense_tweak 1, armour becomes ceil(25) × 1 = 25.
			u.equipment.ForeachArmor(delegate(ProtoArmor p, InventoryItem item)
			{
				Armor armor = Armor.Make(item);
				total_armor += armor.GetValue(0);
				u.modifiers.Add(armor.GetNonLocalModifiers(), MODIFIER_ARMOR_TAG);
			});
			// Ceil is applied before defense_tweak multiplies, so the stored armour can be
			// fractional.
			this.armor = Mathf.Ceil(total_armor + this.defense_bonus.Get()) * this.defense_tweak.Get();
		}
		public void RefreshEffectResistance()
		{
			this.status_effect_resistance = 0f;
			if (this.is_fixed_effect_resistance)
			{
				Unit unit = this.EnsureComponent<Unit>();
				this.status_effect_resistance = (float)unit.proto.effect_resistance;
				return;
			}
			float baseEffectResistance = this.GetBaseEffectResistance();
			// Example: a base of 0.2, stun_reduction 0.5 and a bonus of 0.1 give about 0.2 × 1.5 +
			// 0.1 = 0.4.
			float stun_factor = this.stun_reduction.Get() + 1f;
			this.status_effect_resistance = baseEffectResistance * stun_factor + this.effect_resistance_bonus.Get();
		}
		public void RefreshArtefacts()
		{
			Unit unit = this.EnsureComponent<Unit>();
			List<InventoryItem> artefacts = unit.equipment.GetArtefacts();
			unit.modifiers.RemoveTagged(MODIFIER_ARTF_TAG);
			for (int i = 0; i < artefacts.Count; i++)
			{
				unit.modifiers.Add(artefacts[i].GetAllModifiers(0), MODIFIER_ARTF_TAG);
			}
		}
		/// <summary>
		/// Reconciles set-bonus scripts with the sets currently worn. Scripts for available bonuses
		/// are added once, and keys not seen in this pass are removed from both the list and the
		/// AI.
		/// </summary>
		public void RefreshEquipSets()
		{
			Unit unit = this.EnsureComponent<Unit>();
			unit.modifiers.RemoveTagged(MODIFIER_EQUIP_SET_TAG);
			HList<Equipment.SetInfo> list = unit.equipment.CalcAllSetsInfo();
			HList<int> active_keys = default(HList<int>);
			for (int i = 0; i < list.Count; i++)
			{
				for (int j = 0; j < list[i].bonuses.Count; j++)
				{
					Equipment.SetBonus setBonus = list[i].bonuses[j];
					if (setBonus.available)
					{
						unit.modifiers.Add(setBonus.conf.modifiers, MODIFIER_EQUIP_SET_TAG);
						if (setBonus.conf.script.Count != 0)
						{
							// Keys combine the set's prototype id and the bonus index. For
							// example, set id 5 with bonus index 1 gives 5 × 2 + 1 = 11.
							int script_key = (int)((list[i].proto.id << 1) + j);
							active_keys.Add(script_key);
							if (!this.equip_set_scripts.Contains(script_key))
							{
								List<ScriptBase> script = setBonus.conf.script;
								BehaviorTreeNode node = Script.MakeSequence(script);
								this.equip_set_scripts.Add(script_key);
								// The callback given to AddUnique removes the key from the list
								// again, so the list follows the AI whenever that callback runs.
								unit.ai.AddUnique(node, script_key, false, delegate(Brain brain)
								{
									this.equip_set_scripts.Remove(script_key);
								}, null);
							}
						}
					}
				}
			}
			// Walks backwards so that RemoveAt does not shift entries that have not been checked
			// yet.
			for (int k = this.equip_set_scripts.Count - 1; k >= 0; k--)
			{
				int id = this.equip_set_scripts[k];
				if (!active_keys.Contains(id))
				{
					this.equip_set_scripts.RemoveAt(k);
					unit.ai.RemoveByID(id);
				}
			}
		}
		private static void ApplyEquipSetBonus(Unit u, ConfEquipSetBonus bonus)
		{
		}
		public void RefreshBoosters()
		{
			Unit unit = this.EnsureComponent<Unit>();
			unit.modifiers.RemoveTagged(MODIFIER_BOOSTER_TAG);
			Boosters boosters = this.EnsureComponent<Boosters>();
			for (int i = 0; i < boosters.boosters.Count; i++)
			{
				// Each booster's modifiers are taken at level 0, the same as artefacts.
				HList<ConfModifier> allModifiers = boosters.boosters[i].item.GetAllModifiers(0);
				unit.modifiers.Add(allModifiers, MODIFIER_BOOSTER_TAG);
			}
		}
		/// <summary>
		/// A level_ of zero or below falls back to the armour's own level. Unlike RefreshArmor,
		/// defense_tweak is applied before rounding up and defense_bonus is not added.
		/// </summary>
		public float GetArmorItemTotalValue(Armor armor_, int level_ = 0)
		{
			level_ = ((level_ > 0) ? level_ : ((int)armor_.level));
			return Mathf.Ceil(armor_.GetValue(level_) * this.defense_tweak.Get());
		}
		public void Update()
		{
			this.hp_storage.Update();
		}
		public Unit FindTarget()
		{
			// When no target is found, the attack streak is cleared.
			CombatUnit combatUnit = Combat.FindClosestTarget(this, this.screen_check);
			if (combatUnit != null)
			{
				return combatUnit.GetComponent<Unit>();
			}
			this.attacks_streak = 0u;
			return null;
		}
		public bool CanAttack(Unit t, float radius, float radius_min, bool check_sector)
		{
			// The target's can_be_target flag is checked before any distance check.
			if (!t.can_be_target)
			{
				return false;
			}
			if (check_sector)
			{
				// The sector check always uses this unit's attack_sector and facing, even when
				// other radii are passed in.
				return Combat.IsAttackSectorOk(base.transform.position, base.transform.forward, radius, radius_min, this.attack_sector, t.combat);
			}
			return Combat.IsAttackDistanceOk(base.transform.position, radius, radius_min, t.combat);
		}
		public bool CanAttack(Unit t, bool check_sector)
		{
			return this.CanAttack(t, this.attack_radius, this.attack_radius_min, check_sector);
		}
		public CombatInfo RequestTargetInfo()
		{
			return Combat.RequestTargetInfo(this);
		}
		public AttackInfo NewAttack()
		{
			AttackInfo result = default(AttackInfo);
			// Both counters go up even when the attack then misses.
			this.attacks++;
			this.attacks_streak++;
			if (this.miss_chance.Dice())
			{
				result.status = AttackStatus.MISS;
				return result;
			}
			result.status = AttackStatus.OK;
			result.value = this.GetAttackDamage();
			return result;
		}
		public DamageInfo GetHit(HitInfo hit)
		{
			// Rolls one value from the hit's range, then copies the knock-down flag. Knock-down is
			// always cleared when this unit cannot be targeted.
			DamageInfo damage = this.GetHit(hit.dmg_range.Random(), hit.inflictor, hit.type, hit.force_crit_hit);
			damage.force_knock_down = hit.force_knock_down;
			if (!this.can_be_target)
			{
				damage.force_knock_down = false;
			}
			return damage;
		}
		public DamageInfo GetHit(ConfRange dmg_range, GameObject hitter, EnumHit type = EnumHit.MELEE, bool force_crit_hit = false)
		{
			return this.GetHit(dmg_range.Random(), hitter, type, force_crit_hit);
		}
		/// <summary>
		/// Steps run in this order: record the hitter, zero-damage shortcut, dodge, armour, block,
		/// received-damage tweak, crit, untargetable cap, and finally HP loss.
		/// </summary>
		public DamageInfo GetHit(float weapon_damage, GameObject hitter, EnumHit type = EnumHit.MELEE, bool force_crit_hit = false)
		{
			DamageInfo result = default(DamageInfo);
			this.UpdateHitter(hitter);
			// Zero damage is reported as a HIT of value 0 without rolling a dodge or touching HP.
			if (weapon_damage == 0f)
			{
				result.status = DamageStatus.HIT;
				return result;
			}
			CombatUnit combatUnit = (hitter != null) ? hitter.GetComponent<CombatUnit>() : null;
			Unit hitter_unit = (hitter != null) ? hitter.GetComponent<Unit>() : null;
			// A hitter without a CombatUnit counts as level 1, which gives a level factor of 1 in
			// GetDamageReduction.
			uint attacker_level = ((combatUnit != null) ? (uint)combatUnit.level : 1u);
			if (this.IsHitDodged(hitter_unit, type))
			{
				result.status = DamageStatus.DODGE;
				return result;
			}
			float damage = weapon_damage * (1f - this.GetDamageReduction(attacker_level));
			// If armour leaves less than half a point, the hit becomes a BLOCK and the whole
			// damage counts as reduction. For example, 10 damage at 0.96 reduction leaves 0.4,
			// which rounds to 0.
			if (Mathf.RoundToInt(damage) == 0)
			{
				result.reduction = weapon_damage;
				result.status = DamageStatus.BLOCK;
				return result;
			}
			damage *= this.damage_receive_tweak.Get();
			result.status = DamageStatus.HIT;
			result.value = damage;
			result.reduction = weapon_damage - damage;
			bool attacker_crit = false;
			// The attacker's crit is rolled only when its chance exceeds 0.001. The receiver's
			// crit chance is rolled on every hit that reaches this point.
			if (combatUnit != null && combatUnit.crit_chance.Get() > 0.001f)
			{
				attacker_crit = combatUnit.crit_chance.Dice();
			}
			bool receiver_crit = this.crit_receive_chance.Dice();
			// A crit needs an attacker CombatUnit, because the attacker's crit_tweak provides the
			// multiplier. Without one, even a received crit leaves the damage unchanged.
			if (combatUnit != null && (force_crit_hit || attacker_crit || receiver_crit))
			{
				damage *= combatUnit.crit_tweak.Get();
				// Example: 50 damage, attacker crit_tweak 2 and a received crit with
				// crit_receive_tweak 0.5 give 50 × 2 × 1.5 = 150.
				damage = (receiver_crit ? (damage * (1f + this.crit_receive_tweak.Get())) : damage);
				// Reduction never goes negative. When a crit exceeds the raw damage, it is
				// reported as 0.
				if (damage < weapon_damage)
				{
					result.reduction = weapon_damage - damage;
				}
				else
				{
					result.reduction = 0f;
				}
				result.status = DamageStatus.CRIT;
				result.value = damage;
				if (hitter_unit != null)
				{
					// Stores this unit's attack count at the time of the crit in the hitter's
					// memory.
					hitter_unit.memory.Set(new VarName("CRIT_ATTACK_STAMP"), this.attacks);
				}
			}
			if (!this.can_be_target)
			{
				// An untargetable unit takes no damage above two thirds of its HP. Below that,
				// each hit is capped at a third of max HP. For example, with max HP 900, HP 700
				// takes 0, while HP 500 takes at most 300.
				result.value = (this.HP_PERCENT <= 0.6666667f) ? Mathf.Min(result.value, this.HP_MAX * 0.333333343f) : 0f;
				if (result.status == DamageStatus.CRIT)
				{
					result.status = DamageStatus.HIT;
				}
			}
			// HP is lowered by the integer form of the final value, after the cap.
			this.DealDamage((uint)result.int_value);
			return result;
		}
		/// <summary>
		/// Evasion is rolled first and then the dodge chance for the hit type, so either one can
		/// avoid the hit.
		/// </summary>
		private bool IsHitDodged(Unit attacker, EnumHit type)
		{
			Character character = base.GetComponent<Character>();
			Unit unit = this.EnsureComponent<Unit>();
			bool has_character = character != null;
			bool is_boss = unit.proto.is_boss == 1u;
			// Attackers from the PLAYER_ALLY party are never dodged unless this unit is a boss or
			// has a Character component.
			if (!is_boss && attacker != null && attacker.party == EnumParty.PLAYER_ALLY && !has_character)
			{
				return false;
			}
			bool dodged = this.IsHitEvaded(attacker);
			if (!dodged)
			{
				// Any hit type other than RANGED uses the melee dodge chance.
				dodged = ((type != EnumHit.RANGED) ? this.dodge_melee_chance.Dice() : this.dodge_ranged_chance.Dice());
			}
			return dodged;
		}
		public void UpdateHitter(GameObject hitter)
		{
			this.last_hitter.ptr = hitter;
			this.last_hit_frame = Time.frameCount;
		}
		private bool IsHitEvaded(Unit attacker)
		{
			if (attacker == null || attacker.combat == null)
			{
				return false;
			}
			// Example: an attacker of level 1 with relative_power 1 gives a scale of 22. An
			// evasion_bonus of 110 then gives a ratio of 15, and log base 1.1 of 15 is about 28.4,
			// so rolls from 0 to 28 evade.
			float evasion_scale = Mathf.Pow(1.1f, attacker.combat.level) * 20f * attacker.combat.relative_power;
			float ratio = this.evasion_bonus.Get() / evasion_scale * 3f;
			float clamped = Mathf.Clamp(ratio, 1f, 15f);
			float chance = Mathf.Log(clamped, 1.1f);
			chance = Mathf.Clamp(chance, 0f, 30f);
			return UnityEngine.Random.Range(0, 100) <= chance;
		}
		private void DealDamage(uint damage)
		{
			// Once HP storage reports the unit as dead, any ongoing healing is stopped.
			this.hp_storage.Damage(damage, this.hp_min);
			if (this.hp_storage.IsDead())
			{
				this.hp_storage.StopHealing();
			}
		}
		/// <summary>
		/// Deals the current HP as damage through DealDamage, so hp_min is passed just as it is for
		/// any hit.
		/// </summary>
		public DamageInfo Kill()
		{
			DamageInfo result = default(DamageInfo);
			result.value = this.HP;
			result.status = DamageStatus.HIT;
			this.DealDamage((uint)result.int_value);
			return result;
		}
		public float GetHPPercent()
		{
			return this.hp_storage.GetHPPercent();
		}
		public float GetFutureHPPercent()
		{
			return this.hp_storage.GetFutureHPPercent();
		}
		public void Heal(ConfHealParams heal_conf)
		{
			// A fixed amount takes priority. Otherwise the percentage is applied to HP_MAX; for
			// example, max 200 at 25 gives 50.
			uint amount = (heal_conf.amount != 0u) ? heal_conf.amount : ((uint)System.Math.Round((double)(this.HP_MAX * heal_conf.percentage / 100u)));
			this.Heal(amount, heal_conf.seconds);
		}
		public void Heal(uint amount, float time_sec = 0f)
		{
			this.hp_storage.Heal(amount, time_sec);
		}
		/// <summary>
		/// Returns the first entry for the group, or null when there is none.
		/// </summary>
		private ModVar FindAbilVulnerability(uint ability_group)
		{
			for (int i = 0; i < this.abil_damage_tweaks.Count; i++)
			{
				AbilityDamageVulnerability abilityDamageVulnerability = this.abil_damage_tweaks[i];
				if (abilityDamageVulnerability.ability_group == ability_group)
				{
					return abilityDamageVulnerability.damage_tweak;
				}
			}
			return null;
		}
		/// <summary>
		/// Groups with no entry take damage unchanged, at a factor of 1.
		/// </summary>
		public float GetAbilGroupVulnerability(uint ability_group)
		{
			ModVar modVar = this.FindAbilVulnerability(ability_group);
			if (modVar != null)
			{
				return modVar.Get();
			}
			return 1f;
		}
		public float GetAbilVulnerability(uint ability_id)
		{
			// Ability id 0, or an id with no ProtoAbility, also gives a factor of 1.
			if (ability_id == 0u)
			{
				return 1f;
			}
			ProtoAbility protoAbility = G.conf.Find<ProtoAbility>(ability_id);
			if (protoAbility == null)
			{
				return 1f;
			}
			return this.GetAbilGroupVulnerability(protoAbility.group);
		}
		/// <summary>
		/// The entry is created on the first tweak and stays in the list until Purge clears it.
		/// </summary>
		public void TweakAbilVulnerability(uint ability_group, float tweak)
		{
			ModVar modVar = this.FindAbilVulnerability(ability_group);
			if (modVar == null)
			{
				AbilityDamageVulnerability abilityDamageVulnerability = new AbilityDamageVulnerability(ability_group);
				modVar = abilityDamageVulnerability.damage_tweak;
				this.abil_damage_tweaks.Add(abilityDamageVulnerability);
			}
			modVar.Tweak(tweak);
		}
		public void UntweakAbilVulnerability(uint ability_group, float tweak)
		{
			// Untweaking a group that was never tweaked does nothing.
			ModVar modVar = this.FindAbilVulnerability(ability_group);
			if (modVar != null)
			{
				modVar.UnTweak(tweak);
			}
		}
		public delegate void OnMaxHPChanged(CombatUnit self);
		public delegate void OnModifiersChanged(CombatUnit self);
	}
}
