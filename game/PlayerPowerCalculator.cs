/*
 * Works out a player power level from a combat unit's armor and weapon DPS, using per-level
 * threshold tables from the level-difficulty config with separate melee and ranged variants. Armor
 * is turned into a level, that level into an unadjusted effective-HP value, and that value back
 * into a level through the adjusted EHP table. Weapon DPS maps to a level directly. GetLevel
 * averages the two levels, and CalcPlayerLevel uses the result to raise a given base level. The
 * config is loaded on first use and shared by all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace game
{
    public class PlayerPowerCalculator
    {
        CombatUnit combat_;
        static ConfLocationLevelDifficulty conf_;

        public PlayerPowerCalculator(CombatUnit combat)
        {
            combat_ = combat;
        }

        #region Configs

        /// <summary>
        /// Loaded once and cached in a static field, so every calculator reads the same config.
        /// </summary>
        static ConfLocationLevelDifficulty conf {
            get {
                if (conf_ == null)
                    conf_ = G.conf.Get<ConfLocationLevelDifficulty>("@config/level_difficulty");
                return conf_;
            }
        }


        #endregion

        public static uint GetNotAdjustedEHpValue(uint level, EnumWeaponType weapon_type)
        {
            List<uint> ehphit_not_adjusted;

            if (weapon_type == EnumWeaponType.MELEE)
                ehphit_not_adjusted = conf.ehp2levels_melee_no_adjust;
            else
                ehphit_not_adjusted = conf.ehp2levels_ranged_no_adjust;

            // Levels above the table length use the last entry. The level is 1-based, so it must
            // be at least 1 and the table must not be empty.
            if (level > ehphit_not_adjusted.Count)
                level = (uint)ehphit_not_adjusted.Count;

            return ehphit_not_adjusted[(int)level-1];
        }

        public static uint GetAdjustedEhpLevel(uint non_adjusted_ehp, EnumWeaponType weapon_type)
        {
            int adjustedEhpLevel = 1;

            List<uint> ehp;

            if (weapon_type == EnumWeaponType.MELEE)
                ehp = conf.ehp2levels_melee;
            else
                ehp = conf.ehp2levels_ranged;

            // The scan does not stop at the first match, so the last threshold reached wins. For
            // example, with thresholds [10, 20, 30] a value of 25 gives level 2, and a value below
            // 10 keeps level 1.
            for (int i = 0; i < ehp.Count; i++)
            {
                uint ehpValue = ehp[i];

                if (non_adjusted_ehp >= ehpValue)
                {
                    adjustedEhpLevel = i + 1;
                }
            }

            return (uint)adjustedEhpLevel;
        }

        public static uint GetArmorForLevel(int level, EnumWeaponType weapon_type)
        {
            List<uint> armor;

            if (weapon_type == EnumWeaponType.MELEE)
                armor = conf.armor2levels_melee;
            else
                armor = conf.armor2levels_ranged;

            // Levels outside 1 to Count give 0 rather than an index error.
            if (armor.Count >= level && level > 0)
            {
                return armor[level - 1];
            }

            return 0;
        }

        public static float GetFullDPSForLevel(int level, EnumWeaponType weapon_type)
        {
            List<float> dps;

            if (weapon_type == EnumWeaponType.MELEE)
                dps = conf.weapon2levels_melee;
            else
                dps = conf.weapon2levels_ranged;

            if (dps.Count >= level && level > 0)
            {
                return dps[level - 1];
            }
            return 0;
        }

        public static float GetNonAdjustedDPSForLevel(int level, EnumWeaponType weapon_type)
        {
            List<float> dps;

            if (weapon_type == EnumWeaponType.MELEE)
                dps = conf.weapon2levels_melee_no_adjust;
            else
                dps = conf.weapon2levels_ranged_no_adjust;

            if (dps.Count >= level && level > 0)
            {
                return dps[level - 1];
            }
            return 0;
        }

        #region Nested functions

        uint GetArmorLevelNotAdjusted()
        {
            int levelArmor = 1; //у базы всегда 1 уровень -- т.е. первый уровень ==1.

            List<uint> armor;

            if (combat_.weapon.GetAttackType() == EnumWeaponType.MELEE)
                armor = conf.armor2levels_melee;
            else
                armor = conf.armor2levels_ranged;

            for (int i = 0; i < armor.Count; i++)
            {
                uint armorValue = armor[i];

                if (combat_.armor >= armorValue)
                {
                    levelArmor = i + 1;
                }
            }

            return (uint)levelArmor;
        }

        int GetWeaponLevel()
        {
            float dpsMin = combat_.GetDPS();

            // Two-handed weapons are rated 10% higher, so a DPS of 100 is compared as 110.
            if (combat_.weapon.proto.categories.IndexOf(EnumEquipmentCategory.TWO_HANDED) != -1)
                dpsMin *= 1.1f;

            int levelDmg = 1;

            List<float> arrayFinal;

            if (combat_.weapon.GetAttackType() == EnumWeaponType.MELEE)
                arrayFinal = conf.weapon2levels_melee;
            else
                arrayFinal = conf.weapon2levels_ranged;

            for (int i = 0; i < arrayFinal.Count; i++)
            {
                float dpsValue = arrayFinal[i];
                if (dpsMin >= dpsValue)
                {
                    levelDmg = i + 1;
                }
            }

            return levelDmg;
        }

        uint GetAdjustedArmorLevel()
        {
            EnumWeaponType attackType = combat_.weapon.GetAttackType();

            uint levelArmor;

            levelArmor = GetArmorLevelNotAdjusted();

            // Armor is converted through effective HP so that it can be compared on the adjusted
            // scale used by GetAdjustedEhpLevel.
            uint ehpNotAdjusted = GetNotAdjustedEHpValue(levelArmor, attackType);

            uint levelArmorAdjusted = GetAdjustedEhpLevel(ehpNotAdjusted, attackType);

            return levelArmorAdjusted + 1;
        }
        #endregion
        
        public uint GetLevel()
        {
            // Math.Round rounds halves to even: an armor level of 4 and a weapon level of 3 give
            // 3.5, which rounds to 4, while 2.5 rounds to 2.
            float levelAvarage = (GetAdjustedArmorLevel() + GetWeaponLevel()) / 2f;

            uint armorWeaponLevelAvarage = (uint)Math.Round(levelAvarage);

            // The lower bound is xp_level and the upper bound is the average itself, so the result
            // is the larger of the two.
            return (uint)Mathf.Clamp(armorWeaponLevelAvarage, combat_.xp_level, armorWeaponLevelAvarage);
        }

        public static int CalcPlayerLevel(int base_level)
        {
            PlayerPowerCalculator calc = new PlayerPowerCalculator(G.self.player.combat);
            int playerLvl = (int)calc.GetLevel();

            var dif = ((int) playerLvl - (int) base_level);
            // A player no more than one level above the base gets the base level unchanged.
            if (dif <= 1)
                return base_level;

            // Only 70% of the gap is added. For example, base 10 and player 14 give a gap of 4,
            // then 2.8, which rounds to 3, for a result of 13.
            playerLvl = base_level + Mathf.RoundToInt(dif * 0.7f);
            return playerLvl;
        }
    }
}
