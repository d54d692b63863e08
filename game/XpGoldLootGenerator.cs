using UnityEngine;

namespace game
{
	/// <summary>
	/// Gold rewards from the gold config ("@config/gold"): a monster drops about its XP in gold, a
	/// chest about its level times mult, each within +-variation and with drop_percentage chance.
	/// </summary>
	public static class XpGoldLootGenerator
	{
		public const uint GOLD_ID = 108683766u;

		static ConfGoldCalc Config()
		{
			return G.conf.Find<ConfGoldCalc>("@config/gold");
		}

		static ConfReward Make(float amount, float variation, uint drop_percentage)
		{
			uint min = (uint)Mathf.Max(0f, Mathf.Round(amount * (1f - variation)));
			uint max = (uint)Mathf.Max(0f, Mathf.Round(amount * (1f + variation)));
			if (max == 0 || drop_percentage == 0)
				return null;
			var r = new ConfReward();
			r.proto_id = GOLD_ID;
			r.amount = System.Math.Max(1u, min);
			r.amount2 = max;
			r.p = drop_percentage;
			r.p_max = 100;
			return r;
		}

		public static ConfReward GetGoldRewardForXP(ProtoUnit proto)
		{
			var conf = Config();
			if (conf == null || proto == null || proto.xp == 0)
				return null;
			return Make(proto.xp, conf.gold_for_xp.variation, conf.gold_for_xp.drop_percentage);
		}

		public static ConfReward GetChestGoldReward(uint level)
		{
			var conf = Config();
			if (conf == null)
				return null;
			var c = conf.gold_for_chest;
			return Make(level * c.mult, c.variation, c.drop_percentage);
		}
	}
}
