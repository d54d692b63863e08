/*
 * Rolls a stranger's ability gems for a weapon class, using per-class loot selectors that are read
 * from G.conf on first use and then cached. MakeAbilitiesList makes repeated tries: each one
 * jitters the level, finds the selector option whose range covers it and rolls that option's
 * reward for candidate ids. A random candidate is kept only if neither its id nor its ability
 * group is already taken. Kept gems are saved as DataItems into the ability list that matches the
 * weapon type.
 */
using System;
using System.Collections.Generic;

namespace game
{
  public static class StrangerAbilitiesMaker
  {
    private static ProtoLootOptions abilities_melee_;
    private static ProtoLootOptions abilities_archer_;
    private static ProtoLootOptions abilities_wizard_;

    /// <summary>
    /// GetAllowedCount returns this for every level, so every stranger aims for five abilities.
    /// </summary>
    private static uint MAX_ABILITIES = 5;

    private static ProtoLootOptions abilities_melee
    {
      get
      {
        if (abilities_melee_ == null)
        {
          abilities_melee_ = G.conf.Get<ProtoLootOptions>("@loot/selector/ability_stranger_melee");
        }
        return abilities_melee_;
      }
    }

    private static ProtoLootOptions abilities_archer
    {
      get
      {
        if (abilities_archer_ == null)
        {
          abilities_archer_ = G.conf.Get<ProtoLootOptions>("@loot/selector/ability_stranger_archer");
        }
        return abilities_archer_;
      }
    }

    private static ProtoLootOptions abilities_wizard
    {
      get
      {
        if (abilities_wizard_ == null)
        {
          abilities_wizard_ = G.conf.Get<ProtoLootOptions>("@loot/selector/ability_stranger_wizard");
        }
        return abilities_wizard_;
      }
    }

    private static uint GetAllowedCount(uint level)
    {
      return MAX_ABILITIES;
    }

    public static List<DataItem> MakeAbilitiesList(uint initial_level, EnumWeaponType weapon_type)
    {
      List<DataItem> result = new List<DataItem>();
      EnumItemList abil_list = GetAbilitiesList(weapon_type);
      uint k = 0;
      uint cnt = GetAllowedCount(initial_level);
      List<uint> abilities_ids = new List<uint>();
      List<uint> abilities_groups = new List<uint>();
      // k counts tries and i counts kept abilities. The loop ends after five kept or 100 tries, so
      // fewer come back when rolls keep failing or repeating.
      for (int i = 0; i < cnt && k < 100 ; k++)
      {
        // The level is adjusted again on every try, so each ability may come from a different
        // level range.
        uint level = AdjustLevel(initial_level);
        List<uint> list = GetPossibleList(level, weapon_type);
        if (list.Count == 0)
        {
          // error unable to roll abilities
          continue;
        }
        int index = UnityEngine.Random.Range(0, list.Count);
        uint proto_id = list[index];
        if (abilities_ids.IndexOf(proto_id) >= 0)
        {
          continue;// No duplicates
        }
        ProtoGem proto = G.conf.Get<ProtoGem>(proto_id);
        ProtoAbility spell = G.conf.Get<ProtoAbility>(proto.levels[0].ability);
        // The group comes from the ability of the gem's first level entry, so two gems sharing it
        // can't both be kept.
        if (abilities_groups.IndexOf(spell.group) != -1)
        {
          continue; // Don't allow ability with the same group
        }
        // i is raised before MakeAbilityData is called, so the saved slot indexes start at 1, not
        // 0.
        i++;
        abilities_ids.Add(proto_id);
        abilities_groups.Add(spell.group);
        DataItem result_item = MakeAbilityData(proto_id, level, abil_list, i);
        result.Add(result_item);
      }
      return result;
    }

    private static uint AdjustLevel(uint level)
    {
      return LootGenerator.SelectAdjustmentForLevel(level, FindAdjustmentsForLevel(level));
    }

    private static List<ConfLootLevelAdjust> FindAdjustmentsForLevel(uint level)
    {
      List<ConfLootLevelAdjust> result = new List<ConfLootLevelAdjust>();
      // Offsets run from -3 to +3 with p values symmetric around no change, peaking at 50 for z_0,
      // which sets only p.
      ConfLootLevelAdjust na_3 = new ConfLootLevelAdjust(){value = -3, p = 10};
      ConfLootLevelAdjust na_2 = new ConfLootLevelAdjust(){value = -2, p = 20};
      ConfLootLevelAdjust na_1 = new ConfLootLevelAdjust(){value = -1, p = 30};
      ConfLootLevelAdjust z_0 = new ConfLootLevelAdjust(){p = 50};
      ConfLootLevelAdjust pa_1 = new ConfLootLevelAdjust(){value = 1, p = 30};
      ConfLootLevelAdjust pa_2 = new ConfLootLevelAdjust(){value = 2, p = 20};
      ConfLootLevelAdjust pa_3 = new ConfLootLevelAdjust(){value = 3, p = 10};
      result.Add(na_1);
      result.Add(na_2);
      result.Add(na_3);
      result.Add(z_0);
      result.Add(pa_1);
      result.Add(pa_2);
      result.Add(pa_3);
      return result;
    }

    private static EnumItemList GetAbilitiesList(EnumWeaponType weapon_type)
    {
      // Any other weapon type maps to EMPTY.
      if (weapon_type == EnumWeaponType.UNIT_WEAPON_MELEE)
      {
        return EnumItemList.UNIT_MELEE_ABILITIES;
      }
      else if (weapon_type == EnumWeaponType.UNIT_WEAPON_ARCHER)
      {
        return EnumItemList.UNIT_RANGED_ABILITIES;
      }
      else if (weapon_type == EnumWeaponType.UNIT_WEAPON_PSI)
      {
        return EnumItemList.UNIT_MAGIC_ABILITIES;
      }
      return EnumItemList.EMPTY;
    }

    /// <summary>
    /// Uses the last level entry whose abs_level is below the given level, or 0 if there is none.
    /// Example: abs_levels 1, 5, 10 with level 7 pick index 1, and level 1 picks index 0.
    /// </summary>
    private static DataItem MakeAbilityData(uint abil_proto_id, uint level, EnumItemList abil_list, int index)
    {
      ProtoGem proto_checker = G.conf.Get<ProtoGem>(abil_proto_id);
      int abil_lvl_index = 0;
      for(int i = 0; i < proto_checker.levels.Count; i++)
      {
        if (proto_checker.levels[i].abs_level < level)
        {
          abil_lvl_index = i;
        }
      }
      DataItem result = LootSpawn.CreateItem(abil_proto_id, 1, level, (uint)abil_lvl_index).Save(abil_list, index);
      return result;
    }

    /// <summary>
    /// Rolls the loot of the first option whose inclusive levels[0]..levels[1] range holds the
    /// level. An unknown class or no matching range gives an empty list, which MakeAbilitiesList
    /// counts as a spent try.
    /// </summary>
    private static List<uint> GetPossibleList(uint level, EnumWeaponType weapon_type)
    {
      ProtoLootOptions abilities_options = GetAllPossibleAbilitiesForClass(weapon_type);
      if (abilities_options == null)
      {
        return new List<uint>();
      }
      for (int i = 0; i < abilities_options.items.Count; i++)
      {
        ConfLootOption item = abilities_options.items[i];
        if (item.levels[0] <= level && item.levels[1] >= level)
        {
          return RollAndGetListOfAbilities(item.loot);
        }
      }
      return new List<uint>();
    }

    /// <summary>
    /// Keeps only the proto ids from the roll and drops the amounts.
    /// </summary>
    private static List<uint> RollAndGetListOfAbilities(ConfReward loot)
    {
      List<ItemAmount> list = RewardGenerator.Generate(loot);
      List<uint> result = new List<uint>();
      for (int i = 0; i < list.Count; i++)
      {
        result.Add(list[i].proto_id);
      }
      return result;
    }

    private static ProtoLootOptions GetAllPossibleAbilitiesForClass(EnumWeaponType weapon_type)
    {
      switch(weapon_type)
      {
      case EnumWeaponType.UNIT_WEAPON_MELEE:
        return abilities_melee;
      case EnumWeaponType.UNIT_WEAPON_ARCHER:
        return abilities_archer;
      case EnumWeaponType.UNIT_WEAPON_PSI:
        return abilities_wizard;
      default:
        return null;
      }
    }

  }
}
