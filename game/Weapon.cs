/*
 * Wraps a weapon InventoryItem as a snapshot. Make reads the item's damage range, level and
 * modifiers once, folding additive damage, damage-tweak and cooldown modifiers into local values.
 * The damage and DPS methods ask ItemUpgrades for the per-level base range and apply those local
 * values. GetNonLocalModifiers returns every modifier not folded in.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game {

[Serializable]
public struct Weapon
{
	//modifieers that directly affect damage
	private static List<EnumModifier> bonus_modifiers = new List<EnumModifier>()
	{		
		EnumModifier.EM_DAMAGE_ADD,
		EnumModifier.EM_MELEE_DAMAGE_ADD,
		EnumModifier.EM_MAGIC_DAMAGE_ADD,
		EnumModifier.EM_RANGED_DAMAGE_ADD,
	};
	//modifiers that directly tweak damage
	private static List<EnumModifier> tweak_modifiers = new List<EnumModifier>()
	{
		EnumModifier.EM_DAMAGE_TWEAK,
		EnumModifier.EM_MELEE_DAMAGE_TWEAK,
		EnumModifier.EM_MAGIC_DAMAGE_TWEAK,
		EnumModifier.EM_RANGED_DAMAGE_TWEAK,
		EnumModifier.EM_CRIT_DAMAGE_TWEAK,
	};
	//modifiers that directly tweak attacks per second
	private static List<EnumModifier> aps_modifiers = new List<EnumModifier>()
	{
		EnumModifier.EM_COOLDOWN_TWEAK
	};

	public ConfRange base_damage;
	/// <summary>
	/// These sum the item's matching modifiers. The tweaks start at 1 and the bonus at 0, so two
	/// EM_DAMAGE_TWEAK mods of 0.1 and 0.2 give local_damage_tweak 1.3.
	/// </summary>
	private float local_damage_bonus;
	private float local_damage_tweak;
	private float local_aps_tweak;

	public InventoryItem item;
	public ProtoWeapon proto;
	public int level;
	
	private Weapon( InventoryItem item_)
	{
		this.item = item_;
		this.proto = item.proto as ProtoWeapon;
		base_damage = new ConfRange();
		
		// If either extra value is above 0, both bounds come from the item, even when the other
		// one is 0; otherwise the range is the proto's first-level entry.
		if (item.extra_value_1 > 0 || item.extra_value_2 > 0)
		{
			base_damage.min = (int)item.extra_value_1;
			base_damage.max = (int)item.extra_value_2;
		}
		else
			base_damage = new ConfRange { min = proto.base_damage.min[0], max = proto.base_damage.max[0] };

		level = (int)item.level;

		var mods = item.GetAllModifiers();
		local_damage_bonus = 0;
		local_damage_tweak = 1;
		local_aps_tweak = 1;
		for (var i = 0; i < mods.Count; i++)
		{
			if (ItemUpgrades.ContainsModifier(bonus_modifiers, mods[i].type))
				local_damage_bonus += mods[i].value;
			if (ItemUpgrades.ContainsModifier(tweak_modifiers, mods[i].type))
				local_damage_tweak += mods[i].value;
			if (ItemUpgrades.ContainsModifier(aps_modifiers, mods[i].type))
				local_aps_tweak += mods[i].value;
		}
	}
	
	public static Weapon Make(InventoryItem item)
	{
		return new Weapon(item);
	}

	public HList<ConfModifier> GetNonLocalModifiers()
	{
		var list = new HList<ConfModifier>();
		var mods = item.GetAllModifiers();
		for (var i = 0; i < mods.Count; i++)
		{
			var mod = mods[i];
			if (ItemUpgrades.ContainsModifier(bonus_modifiers, mod.type) ||
				ItemUpgrades.ContainsModifier(tweak_modifiers, mod.type) ||
				ItemUpgrades.ContainsModifier(aps_modifiers, mod.type))
				continue;
			list.Add(mod);
		}
		return list;
	}

	public EnumWeaponType GetAttackType()
	{
		// Categories are checked as melee, then ranged, then magic, so a weapon in several
		// categories takes the first match.
		if (InventoryItem.ContainsCategory(proto.categories, EnumEquipmentCategory.MELEE))
			return EnumWeaponType.Melee;
		if (InventoryItem.ContainsCategory(proto.categories, EnumEquipmentCategory.RANGED))
			return EnumWeaponType.Range;
		if (InventoryItem.ContainsCategory(proto.categories, EnumEquipmentCategory.MAGIC))
			return EnumWeaponType.Magic;
		return EnumWeaponType.None;
	}

	public ConfRange GetDamageForLevel( int for_level_)
	{
		// The base range is scaled by the tweak first and the bonus is added afterwards, the
		// reverse of the order in Armor.GetValue.
		return GetBaseDamageForLevel(for_level_).Multiply(local_damage_tweak).Add(local_damage_bonus);
	}
	
	private ConfRange GetBaseDamageForLevel( int for_level_)
	{
		return ItemUpgrades.GetWeaponBaseValue(this, for_level_);
	}

	public float GetBaseDPS(int for_level_ = 0)
	{
		// Zero or a negative level means the item's current level.
		for_level_ = for_level_ <= 0 ? level : for_level_;
		// Uses the unmodified range and proto.aps, so local modifiers do not affect this figure;
		// GetDPS applies them.
		return GetBaseDamageForLevel(for_level_).Center() * GetBaseAPS();
	}

	//avg damage
	public float GetAvgDamage ( int for_level_ = 0)
	{
		for_level_ = for_level_ <= 0 ? level : for_level_;
		return GetDamageForLevel(for_level_).Center();
	}

	//per level dps
	public float GetDPS( int for_level_ = 0)
	{
		for_level_ = for_level_ <= 0 ? level : for_level_;
		return GetDamageForLevel(for_level_).Center() * GetAPS();
	}
	
	//max avg damage
	public float GetMaxAvgDamage()
	{
		return GetMaxDamage().Center();
	}
	
	public ConfRange GetMaxDamage()
	{
		// Uses the last index of the proto's level table with no local modifiers; GetMaxDPS pairs
		// it with the base attack rate.
		return GetBaseDamageForLevel(proto.levels.Count - 1);
	}

	public float GetMaxDPS()
	{
		return GetMaxDamage().Center() * GetBaseAPS();
	}

	private float GetBaseAPS()
	{
		return proto.aps;
	}

	public float GetAPS()
	{
		// EM_COOLDOWN_TWEAK modifiers scale attacks per second here.
		return GetBaseAPS() * local_aps_tweak;
	}

	public int GetActualLootLevel()
	{
		// The item's loot level plus the delta that ItemUpgrades.GetWeaponUpgradeDeltaLevels
		// returns for the current level.
		return ItemUpgrades.GetWeaponUpgradeDeltaLevels( this, level ) + item.loot_level;
	}
}
}
