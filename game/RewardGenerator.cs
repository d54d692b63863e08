/*
 * Expands a nested reward spec into item amounts. Each node with p above 0 is rolled times times,
 * at least once. A passing roll adds the node's own item, every child in all (each rolled
 * independently) and one weighted pick from one_of, which is generated without a dice roll.
 * Generate uses a fresh instance so that result_ is not shared between calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class RewardGenerator
	{
		private static readonly System.Random random = new System.Random();

		public static List<ItemAmount> Generate(ConfReward spec)
		{
			RewardGenerator generator = new RewardGenerator();
			return generator.generateBySpec(spec);
		}

		private List<ItemAmount> result_ = new List<ItemAmount>(); 

		/// <summary>
		/// When amount2 exceeds amount, the result is random in that range and rounded, e.g.
		/// between 3 and 7.
		/// </summary>
		private void addToResult(uint proto_id, uint amount, uint amount2 = 0)
		{
			ItemAmount ia = new ItemAmount();
			ia.proto_id = proto_id;
			if (amount2 > 0 && amount2 > amount)
			{
				ia.amount = (uint)Math.Round(UnityEngine.Random.Range((float)amount, (float)amount2));
			}
			else 
				ia.amount = amount;
			result_.Add(ia);
		}

		private List<ItemAmount> generateBySpec(ConfReward spec)
		{
			result_.Clear();
			
			doGenerate(spec, true);

			return result_;
		}

		/// <summary>
		/// A node with p of 0 produces nothing, not even its children.
		/// </summary>
		private void doGenerate(ConfReward spec, bool dice_roll_for_certain_reward = true)
		{
			if (spec.p == 0)
				return;

			uint times = spec.times > 0 ? spec.times : 1;
			for (uint i = 0; i < times; ++i)
			{
				doRollReward(spec, dice_roll_for_certain_reward);
			}
		}

		/// <summary>
		/// The roll is an integer from 0 to p_max - 1 and passes when it is at most p. So p 1 with
		/// p_max 10 passes on 0 or 1, two chances in ten, and p equal to p_max always passes.
		/// </summary>
		private void doRollReward(ConfReward spec, bool dice_roll = true)
		{
			if (spec.p == spec.p_max || !dice_roll)
			{
				doGenerateMainReward(spec);
				return;
			}

			int rolled_value = UnityEngine.Random.Range(0, (int)spec.p_max);
			if (rolled_value <= spec.p)
				doGenerateMainReward(spec);
		}

		private void doGenerateMainReward(ConfReward spec)
		{
			addToResult(spec);
			doGenerateEachReward(spec);
			doGenerateOneOfReward(spec);
		}

		private void addToResult(ConfReward spec)
		{
			if (spec.proto_id > 0 && spec.amount > 0)
				addToResult(spec.proto_id, spec.amount, spec.amount2);
		}

		private void doGenerateEachReward(ConfReward spec)
		{
			if (spec.all.Count < 1)
				return;

			foreach (var item in spec.all)
			{
				doGenerate(item);
			}
		}

		private void doGenerateOneOfReward(ConfReward spec)
		{
			if (spec.one_of.Count < 1)
				return;

			ConfReward option = chooseOneOfOptions(spec.one_of);
			if (option == null)
				return;
			doGenerate(option, false);
		}

		/// <summary>
		/// Weighted pick: weights 1 and 3 send roll 0 to the first option and rolls 1 to 3 to the
		/// second. A zero total returns null.
		/// </summary>
		private ConfReward chooseOneOfOptions(List<ConfReward> options)
		{
			uint total_p = 0;
			for (int i = 0; i < options.Count; i++)
				total_p += options[i].p;
			if (total_p == 0)
				return null;
			int roll = random.Next((int)total_p);
			for (int i = 0; i < options.Count; i++)
			{
				roll -= (int)options[i].p;
				if (roll < 0)
					return options[i];
			}
			return options[options.Count - 1];
		}

		/// <summary>
		/// Only the item id and the children are checked; p and amount do not matter.
		/// </summary>
		public static bool IsConfigEmpty(ConfReward config)
		{
			return config.proto_id == 0 && config.one_of.Count == 0 && config.all.Count == 0;
		}

		public static bool IsConfigEmpty(List<ConfReward> items)
		{		
			foreach (var item in items)
			{
				if (!IsConfigEmpty(item))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Depth-first search through one_of and then all, stopping at the first match.
		/// </summary>
		public static bool FindProtoInConf(ConfReward config, uint proto_id)
		{
			if (config.proto_id == proto_id)
				return true;

			foreach (var item in config.one_of)
			{
				if (FindProtoInConf(item, proto_id))
					return true;
			}

			foreach (var item in config.all)
			{
				if (FindProtoInConf(item, proto_id))
					return true;
			}

			return false;
		}
	}
}
