/*
 * Tracks the player's mana-storage level and its progress. It caches the mana limit from the
 * mana-upgrade config, and builds the recipe for the next level. Load must run first: it is the
 * only place that loads conf, which every other reader uses.
 */
using game.proto;

namespace game
{
	public static class ManaLimit
	{
		public static void Load(DataManaLimit data)
		{
			EnsureConfig();
			current_level = data.level;
			current_xp = data.xp;
			RecalcLimit();
		}

		public static void Save(ref DataManaLimit data)
		{
			data.player_id = G.self.PLAYER_ID;
			data.level = current_level;
			data.xp = current_xp;
		}

		static void EnsureConfig()
		{
			if (conf == null)
				conf = G.conf.Get<ConfManaUpgrades>("@config/mana_upgrade");
		}

		static public ConfManaUpgrades conf { get; private set; }

		static public uint current_level { get; private set; }

		static public uint current_xp { get; private set; }

		static public void IncreaseLevel()
		{
			++current_level;
			current_xp = 0;
			RecalcLimit();
		}

		static public void AddXp(uint mana)
		{
			// Only adds XP. Moving to a new level is done by IncreaseLevel.
			current_xp += mana;
		}

		static public float GetXpProgress()
		{
			// The progress bar measures toward the next level. Once there is no next level, it
			// shows full.
			if (current_level+1 >= conf.upgrades.Count)
			{// if last level reached - show full progress
				return 1;
			}
			ConfManaUpgrade next = conf.upgrades[(int)current_level + 1];
			// At level 2, the next entry is upgrades[3]. With 30 XP and mana_xp 120, progress is
			// 0.25.
			float res = (float)current_xp / (float)next.mana_xp;
			return res;
		}

		static void RecalcLimit()
		{
			// Clamps to the last config row so the index stays in range.
			int level = System.Math.Min((int)current_level, conf.upgrades.Count - 1); // in cas we exceed by .. accidentally...
			limit = conf.upgrades[level].mana_limit;
		}

		// maximum stored mana
		static uint limit;

		static public uint Get()
		{
			return limit;
		}

		static public ProtoCraft GetUpgradeRecipe()
		{
			// Null at the top level: no upgrade is left.
			if ((current_level+1) >= conf.upgrades.Count)
			{
				return null;
			}
			ConfManaUpgrade u = conf.upgrades[(int)current_level + 1];
			DataItem i = new DataItem();
			i.amount = 1;
			i.proto_id = G.conf.ValidID("@item/potion/upgrade_book");
			ProtoCraft c = new ProtoCraft();
			c.id = conf.id;
			c.product = i;
			c.cost = u.cost;
			c.time = u.time;
			c.boost_cost = u.boost_cost;
			return c;
		}


	}
}
