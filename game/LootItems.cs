using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// The loot table of a unit or chest: reward specs, each rolled at its loot level when the
	/// owner drops its loot.
	/// </summary>
	public class LootItems : EntityComponent, IReleasable, IReusable
	{
		public struct Entry
		{
			public ConfReward reward;
			public uint level;
		}

		public List<Entry> entries = new List<Entry>();

		public void Purge()
		{
			entries.Clear();
		}

		public override void OnRelease()
		{
			Purge();
		}

		public void Add(ConfReward reward, uint level)
		{
			if (reward == null || RewardGenerator.IsConfigEmpty(reward))
				return;
			entries.Add(new Entry { reward = reward, level = level });
		}

		public void Add(List<ConfReward> rewards, uint level)
		{
			if (rewards == null)
				return;
			for (int i = 0; i < rewards.Count; ++i)
				Add(rewards[i], level);
		}

		// a reward whose items carry their own level (a lockbox)
		public void Add(ConfReward reward)
		{
			Add(reward, 0u);
		}

		/// <summary>
		/// Rolls every spec and makes the items; gold grows with the player's gold bonus.
		/// </summary>
		public List<InventoryItem> Generate()
		{
			var res = new List<InventoryItem>();
			for (int i = 0; i < entries.Count; ++i)
			{
				List<ItemAmount> rolled = RewardGenerator.Generate(entries[i].reward);
				for (int j = 0; j < rolled.Count; ++j)
				{
					ItemAmount ia = rolled[j];
					if (ia.proto_id == XpGoldLootGenerator.GOLD_ID && G.self.player != null)
						ia.amount = (uint)UnityEngine.Mathf.Round(ia.amount * G.self.player.combat.gold_tweak.Get());
					if (ia.amount == 0)
						continue;
					res.Add(LootSpawn.Spawn(ia, entries[i].level));
				}
			}
			return res;
		}
	}
}
