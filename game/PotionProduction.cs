/*
 * Tracks potion crafting jobs in a limited number of slots, plus at most one upgrade job, and
 * keeps a static crafting level, xp and recipe list. NewJob and StartUpgrade stamp each job with
 * the next id and the current time stamp, register a local notification and fire OnChange. Once
 * the upgrade job reports ready, Update calls PerformUpgrade, which pushes every crafting job's
 * start forward by the upgrade's elapsed time, raises the level and empties the upgrade list. Save
 * and Load round-trip the upgrade, the jobs and the empty slots as DataItems, and Load restores
 * ids to the largest loaded id so new ids follow on from it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace game
{
	public class PotionProduction : MonoBehaviour, IReleasable, IReusable
	{
		/// <summary>
		/// Listeners are fired after every change to jobs, the upgrade or the slot count, and Purge
		/// drops them all.
		/// </summary>
		public delegate void OnChangeCb();
		public OnChangeCb OnChange;

		/// <summary>
		/// Both lists are created here, so Purge, Load and the queries can use them without null
		/// checks.
		/// </summary>
		private PotionProduction()
		{
			jobs = new List<RecipeJob>();
			upgrade = new List<RecipeJob>();
		}

		/// <summary>
		/// Upper bound on TOTAL_SLOTS, enforced through UpgradeSlotsCount.
		/// </summary>
		public static readonly int MAX_SLOTS = 3;
		/// <summary>
		/// Usable crafting slots: Purge resets this to 1, UpgradeSlots adds one, and Load only ever
		/// raises it to the number of saved job entries.
		/// </summary>
		public int TOTAL_SLOTS { get; private set; }

		public List<RecipeJob> jobs { get; private set; }
		public List<RecipeJob> upgrade { get; private set; }
		public bool is_upgrading { get { return upgrade != null && upgrade.Count > 0; } }
		/// <summary>
		/// Last id handed out. Ids are pre-incremented, so the first job after Purge gets id 1.
		/// </summary>
		uint ids = 0;

		/// <summary>
		/// Returns the component to its fresh state before it goes back to the pool, which
		/// OnRelease relies on.
		/// </summary>
		public void Purge()
		{
			OnChange = null;
			ids = 0;
			jobs.Clear();
			upgrade.Clear();
			TOTAL_SLOTS = 1;
		}

		public void OnRelease()
		{
			Purge();
		}

		public bool CanAddNewJob()
		{
			return jobs.Count < TOTAL_SLOTS;
		}

		public bool HasJobDone()
		{
			for (int i = 0; i < jobs.Count; i++)
				if (jobs[i].ready)
					return true;
			return false;
		}

		/// <summary>
		/// Returns null without side effects when every slot is taken. Only crafting jobs commit
		/// town items; StartUpgrade does not.
		/// </summary>
		public RecipeJob NewJob(ProtoRecipe proto)
		{
			if (!CanAddNewJob())
				return null;

			RecipeJob job = new RecipeJob();
			job.id = ++ids;
			job.proto = proto;
			job.start_stamp = (uint)G.time_stamp;
			jobs.Add(job);

			Notify.AddLocal(job);
			G.CommitOwnedItemsInTown();
			if (OnChange != null)
				OnChange();
			return job;
		}

		/// <summary>
		/// Only one upgrade can run at a time, and it does not take up a crafting slot.
		/// </summary>
		public RecipeJob StartUpgrade(ProtoRecipe proto)
		{
			if (is_upgrading)
				return null;
			RecipeJob job = new RecipeJob();
			job.id = ++ids;
			job.proto = proto;
			job.start_stamp = (uint)G.time_stamp;
			upgrade.Add(job);
			Notify.AddLocal(job);
			if (OnChange != null)
				OnChange();
			return job;
		}

		public RecipeJob FindJob(uint id)
		{
			for (int i = 0; i < jobs.Count; i++)
			{
				if (jobs[i].id == id)
					return jobs[i];
			}
			return null;
		}

		public void RemoveJob(RecipeJob job)
		{
			jobs.Remove(job);
			Notify.RemoveLocal(job);
			if (OnChange != null)
				OnChange();
		}

		/// <summary>
		/// With no jobs this returns uint.MaxValue, so callers can treat that value as "nothing
		/// pending".
		/// </summary>
		public uint GetTimeToSoonestJobDone()
		{
			uint res = uint.MaxValue;
			for (int i = 0; i < jobs.Count; i++)
				res = System.Math.Min((uint)jobs[i].seconds_left, res);
			return res;
		}

		public void BoostJob(RecipeJob job)
		{
			DoBoostJob(job);
			if (OnChange != null)
				OnChange();
		}

		/// <summary>
		/// Matches by id in the crafting list only; with no match, only the log call has any
		/// effect. Backdating the start by the full duration makes the job look finished: now 1000
		/// and time 300 give start 700.
		/// </summary>
		void DoBoostJob(RecipeJob job)
		{
			LogBoost(job);
			for (int i = 0; i < jobs.Count; i++)
			{
				RecipeJob j = jobs[i];
				if (j.id == job.id)
				{
					Notify.RemoveLocal(j);
					j.start_stamp = (uint)G.time_stamp - j.proto.time;
					return;
				}
			}
		}

		/// <summary>
		/// Slots still available to buy, e.g. MAX_SLOTS 3 and TOTAL_SLOTS 1 give 2; at 0,
		/// UpgradeSlots does nothing.
		/// </summary>
		public int UpgradeSlotsCount()
		{
			return MAX_SLOTS - TOTAL_SLOTS;
		}

		public void UpgradeSlots()
		{
			if (UpgradeSlotsCount() == 0)
				return;

			TOTAL_SLOTS++;
			AmpStats.Event("/potion/buy_job_slot");
			if (OnChange != null)
				OnChange();
		}

		/// <summary>
		/// Jobs that are already finished are not logged, so only real speed-ups are counted.
		/// </summary>
		void LogBoost(RecipeJob job)
		{
			if (job.seconds_left == 0)
				return;
			string evt = "/craft/speed_up";
			StatArgs xargs = new StatArgs();
			xargs.Add("item_proto", G.conf.Get<ConfBase>(job.proto.product.proto_id).strid);
			xargs.Add("time_left", job.seconds_left);
			AmpStats.Event(evt, xargs);
		}

		/// <summary>
		/// Applies the upgrade immediately, shifting the jobs and raising the level, before the
		/// upgrade job itself is boosted.
		/// </summary>
		public void BoostUpgrade(RecipeJob job)
		{
			// set unfinished jobs ready -> actually adds time
			PerformUpgrade();
			DoBoostJob(job);
			if (OnChange != null)
				OnChange();
		}

		/// <summary>
		/// Needs an upgrade in the list whenever there are jobs, because upgrade[0] is read inside
		/// the loop. Update checks this; callers of BoostUpgrade must ensure it themselves.
		/// </summary>
		void PerformUpgrade()
		{
			// set unfinished jobs ready -> actually adds time
			for (int i = 0; i < jobs.Count; i++)
			{
				// The elapsed upgrade time is capped at its duration. For example, start 100, time
				// 60 and now 200 give delta 140, capped to 60, so every job starts 60 later and
				// crafting is effectively paused for the upgrade.
				uint delta_time = (uint)G.time_stamp - upgrade[0].start_stamp;
				if (delta_time > upgrade[0].proto.time)
					delta_time = upgrade[0].proto.time;
				jobs[i].start_stamp += delta_time;
			}

			// IncreaseLevel also clears the cached recipes, so the next GetCached rebuilds them
			// for the new level.
			PotionCraftRecipesList.IncreaseLevel();
			upgrade.Clear();
		}

		/// <summary>
		/// Polled every frame; the upgrade completes on the first frame its job reports ready.
		/// </summary>
		void Update()
		{
			if (!is_upgrading)
				return;
			if (!upgrade[0].ready)
				return;
			PerformUpgrade();
			if (OnChange != null)
				OnChange();
		}

		/// <summary>
		/// Writes upgrade entries first, then one entry per job indexed from 0, then blank entries
		/// for the unused slots so the slot count survives a reload. With TOTAL_SLOTS 3 and one
		/// job, that is one job entry plus blanks for indices 1 and 2.
		/// </summary>
		public void Save(ref List<DataItem> data)
		{
			//add each job
			for (int j = 0; j < upgrade.Count; j++)
			{
				DataItem di = upgrade[j].Save(EnumItemList.potion_crafting_upgrade, j);
				data.Add(di);
			}
			for (int j = 0; j < jobs.Count; j++)
			{
				DataItem di = jobs[j].Save(EnumItemList.potion_crafting_jobs, j);
				data.Add(di);
			}
			for (int j = jobs.Count; j < TOTAL_SLOTS; j++)
			{
				// proto_id is left unset here, and Load treats job entries whose proto_id is 0 as
				// slots without a job.
				DataItem di = new DataItem();
				di.list = (uint)EnumItemList.potion_crafting_jobs;
				di.player_id = G.self.PLAYER_ID;
				di.id = InventoryItem.Uid(EnumItemList.potion_crafting_jobs, j);
				data.Add(di);
			}
		}

		/// <summary>
		/// Every potion_crafting_jobs entry counts as a slot whether it holds a job or not, so the
		/// three entries from the Save example give TOTAL_SLOTS 3 with one job. Upgrade entries add
		/// no slot, because they fail the list check and skip the counting.
		/// </summary>
		public void Load(List<DataItem> data)
		{
			jobs.Clear();
			upgrade.Clear();
			// go through collection. if there are missing slots jobs.slot gets lower than item.id
			for (int i = 0, total_jobs = 0; i < data.Count; i++)
			{
				if (data[i].list == (uint)EnumItemList.potion_crafting_upgrade)
				{
					RecipeJob up = RecipeJob.Load(data[i]);
					upgrade.Add(up);
					if (up.id > ids)
						ids = up.id;
				}

				if (data[i].list != (uint)EnumItemList.potion_crafting_jobs)
					continue;
				if (data[i].proto_id != 0)
				{
					RecipeJob job = RecipeJob.Load(data[i]);
					jobs.Add(job);
					if (job.id > ids)
						ids = job.id;
				}

				++total_jobs;
				if (TOTAL_SLOTS < total_jobs)
					TOTAL_SLOTS = total_jobs;
			}
		}
	}

	/// <summary>
	/// Static crafting progression: the level picks which potion the recipes produce and which
	/// upgrade comes next, and xp tracks progress toward that upgrade.
	/// </summary>
	public static class PotionCraftRecipesList
	{
		public static ConfPotions conf { get; private set; }
		public static uint current_level { get; private set; }
		public static uint current_xp { get; private set; }
		/// <summary>
		/// One shared list instance that GetAll fills and returns. It is cleared by Load and
		/// IncreaseLevel, and GetCached treats an empty list as needing a rebuild.
		/// </summary>
		static readonly List<ProtoRecipe> recipes = new List<ProtoRecipe>(); // generated from existing recipes

		public static void Load(DataPotionCraftLevel data)
		{
			EnsureConfig();
			recipes.Clear();
			current_level = data.level;
			current_xp = data.xp;
		}

		public static void Save(ref DataPotionCraftLevel data)
		{
			data.player_id = G.self.PLAYER_ID;
			data.level = current_level;
			data.xp = current_xp;
		}

		/// <summary>
		/// Rebuilds the list as one recipe per configured type, plus the upgrade recipe unless the
		/// level is already the last one.
		/// </summary>
		public static List<ProtoRecipe> GetAll()
		{
			EnsureConfig();
			recipes.Clear();
			AddFromConfig();

			AddUpgradeRecipe();

			return recipes;
		}

		public static List<ProtoRecipe> GetCached()
		{
			if (recipes.Count == 0)
				return GetAll();
			return recipes;
		}

		/// <summary>
		/// Every type produces the potion of the current level's upgrade entry. Ids run from 1 to
		/// types.Count, and the cost comes from CalculatePrice, scaled by the type's amount and
		/// multiplier.
		/// </summary>
		static void AddFromConfig()
		{
			for (int i = 0; i < conf.types.Count; i++)
			{
				ConfPotionRecipeType def = conf.types[i];
				ConfPotionCraftUpgrade upgrade = conf.upgrades[(int)current_level];
				ItemAmount product = new ItemAmount { amount = def.amount, proto_id = upgrade.potion };
				ProtoRecipe orig = new ProtoRecipe { name = def.name, id = (uint)(i + 1), product = product };
				ProtoPotion pp = G.conf.Get<ProtoPotion>(upgrade.potion);
				orig.cost = CalculatePrice(pp, def.amount, def.price_mult);
				orig.time = def.time;
				orig.boost_cost = def.boost_cost;

				recipes.Add(orig);
			}
		}

		static void AddUpgradeRecipe()
		{
			ProtoRecipe upgrade = GetUpgradeRecipe();
			if (upgrade != null)
				recipes.Add(upgrade);
		}

		/// <summary>
		/// Its id is types.Count + 1, so it never clashes with a type recipe. At the last level it
		/// returns null: with 4 upgrades, level 3 gives 3 + 1 &gt;= 4.
		/// </summary>
		public static ProtoRecipe GetUpgradeRecipe()
		{
			if (current_level + 1 >= conf.upgrades.Count)
				return null;
			ConfPotionCraftUpgrade upgrade = conf.upgrades[(int)current_level + 1];

			ItemAmount product = new ItemAmount { amount = 1, proto_id = upgrade.visual_dummy };
			ProtoRecipe orig = new ProtoRecipe { id = (uint)(conf.types.Count + 1), product = product };
			orig.cost = upgrade.cost;
			orig.time = upgrade.time;
			orig.boost_cost = upgrade.boost_cost;
			return orig;
		}

		/// <summary>
		/// Loads the config lazily and clamps the level into the upgrades range. Level 7 with 5
		/// upgrades becomes 4, and an empty upgrades list gives 0.
		/// </summary>
		static void EnsureConfig()
		{
			if (conf == null)
				conf = G.conf.Get<ConfPotions>("@config/potions");
			if (current_level >= conf.upgrades.Count)
				current_level = (uint)Math.Max(conf.upgrades.Count - 1, 0);
		}

		/// <summary>
		/// Reads conf, so EnsureConfig must have run. The unit price is base_price +
		/// round(ln(restores_amount / grow_index)^2 * grow_mult), which is scaled by price_mult,
		/// rounded to the nearest 10 and multiplied by amount. For example, restores equal to
		/// grow_index give ln 1 = 0; base 100 with mult 1.26 gives 126, rounded to 130, and amount
		/// 2 gives 260.
		/// </summary>
		public static uint CalculatePrice(ProtoPotion potion, uint amount, float price_mult)
		{
			double grow_index = Math.Log((float)potion.restores_amount / conf.grow_index);
			double grow_power = Math.Pow(grow_index, 2);
			double potion_price = conf.base_price + Math.Round(grow_power * conf.grow_mult);
			return (uint)(Math.Round(Math.Round(potion_price * price_mult) / 10) * 10) * amount;
		}

		public static void IncreaseLevel()
		{
			current_level++;
			current_xp = 0;
			recipes.Clear();
		}

		/// <summary>
		/// Items that are not potions add nothing. A potion adds its potion_xp times the stack
		/// amount.
		/// </summary>
		public static void AddXp(InventoryItem potion)
		{
			ProtoPotion pp = potion.proto as ProtoPotion;
			if (pp != null)
				current_xp += pp.potion_xp * (uint)potion.amount;
		}

		/// <summary>
		/// Returns 1 at the last level. Otherwise the value is not clamped, so 150 xp against a
		/// requirement of 100 gives 1.5.
		/// </summary>
		public static float GetXpProgress()
		{
			if (current_level + 1 >= conf.upgrades.Count)
				return 1;
			ConfPotionCraftUpgrade upgrade = conf.upgrades[(int)current_level + 1];
			return current_xp / (float)upgrade.potion_xp;
		}

	}
}
