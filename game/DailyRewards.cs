/*
 * Keeps a month-long list of daily rewards, one per day. It advances one step each time the game
 * day changes. Refresh compares the stored current_day with today. When the month changes, it
 * first rebuilds the list from the table that fits the player's level, and then unlocks the next
 * locked reward. OnChange tells listeners that the list or a state has changed. current_day and
 * the rewards are kept through Save and Load.
 */
using game.proto;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace game
{
	public static class DailyRewards
	{
		static ConfDailyRewards conf_;
		static List<DailyReward> rewards = new List<DailyReward>(32); // beware - starts from date of first usage!!!

		public static Action OnChange;

		private static ConfDailyRewards conf
		{
			get
			{
				if (conf_ == null)
				{
					conf_ = G.conf.Get<ConfDailyRewards>("@config/daily_rewards");
				}
				return conf_;
			}
		}

		static EnumEquipmentCategory[] weapons = new EnumEquipmentCategory[]
		{
			EnumEquipmentCategory.weapon,
			EnumEquipmentCategory.staff,
			EnumEquipmentCategory.missile,
		};

		/// <summary>
		/// Defaults to all zeros until Load or Refresh sets it. A real month is 1–12, so the first
		/// Refresh always rebuilds the list.
		/// </summary>
		public static MonthDay current_day { get; private set; }

		public static int Count
		{
			get
			{
				return rewards.Count;
			}
		}

		public static DailyReward Get(int i)
		{
			return rewards[i];
		}

		/// <summary>
		/// Only one reward unlocks per call, even if several days have passed. For example, stored
		/// raw 100 in month 3 and today raw 101 in month 4 means the list is rebuilt and its first
		/// reward unlocked.
		/// </summary>
		public static void Refresh()
		{
			if (G.self == null || G.self.curr_loc == null || G.self.player == null)
				return;

			MonthDay today = MonthDay.FromStamp(G.time_stamp);

			if (today.raw > current_day.raw)
			{
				if (today.month != current_day.month)
				{
					GenerateRewards();
				}
				UnlockNext();
				current_day = today;
			}
		}

		/// <summary>
		/// Picks the first table whose max_level is at least the player's level, otherwise the last
		/// table. With max levels 10, 20 and 30, a level-15 player gets the second table.
		/// </summary>
		static ConfDailyRewardsTable SelectTable()
		{
			for (int i = 0; i < conf.tables.Count; ++i)
			{
				if (G.self.player.xp.level <= conf.tables[i].max_level)
				{
					return conf.tables[i];
				}
			}
			return conf.tables[conf.tables.Count - 1];
		}

		/// <summary>
		/// Falls back to the last reward entry when no entry matches the weapon.
		/// </summary>
		static ItemAmountForWeapon SelectForWeapon(ConfDailyReward c, EnumEquipmentCategory weapon)
		{
			for (int i = 0; i < c.reward.Count; ++i)
			{
				if( c.reward[i].wpn == weapon )
				{
					return c.reward[i];
				}
			}
			return c.reward[c.reward.Count - 1];
		}

		/// <summary>
		/// Returns the first category of the equipped weapon that is weapon, staff or missile. If
		/// none is, it returns weapon.
		/// </summary>
		static EnumEquipmentCategory GuessPlayerWeapon()
		{
			ProtoWeapon weapon = G.self.player.equipment.GetWeapon();
			for (int i = 0; i < weapon.categories.Count; ++i)
			{
				int pos = Array.IndexOf<EnumEquipmentCategory>(weapons, weapon.categories[i]);
				if (pos >= 0)
				{
					return weapons[pos];
				}
			}
			return EnumEquipmentCategory.weapon;
		}

		static void GenerateRewards()
		{
			UI.Close<DailyRewardUI>();
			rewards.Clear();

			MonthInfo last_month = MonthInfo.GetCurrent();
			ConfDailyRewardsTable table = SelectTable();

			// The value 0 marks "not chosen yet". Each choice is then made once per rebuild and
			// reused for every later day with the same filter.
			EnumEquipmentCategory this_month_weapon = 0;
			EnumEquipmentCategory guessed_player_weapon = 0;

			// Makes one reward per table row, capped at the number of days in the current month.
			for (int i = 0; i < table.items.Count && i < last_month.days_in_month; ++i)
			{
				ConfDailyReward type = table.items[i];
				ItemAmountForWeapon fa = new ItemAmountForWeapon();
				// нам нужны:
				//  - один целевой
				if (type.filter == EnumDailyRewardFilter.NONE)
				{
					fa = type.reward[UnityEngine.Random.Range(0, type.reward.Count)];
				}
				//  - ролл из весовых
				//  - равно распределённый ролл оружия
				else if (type.filter == EnumDailyRewardFilter.RANDOM)
				{
					if (this_month_weapon == 0)
					{
						this_month_weapon = weapons[UnityEngine.Random.Range(0, weapons.Length)];
					}
					fa = SelectForWeapon(type, this_month_weapon);
				}
				else if (type.filter == EnumDailyRewardFilter.PLAYER)
				{
					if (guessed_player_weapon == 0)
					{
						guessed_player_weapon = GuessPlayerWeapon();
					}
					fa = SelectForWeapon(type, guessed_player_weapon);
				}

				// A force_loot_level of zero or below means the player's current level is used.
				uint lvl = type.force_loot_level <= 0 ? (uint)G.self.player.xp.level : (uint)type.force_loot_level;
				InventoryItem item = LootSpawn.CreateItem(fa.proto_id, fa.amount, lvl, 0);
				if (item.proto is ProtoLockbox)
				{
					LockboxRewards.Register(ref item);
				}
				rewards.Add(new DailyReward(item));
			}
			if (OnChange != null)
				OnChange();
		}

		public static void Save(List<DataItem> data)
		{
			G.self.pmemory.Set(new VarName("DAILY_REWARDS_CURRENT_DAY_RAW"), current_day.raw);
			G.self.pmemory.Set(new VarName("DAILY_REWARDS_CURRENT_DAY_DAY"), current_day.day);
			G.self.pmemory.Set(new VarName("DAILY_REWARDS_CURRENT_DAY_MON"), current_day.month);

			for (int i = 0; i < rewards.Count; ++i)
			{
				data.Add(rewards[i].Save(i));
			}
		}

		public static void Load(List<DataItem> data)
		{
			rewards.Clear();
			for (int i = 0; i < data.Count; ++i)
			{
				DataItem item = data[i];
				// Only entries saved under the daily_reward list are taken. Other items in the
				// same data are skipped.
				if (item.list != (uint)EnumItemList.daily_reward)
					continue;
				rewards.Add(DailyReward.Load(item));
			}
			current_day = new MonthDay // хотим чтобы дефолт был нулевой
			{
				raw = (int)G.self.pmemory.GetOr(new VarName("DAILY_REWARDS_CURRENT_DAY_RAW"), 0),
				day = (int)G.self.pmemory.GetOr(new VarName("DAILY_REWARDS_CURRENT_DAY_DAY"), 0),
				month = (int)G.self.pmemory.GetOr(new VarName("DAILY_REWARDS_CURRENT_DAY_MON"), 0),
			};
		}

		/// <summary>
		/// Unlocks only the first LOCKED reward and marks the daily-reward offer as fresh. It does
		/// nothing when none is locked.
		/// </summary>
		public static void UnlockNext()
		{
			for (uint i = 0; i < rewards.Count; ++i)
			{
				if (rewards[(int)i].state == DailyReward.State.LOCKED)
				{
					rewards[(int)i].Unlock();
					uint offer_id = G.conf.ValidID("@script/offer/daily_reward");
					SpecialOffers.SetFresh(offer_id, true);
					return;
				}
			}
		}

		/// <summary>
		/// Counts only UNLOCKED rewards. Claimed ones are not included.
		/// </summary>
		public static uint CountUnlocked()
		{
			uint unlocked = 0;

			for (uint i = 0; i < rewards.Count; ++i)
			{
				if (rewards[(int)i].IsUnlocked())
				{
					++unlocked;
				}
			}
			return unlocked;
		}

		public static void DebugReset()
		{
		}

		/// <summary>
		/// Rebuilds the list and unlocks one reward per day of the month so far. On the 5th, the
		/// first five are unlocked, capped by the list size. Setting current_day to today stops a
		/// Refresh on the same day from unlocking again.
		/// </summary>
		public static void EmergencyRestore()
		{
			rewards.Clear();
			GenerateRewards();
			MonthDay today = MonthDay.FromStamp(G.time_stamp);
			MonthInfo last_month = MonthInfo.GetCurrent();
			for (int i = 0; i < today.day && i < rewards.Count && i < last_month.days_in_month; ++i)
			{
				UnlockNext();
			}
			current_day = today;
		}
	}
}
