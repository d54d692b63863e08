/*
 * Computes item ratings and upgraded stat values from the upgrades and gold configs. A base rating
 * is built from the item's main stat through CostCalc.CalcRating, plus a rating for each extra
 * modifier. That base rating is multiplied by quality and upgrade multipliers found by exact match
 * in config tables, with 1 used when no entry matches. Upgraded armor values come from per-quality
 * coefficient tables, while upgraded weapon damage is rescaled by a ratio table indexed by loot
 * level. In the rating methods, an upgrade level of 0 stands for the item's own current level.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
    public static class ItemUpgrades
    {
        const float AFFIX_A = 0.15f;
        const float AFFIX_B = 1.5f;

        static ConfUpgrades _upgrade_config = null;
        static ConfGoldCalc _gold_config = null;

        /// <summary>
        /// Both config getters load on first access and keep the result for later calls.
        /// </summary>
        static ConfUpgrades upgrade_config
        {
            get
            {
                if (_upgrade_config == null)
                {
                    _upgrade_config = G.conf.Get<ConfUpgrades>("@config/upgrades");
                }
                return _upgrade_config;
            }
        }
        
        static ConfGoldCalc gold_config
        {
            get
            {
                if (_gold_config == null)
                {
                    _gold_config = G.conf.Get<ConfGoldCalc>("@config/gold");
                }
                return _gold_config;
            }
        }
        
        /// <summary>
        /// Modifiers left out of a weapon's affix sum; the weapon's average damage is rated
        /// separately through CalcWeaponRating.
        /// </summary>
        static List<EnumModifier> weapon_modifiers = new List<EnumModifier>() 
        {
            EnumModifier.override_dps,
            EnumModifier.weapon_atk_speed
        };
        
        /// <summary>
        /// Modifiers left out of an armor's affix sum; armor value enters through the armor rating
        /// curve instead.
        /// </summary>
        static List<EnumModifier> armor_modifiers = new List<EnumModifier>() 
        {
            EnumModifier.armor_value,
            EnumModifier.block_percent_delta
        };
        
        /// <summary>
        /// Empty, so every modifier of other equipment counts toward its rating.
        /// </summary>
        static List<EnumModifier> artefact_modifiers = new List<EnumModifier>() 
        {
        };

        /// <summary>
        /// Base rating × quality multiplier × upgrade multiplier, rounded up: base 40 with
        /// multipliers 1.5 and 1.2 gives 72. CompareInventoryItems uses this rating to break ties.
        /// </summary>
        public static uint GetRating(InventoryItem item, int upgrade_level = 0)
        {
            float rating = GetBaseRating(upgrade_level, item) * GetRatingMult(item, upgrade_level);
            return (uint)Mathf.Ceil(rating);
        }

        public static uint GetFullRatingForRecipe(InventoryItem item, int upgrade_level = 0)
        {
            uint base_rating = GetBaseRating(upgrade_level, item);
            float mult = GetRatingMult(item, upgrade_level);
            float deltaMult = GetRatingMultDelta(item, upgrade_level);
            // The same product as GetRating, further scaled by the stat-dependent delta from
            // CostCalc.CalcUpgradeMultDelta, which is 1 for anything other than armor, weapons and
            // mana jewels.
            float _rating = (GetBaseRating(upgrade_level, item) * GetRatingMult(item, upgrade_level) * GetRatingMultDelta(item, upgrade_level));

            return (uint)Mathf.Ceil(_rating);
        }

        public static uint GetBaseRating(int upgrade_level, InventoryItem item)
        {
            // Only exactly 0 is replaced by the item's level here; a negative level passes
            // through, whereas the multiplier methods also replace negatives.
            if (upgrade_level == 0) 
            {
                upgrade_level = (int)item.level;
            }
            
            uint rating = 0;
            // equipment modifiers rating
            // note: do not use proto.modifiers - it does not fit for enchanted items
            if (item.proto is ProtoArmor) 
            {
                rating += GetModifiersRating(item, armor_modifiers);
                
                Armor armor = Armor.Make(item);
                float armor_value = armor.GetValue(upgrade_level);
                // Armor value is squared before it meets the armor rating curve, so doubling the
                // armor quadruples the curve's input.
                return rating + CostCalc.CalcRating(gold_config.rating.armor, Mathf.Pow(armor_value,2));
            } 
            else if (item.proto is ProtoWeapon) 
            {
                rating += GetModifiersRating(item, weapon_modifiers);
                Weapon weapon = Weapon.Make(item);
                return rating + CostCalc.CalcWeaponRating(weapon.GetAvgDamage(upgrade_level));
            }
            else if (item.proto is ProtoEquipment)
            {
                // Checked after the armor and weapon branches, so only equipment that is neither
                // reaches it; its rating is the sum over all its modifiers.
                return GetModifiersRating(item, artefact_modifiers);
            }
            else if (item.proto is ProtoGem)
            {
                var gem = item.proto as ProtoGem;
                // Reads the entry for this level, so that index must exist in gem.levels; a zero
                // result is raised to 1.
                var _rating = rating + gem.levels[upgrade_level].rating;

                return _rating <= 0 ? 1 : _rating;
            }
            else if (item.proto is ProtoManaJewel)
            {
                ManaJewel _jewel = ManaJewel.Make(item);
                return rating + CostCalc.CalcManaRating(_jewel.Mana);
            }
            return rating;
        }

        /// <summary>
        /// Returns 1 for item kinds without a stat curve, and also when the stat is at or below the
        /// curve's min_value.
        /// </summary>
        private static float GetRatingMultDelta(InventoryItem item, int upgrade_level)
        {
            upgrade_level = upgrade_level <= 0 ? (int)item.level : upgrade_level;

            if (item.proto is ProtoArmor)
            {
                Armor armor = Armor.Make(item);
                float armor_value = armor.GetValue(upgrade_level);
                return CostCalc.CalcUpgradeMultDelta(gold_config.rating.armor, Mathf.Pow(armor_value, 2));
            }
            else if (item.proto is ProtoWeapon)
            {
                Weapon weapon = Weapon.Make(item);
                return CostCalc.CalcUpgradeMultDelta(gold_config.rating.weapon, weapon.GetAvgDamage(upgrade_level));
            }
            else if (item.proto is ProtoManaJewel)
            {
                ManaJewel _jewel = ManaJewel.Make(item);
                return CostCalc.CalcUpgradeMultDelta(gold_config.rating.mana, _jewel.Mana);
            }

            return 1f;
        }
        
        private static float GetRatingMult(InventoryItem item, int upgrade_level)
        {
            return GetRatingQualityMult(item) * GetRatingUpgradeMult(item, upgrade_level);
        }
        
        private static float GetRatingQualityMult(InventoryItem item)
        {
            // Gems and other items use separate quality tables, and the first entry whose quality
            // matches the proto's wins.
            if (item.proto is ProtoGem)
            {
                for (int i = 0; i < upgrade_config.ability_quality_mult.Count; i++)
                {
                    ConfRatingQualityMult conf = upgrade_config.ability_quality_mult[i];
                    if (conf.quality == item.proto.quality)
                    {
                        return conf.mult;
                    }
                }
            }
            else
            {
                for (int i = 0; i < upgrade_config.item_quality_mult.Count; i++)
                {
                    ConfRatingQualityMult conf = upgrade_config.item_quality_mult[i];
                    if (conf.quality == item.proto.quality)
                    {
                        return conf.mult;
                    }
                }
            }

            return 1f;
        }

        private static float GetRatingUpgradeMult(InventoryItem item, int upgrade_level)
        {
            upgrade_level = upgrade_level <= 0 ? (int)item.level : upgrade_level;
            // Gems take their multiplier from their evolve class rather than from the upgrade
            // level.
            if (item.proto is ProtoGem)
            {
                return GetAbilityEvolveRatingMult(item);
            }
            else
            {
                for (int i = 0; i < upgrade_config.item_upgrade_mult.Count; i++)
                {
                    var conf = upgrade_config.item_upgrade_mult[i];
                    if (conf.level == upgrade_level)
                    {
                        return conf.mult;
                    }
                }
            }

            return 1f;
        }

        public static float GetAbilityEvolveRatingMult(InventoryItem item)
        {
            if (item.proto is ProtoGem)
            {
                var proto_gem = item.proto as ProtoGem;
                // Matches the proto's evolve_class against the level field of the
                // ability_evolve_mult entries.
                uint evolve_class = proto_gem.evolve_class;
                for (int i = 0; i < upgrade_config.ability_evolve_mult.Count; i++)
                {
                    ConfRatingUpgradeMult conf = upgrade_config.ability_evolve_mult[i];
                    if (conf.level == evolve_class)
                    {
                        return conf.mult;
                    }
                }
            }

            return 1f;
        }

        public static bool ContainsModifier(List<EnumModifier> list, EnumModifier val)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == val)
                {
                    return true;
                }
            }

            return false;
        }
        
        /// <summary>
        /// Sums affix ratings as floats and truncates once, so three affixes of 2.6 each give 7.8,
        /// stored as 7. Modifiers are always read through GetAllModifiers(0), whatever upgrade
        /// level the caller asked for.
        /// </summary>
        static uint GetModifiersRating(InventoryItem item, List<EnumModifier> skip_modifiers)
        {
            float rating = 0;
            HList<ConfModifier> modifiers = item.GetAllModifiers(0);
            for (int i = 0; i < modifiers.Count; i++)
            {
                ConfModifier affix = modifiers[i];
                if (ContainsModifier(skip_modifiers, affix.type))
                {
                    continue;
                }
                rating += CalcModifierRating(item, affix.type);
            }
            return (uint)rating;
        }

        /// <summary>
        /// An affix rating depends only on the item's loot level fed to the affix curve. It is
        /// scaled by the multiplier of the first affix_rating entry for this modifier type, or left
        /// unscaled when no entry matches.
        /// </summary>
        static float CalcModifierRating(InventoryItem item, EnumModifier modifier_type)
        {
            for (int i = 0; i < gold_config.affix_rating.Count; i++)
            {
                var conf = gold_config.affix_rating[i];
                if (conf.modifier == modifier_type)
                {
                    return ((float)CostCalc.CalcRating(gold_config.rating.affix, (int)item.loot_level) * conf.mult);
                }
            }
            return (float)CostCalc.CalcRating(gold_config.rating.affix, (int)item.loot_level);
        }

        /// <summary>
        /// Level 0 returns the base armor. Level n multiplies it by coeffs[n − 1] when the spec has
        /// that many entries, otherwise leaves it unscaled, and then rounds up: base 10 with
        /// coefficient 1.25 gives 12.5, returned as 13.
        /// </summary>
        public static uint GetArmorBaseValue(Armor armor, int level)
        {
            if (level == 0)
            {
                return (uint)armor.base_armor;
            }

            float baseVal = (float)armor.base_armor;

            ConfArmorUpgradeSpec spec = FindArmorUpdateSpec(armor.proto);
            if (spec.coeffs.Count >= level)
            {
                baseVal *= spec.coeffs[level-1];    
            }

            return (uint)Mathf.Ceil(baseVal);
        }

        /// <summary>
        /// Upgrade level n reads spec.levels[n − 1], a number of loot levels to add, and returns
        /// the base damage when that is missing or 0. Otherwise the damage is scaled as if the
        /// item's loot level, clamped to 1..30, were that many levels higher.
        /// </summary>
        public static ConfRange GetWeaponBaseValue(Weapon weapon, int level)
        {
            if (level == 0)
            {
                return weapon.base_damage;
            }

            ConfWeaponUpgradeSpec spec = FindWeaponUpdateSpec(weapon.proto);

            uint delta_levels = 0;
            if (spec.levels.Count >= level)
            {
                delta_levels = spec.levels[level-1];    
            }

            if (delta_levels == 0)
            {
                return weapon.base_damage;
            }

            int item_level = Mathf.Clamp((int)weapon.item.loot_level, 1, 30);
            float ratio = FindWeaponUpgradeRatio(item_level, (int)delta_levels);

            return weapon.base_damage.Multiply(ratio);
        }

        /// <summary>
        /// Returns the loot levels that upgrade level n adds, or 0 for level 0 or for a level past
        /// the end of the spec; the armor version below works the same way.
        /// </summary>
        public static int GetWeaponUpgradeDeltaLevels(Weapon weapon, int level)
        {
            if (level == 0)
            {
                return 0;
            }

            ConfWeaponUpgradeSpec spec = FindWeaponUpdateSpec(weapon.proto);
            if (spec.levels.Count >= level)
            {
                return (int)spec.levels[level - 1];    
            }
            return 0;
        }

        public static int GetArmorUpgradeDeltaLevels(Armor armor, int level)
        {
            if (level == 0)
            {
                return 0;
            }

            ConfArmorUpgradeSpec spec = FindArmorUpdateSpec(armor.proto);
            if (spec.levels.Count >= level)
            {
                return (int)spec.levels[level-1];    
            }
            return 0;
        }

        public static uint GetArmorUpgradesCount(ProtoArmor proto)
        {
            return FindArmorUpdateSpec(proto).upgrades;
        }

        /// <summary>
        /// The count includes the unupgraded level, so a spec with 3 upgrades gives 4 levels.
        /// </summary>
        public static uint GetArmorLevelsCount(ProtoArmor proto)
        {
            return GetArmorUpgradesCount(proto) + 1;
        }

        public static uint GetWeaponLevelsCount(ProtoWeapon proto)
        {
            return FindWeaponUpdateSpec(proto).upgrades + 1;
        }

        /// <summary>
        /// Returns the first spec whose quality matches the proto's, or null when none does.
        /// </summary>
        static ConfArmorUpgradeSpec FindArmorUpdateSpec(ProtoArmor proto)
        {
            for (int i = 0; i < upgrade_config.armor_upgrades.Count; ++i)
            {
                if (upgrade_config.armor_upgrades[i].quality == proto.quality)
                {
                    return upgrade_config.armor_upgrades[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The same lookup over the weapon specs.
        /// </summary>
        static ConfWeaponUpgradeSpec FindWeaponUpdateSpec(ProtoWeapon proto)
        {
            for (int i = 0; i < upgrade_config.weapon_upgrades.Count; ++i)
            {
                if (upgrade_config.weapon_upgrades[i].quality == proto.quality)
                {
                    return upgrade_config.weapon_upgrades[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Divides the table entry at index level + delta − 1, capped at the last entry, by the
        /// entry at index level − 1. Example: level 5 with delta 2 divides entry 6 by entry 4,
        /// which are the ratios for loot levels 7 and 5. The table needs at least level entries.
        /// </summary>
        static float FindWeaponUpgradeRatio(int level, int delta_levels)
        {
            float base_ratio = upgrade_config.weapon_upgrades_ratio[level-1];
            int to_level = level + delta_levels - 1;
            if (to_level >= upgrade_config.weapon_upgrades_ratio.Count)
            {
                to_level = upgrade_config.weapon_upgrades_ratio.Count - 1;
            }
            float to_ratio = upgrade_config.weapon_upgrades_ratio[to_level];

            return to_ratio / base_ratio;
        }
    }
}
