/*
 * Rates how hard a dungeon level is for the current player by comparing levels implied by the
 * player's stats with the requested level. Effective hit points and DPS are each turned into a
 * level through config threshold lists, using the melee or ranged list depending on the weapon.
 * Each level is offset by the requested level and the dungeon's difficulty adjust, then scaled.
 * The results are matched against config items to pick titled difficulty entries. GetDifficulty
 * must run first because it sets the level the helpers read, and it fills all three public
 * results. The config is loaded once and cached statically for all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace game
{
	public class LocationComplexityAnalizer
	{
		BaseDungeon dungeon_;
		uint level_;

		/// <summary>
		/// Static cache shared by every instance, filled on first access of conf.
		/// </summary>
		static ConfLocationLevelDifficulty	conf_ = null;

		public LocationDifficulty	armor_difficulty;
		public LocationDifficulty	weapon_difficulty;
		public LocationDifficulty	avg_difficulty;

		static ConfLocationLevelDifficulty	conf {
			get {
				if (conf_ == null) {
					conf_ = G.conf.Get<ConfLocationLevelDifficulty>("@config/level_difficulty");
				}
				return conf_;
			}
		}


		public LocationComplexityAnalizer(BaseDungeon dungeon)
		{
			dungeon_ = dungeon;
		}

		LocationDifficulty		FindArmorDifficulty()
		{
			float	delta_level = findPlayerArmorDeltaLevel();

			// The last item in list order whose threshold the delta reaches wins; if none does,
			// the first item is used, so conf.items must not be empty.
			ConfLocationLevelDifficultyItem	diff = conf.items[0];

			foreach (var item in conf.items) {
				if (delta_level >= item.delta_armor) {
					diff = item;
				}
			}

			LocationDifficulty	ret = new LocationDifficulty();
			// The armor and weapon ratings take equip_title, while the total rating takes title.
			ret.title = diff.equip_title;
            ret.type = diff.type;

			return ret;
		}

		LocationDifficulty		FindWeaponDifficulty()
		{
			float	delta_level = findPlayerWeaponDeltaLevel();

			ConfLocationLevelDifficultyItem	diff = conf.items[0];
				
			foreach (var item in conf.items) {
				if (delta_level >= item.delta_weapon) {
					diff = item;
				}
			}

			LocationDifficulty	ret = new LocationDifficulty();
			ret.title = diff.equip_title;
            ret.type = diff.type;

			return ret;
		}

		LocationDifficulty		FindTotalDifficulty()
		{
			// The total adds the two already scaled deltas and compares the sum against
			// delta_total.
			float	delta_level = findPlayerWeaponDeltaLevel() + findPlayerArmorDeltaLevel();

			ConfLocationLevelDifficultyItem	diff = conf.items[0];

			foreach (var item in conf.items) {
				if (delta_level >= item.delta_total) {
					diff = item;
				}
			}

			LocationDifficulty	ret = new LocationDifficulty();
			ret.title = diff.title;
            ret.type = diff.type;

			return ret;
		}

		float	findPlayerArmorDeltaLevel()
		{
			float	res_physical = G.self.player.combat.GetDamageReduction(level_);
			// Effective HP is max HP divided by the unreduced fraction; for example, 1000 HP at
			// 0.5 reduction gives 2000.
			float	baseHp = (float)G.self.player.combat.HP_MAX / (1.0f - res_physical);

			List<uint>	ehp2levels = conf.ehp2levels_ranged;

			if (G.self.player.combat.weapon.GetAttackType() == EnumWeaponType.MELEE) {
				ehp2levels = conf.ehp2levels_melee;
			}
			
			// The level is the 1-based index of the last threshold the value reaches, and 1 if
			// none. For example, thresholds 500, 1500, 3000 with 2000 EHP give 2.
			int	level_from_hp = 1;
			for (int i = 0; i < ehp2levels.Count; i++) {
				uint	level_hp = ehp2levels[i];
				if (baseHp >= level_hp) {
					level_from_hp = i + 1;
				}
			}
			
			// With level_ 3 and an adjust of 0, a level of 2 gives a delta of -1 before scaling by
			// armor_delta_ratio.
			float	delta_level = level_from_hp - level_ - dungeon_.GetCurrentDifficultyLevelAdjust();

			return delta_level * conf.armor_delta_ratio;
		}

		float	findPlayerWeaponDeltaLevel()
		{
			// Uses the same threshold scheme as the armor level, with DPS in place of effective
			// HP.
			float dps = G.self.player.combat.GetDPS();

			int	level_from_dps = 1;
			
			List<float>	wpn2levels = conf.weapon2levels_ranged;

			if (G.self.player.combat.weapon.GetAttackType() == EnumWeaponType.MELEE) {
				wpn2levels = conf.weapon2levels_melee;
			}

			for (int i = 0; i < wpn2levels.Count; i++) {
				float	level_dps = wpn2levels[i];
				if (dps >= level_dps) {
					level_from_dps = i + 1;
				}
			}
			
			float	delta_level = level_from_dps - level_ - dungeon_.GetCurrentDifficultyLevelAdjust();

			return delta_level * conf.weapon_delta_ratio;
		}

		public	EnumLevelRelativeDifficulty	GetDifficulty(uint	level)
		{
			// Must be set before the Find calls, since the delta helpers subtract level_.
			level_ = level;
			armor_difficulty = FindArmorDifficulty();
			weapon_difficulty = FindWeaponDifficulty();
			avg_difficulty = FindTotalDifficulty();

			return avg_difficulty.type;
		}

		/// <summary>
		/// Returns the melee DPS threshold for a 1-based level, clamped to the last entry; for
		/// example, level 5 on a three-entry table reads index 2, and level 0 returns 0.
		/// </summary>
		public static	float	GetMeleeWeaponLevelDps(uint level)
		{
			if (level <= 0) {
				return 0.0f;
			}

			if (conf.weapon2levels_melee.Count < level) {
				level = (uint)conf.weapon2levels_melee.Count;
			}
			
			return conf.weapon2levels_melee [(int)level - 1];
		}

	}

	/// <summary>
	/// Defaults to an empty title and AVERAGE when no lookup fills it.
	/// </summary>
	public class LocationDifficulty {
        public string title = string.Empty;
		public EnumLevelRelativeDifficulty type = EnumLevelRelativeDifficulty.AVERAGE;
	}
}
