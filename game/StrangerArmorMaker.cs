/*
 * Builds a stranger's armor set for a weapon class and level. The class's loot selector is loaded
 * lazily from G.conf, and the option whose level range covers the level supplies a reward config.
 * RollArmorList rolls that config once per equipment category, each time on a deep clone filtered
 * down to items of that category. The rolled items are then upgraded at random until their summed
 * armor reaches PlayerPowerCalculator's target for the level, and they are returned as DataItems.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

namespace game
{
  public static class StrangerArmorMaker
  {
    private static ProtoLootOptions armor_melee_;
    private static ProtoLootOptions armor_archer_;
    private static ProtoLootOptions armor_wizard_;

    private static ProtoLootOptions armor_melee
    {
      get
      {
        if (armor_melee_ == null)
        {
          armor_melee_ = G.conf.Get<ProtoLootOptions>("@loot/selector/armor_stranger_melee");
        }
        return armor_melee_;
      }
    }

    private static ProtoLootOptions armor_archer
    {
      get
      {
        if (armor_archer_ == null)
        {
          armor_archer_ = G.conf.Get<ProtoLootOptions>("@loot/selector/armor_stranger_archer");
        }
        return armor_archer_;
      }
    }

    private static ProtoLootOptions armor_wizard
    {
      get
      {
        if (armor_wizard_ == null)
        {
          armor_wizard_ = G.conf.Get<ProtoLootOptions>("@loot/selector/armor_stranger_wizard");
        }
        return armor_wizard_;
      }
    }

    public static List<DataItem> MakeArmorList(uint initial_level, EnumWeaponType weapon_type)
    {
      List<DataItem> result = new List<DataItem>();
      List<ItemAmount> armor_list = RollArmorList(initial_level, weapon_type);
      List<InventoryItem> items = new List<InventoryItem>();
      foreach (ItemAmount armor in armor_list)
      {
        InventoryItem item = LootSpawn.Spawn(armor.proto_id, 1, initial_level, 0);
        items.Add(item);
      }

      // The target uses the same level and class that the items were rolled for.
      uint target_armor = PlayerPowerCalculator.GetArmorForLevel((int)initial_level, weapon_type);
      TweakUpgradeLevelsUntilTargetArmorPoinsReached(items, target_armor);
      foreach (InventoryItem item in items)
      {
        DataItem di = item.ToData();
        di.list = 1;
        result.Add(di);
      }
      return result;
    }

    /// <summary>
    /// Picks a random item each pass and upgrades it. Runs at most 100 passes, so it ends even when
    /// every item is capped at level 5 before the target is reached. An empty item list never
    /// enters the loop.
    /// </summary>
    private static void TweakUpgradeLevelsUntilTargetArmorPoinsReached(List<InventoryItem> inv_items, uint target_armor)
    {
      uint i = 0;
      uint current_armor = CountTotalAmor(inv_items);
      while (i < 100 && inv_items.Count > 0 && current_armor < target_armor)
      {
        i++;
        int index = UnityEngine.Random.Range(0, inv_items.Count);
        InventoryItem item = inv_items[index];
        // A capped item still uses up a pass, so when most pieces are at 5 the 100 passes can run
        // out before the target is reached.
        if (item.level >= 5)
        {
          // Can't upgrade
        }
        else
        {
          item.level++;
          inv_items[index] = item;
          current_armor = CountTotalAmor(inv_items);
        }
      }
    }

    /// <summary>
    /// Sums each item's GetValue(0) as a float and truncates only at the end. Example: pieces worth
    /// 12.9 and 3.4 total 16.3 and count as 16.
    /// </summary>
    private static uint CountTotalAmor(List<InventoryItem> items)
    {
      float amor = 0f;
      for (int i = 0; i < items.Count; i++)
      {
        Armor a = Armor.Make(items[i]);
        amor += a.GetValue(0);
      }
      return (uint)amor;
    }

    /// <summary>
    /// Each category gets its own deep clone because filtering replaces one_of and all in place,
    /// nested groups included. Filtering the shared config would leave later categories only with
    /// items that passed earlier filters, and it would also change the config taken from the cached
    /// selector. The results are appended in the order head, toy, chest, feet, hand, costume.
    /// </summary>
    private static List<ItemAmount> RollArmorList(uint level, EnumWeaponType weapon_type)
    {
      ConfReward config = GetRollArmorConfig(level, weapon_type);
      List<ItemAmount> all_result = new List<ItemAmount>();
      // head
      ConfReward clone = config.DeepClone();
      FilterRollArmorConfigForCategory(clone, EnumEquipmentCategory.HEAD);
      List<ItemAmount> result = RewardGenerator.Generate(clone);
      all_result.AddRange(result);

      // toy (toy)
      clone = config.DeepClone();
      FilterRollArmorConfigForCategory(clone, EnumEquipmentCategory.TOY);
      result = RewardGenerator.Generate(clone);
      all_result.AddRange(result);

      // chest (chest)
      clone = config.DeepClone();
      FilterRollArmorConfigForCategory(clone, EnumEquipmentCategory.CHEST);
      result = RewardGenerator.Generate(clone);
      all_result.AddRange(result);

      // boot (feet)
      clone = config.DeepClone();
      FilterRollArmorConfigForCategory(clone, EnumEquipmentCategory.FEET);
      result = RewardGenerator.Generate(clone);
      all_result.AddRange(result);

      // hand (hands)
      clone = config.DeepClone();
      FilterRollArmorConfigForCategory(clone, EnumEquipmentCategory.HAND);
      result = RewardGenerator.Generate(clone);
      all_result.AddRange(result);

      // costume (costume)
      clone = config.DeepClone();
      FilterRollArmorConfigForCategory(clone, EnumEquipmentCategory.COSTUME);
      result = RewardGenerator.Generate(clone);
      all_result.AddRange(result);

      return all_result;
    }

    /// <summary>
    /// FilterConfigSectionForCategory calls back into this method for nested groups, so the whole
    /// reward tree gets trimmed.
    /// </summary>
    private static void FilterRollArmorConfigForCategory(ConfReward config, EnumEquipmentCategory category)
    {
      config.one_of = FilterConfigSectionForCategory(config.one_of, category);
      config.all = FilterConfigSectionForCategory(config.all, category);
    }

    /// <summary>
    /// An entry with a proto id is kept only if its item exists and lists the category. An entry
    /// without one is a nested group, which is filtered recursively and kept even if it ends up
    /// empty. An empty section is returned as the same list.
    /// </summary>
    private static List<ConfReward> FilterConfigSectionForCategory(List<ConfReward> section, EnumEquipmentCategory category)
    {
      if (section.Count == 0)
      {
        return section;
      }
      List<ConfReward> result = new List<ConfReward>();
      for (int i = 0; i < section.Count; i++)
      {
        if (section[i].proto_id > 0)
        {
          ProtoItem item = G.conf.Get<ProtoItem>(section[i].proto_id);
          if (item != null && item.categories.IndexOf(category) != -1)
          {
            result.Add(section[i]);
          }
        }
        else
        {
          FilterRollArmorConfigForCategory(section[i], category);
          result.Add(section[i]);
        }
      }
      return result;
    }

    private static void FilterConfigAllSectionForCategory(ConfReward config, EnumEquipmentCategory category)
    {
      if (config.all.Count == 0)
      {
        return;
      }
      List<ConfReward> result = new List<ConfReward>();
      for (int i = 0; i < config.all.Count; i++)
      {
        if (config.one_of[i].proto_id > 0)
        {
          ProtoItem item = G.conf.Get<ProtoItem>(config.one_of[i].proto_id);
          if (item != null && item.categories.IndexOf(category) != -1)
          {
            result.Add(config.one_of[i]);
          }
        }
        else
        {
          result.Add(config.one_of[i]);
        }
      }
      config.one_of = result;
    }

    /// <summary>
    /// Picks the first option whose inclusive level range holds the level. With an unknown class or
    /// no match, a new empty ConfReward is returned instead.
    /// </summary>
    private static ConfReward GetRollArmorConfig(uint level, EnumWeaponType weapon_type)
    {
      ProtoLootOptions armor_options = GetAllPossibleArmorForClass(weapon_type);
      if (armor_options == null)
      {
        return new ConfReward();
      }
      for (int i = 0; i < armor_options.items.Count; i++)
      {
        ConfLootOption item = armor_options.items[i];
        if (item.levels[0] <= level && item.levels[1] >= level)
        {
          return item.loot;
        }
      }
      return new ConfReward(); // Empty config
    }

    private static ProtoLootOptions GetAllPossibleArmorForClass(EnumWeaponType weapon_type)
    {
      switch(weapon_type)
      {
      case EnumWeaponType.UNIT_WEAPON_MELEE:
        return armor_melee;
      case EnumWeaponType.UNIT_WEAPON_ARCHER:
        return armor_archer;
      case EnumWeaponType.UNIT_WEAPON_PSI:
        return armor_wizard;
      default:
        // A weapon type not listed here yields null, and GetRollArmorConfig then gives an empty reward.
        return null;
      }
    }

  }
}
