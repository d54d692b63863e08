/*
 * Wraps an armor InventoryItem as a snapshot. Make reads the item's level, base armor and
 * modifiers once. The value methods ask ItemUpgrades for the per-level base and apply the item's
 * own armor modifiers on top.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game
{
	[Serializable]
	public struct Armor
	{
		public ObscuredUInt base_armor;
		public InventoryItem item;
		public ProtoArmor proto;
		public ObscuredInt level;
		
		private float local_tweak;
		private float local_bonus;

		private Armor(InventoryItem item_)
		{
			this.item = item_;
			this.proto = item.conf as ProtoArmor;
			this.base_armor = (uint)(int)item.extra_value_1;
			this.level = item.level;
			
			var mods = item.GetAllModifiers();
			
			// Tweak starts at 1 and bonus at 0, so an item without armor modifiers leaves the base
			// unchanged; two EM_ARMOR_TWEAK mods of 0.1 and 0.15 give a tweak of 1.25.
			local_tweak = 1;
			local_bonus = 0;

			for (var i = 0; i < mods.Count; i++)
			{
				if (mods[i].type == EnumModifier.EM_ARMOR_TWEAK)
					local_tweak += mods[i].value;
				if (mods[i].type == EnumModifier.EM_ARMOR_ADD)
					local_bonus += mods[i].value;
			}
		}
		
		public uint GetBaseArmor()
		{
			return this.base_armor;
		}

		public uint GetBaseValue ( int for_level_ = 0)
		{
			// Any level below 1, including the default 0, means the item's current level.
			if (for_level_ < 1)
				for_level_ = level;
			return GetBaseValueForLevel(for_level_);
		}

		public uint GetMaxArmor()
		{
			// Uses the last index of the proto's level table.
			return GetBaseValueForLevel(proto.levels.Count - 1);
		}

		public HList<ConfModifier> GetNonLocalModifiers()
		{
			var list = new HList<ConfModifier>();
			var mods = item.GetAllModifiers();
			for (var i = 0; i < mods.Count; i++)
			{
				var mod = mods[i];
				if (mod.type != EnumModifier.EM_ARMOR_TWEAK && mod.type != EnumModifier.EM_ARMOR_ADD)
					list.Add(mod);
			}
			return list;
		}
		
		public float GetValue ( int for_level_ = 0)
		{
			if (for_level_ < 1)
				for_level_ = level;
			var cur = GetBaseValueForLevel(for_level_);
			// The bonus is added before the tweak scales it, and the result is rounded up: base
			// 10, bonus 1 and tweak 1.25 give 13.75, returned as 14.
			return (uint)Mathf.Ceil((cur + local_bonus)*local_tweak);
		}

		private uint GetBaseValueForLevel( int for_level_)
		{
			return ItemUpgrades.GetArmorBaseValue(this, for_level_);
		}
		
		public static Armor Make(InventoryItem item)
		{
			return new Armor(item);
		}

		public int GetActualLootLevel()
		{
			return ItemUpgrades.GetArmorUpgradeDeltaLevels( this, (int)level ) + item.loot_level;
		}
	}

}
