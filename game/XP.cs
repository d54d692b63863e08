using System;

namespace game
{
	/// <summary>
	/// The hero's level and the experience gathered toward the next one. The XP each level needs
	/// comes from the level table (ConfLevels "@config/levels": xp_delta is what level needs to
	/// reach level + 1); a level missing from the table is the top.
	/// </summary>
	public class XP : EntityComponent, IReleasable, IReusable
	{
		public static readonly string LEVELS_CONF = "@config/levels";

		public delegate void OnLevelCb(uint level);
		public OnLevelCb OnLevel;

		public uint level { get; private set; }
		public double current { get; private set; }
		// gains are multiplied by tweak, then bonus is added
		public ModVar bonus = new ModVar(0f);
		public ModVar tweak = new ModVar(1f, 0f, float.PositiveInfinity);

		public void Purge()
		{
			level = 1;
			current = 0;
			bonus.Reset();
			tweak.Reset();
			OnLevel = null;
		}

		public override void OnRelease()
		{
			Purge();
		}

		public void Init(uint level_, double xp)
		{
			level = Math.Max(1u, level_);
			current = Math.Max(0.0, xp);
		}

		public static ConfLevel FindLevelConfig(uint for_level)
		{
			var conf = G.conf.Find<ConfLevels>(LEVELS_CONF);
			if (conf == null)
				return null;
			for (int i = 0; i < conf.levels.Count; ++i)
				if (conf.levels[i].level == for_level)
					return conf.levels[i];
			return null;
		}

		// xp the current level needs to reach the next, 0 at the top
		public double GetNextLevelDelta()
		{
			ConfLevel c = FindLevelConfig(level);
			return c != null && FindLevelConfig(level + 1) != null ? c.xp_delta : 0.0;
		}

		public float GetNextLevelProgress()
		{
			double delta = GetNextLevelDelta();
			if (delta <= 0.0)
				return 1f;
			return (float)Math.Min(1.0, current / delta);
		}

		/// <summary>
		/// Adds experience (with the tweaks) and raises the level each time the threshold is
		/// reached. Returns the experience gained.
		/// </summary>
		public uint Add(double amount)
		{
			if (amount <= 0.0)
				return 0;
			double gain = amount * tweak.Get() + bonus.Get();
			if (gain <= 0.0)
				return 0;
			current += gain;
			for (double delta = GetNextLevelDelta(); delta > 0.0 && current >= delta; delta = GetNextLevelDelta())
			{
				current -= delta;
				SetLevel(level + 1);
			}
			return (uint)Math.Round(gain);
		}

		public void AddLevels(int n)
		{
			for (int i = 0; i < n && FindLevelConfig(level + 1) != null; ++i)
			{
				current = 0;
				SetLevel(level + 1);
			}
		}

		public void ForceLevel(uint level_)
		{
			current = 0;
			SetLevel(Math.Max(1u, level_));
		}

		void SetLevel(uint level_)
		{
			level = level_;
			if (OnLevel != null)
				OnLevel(level);
		}

		/// <summary>
		/// The player gets the experience a killed unit is worth.
		/// </summary>
		public static void CollectFromUnit(Unit unit)
		{
			if (unit == null || unit.proto == null || unit.proto.xp == 0 || G.self.player == null || unit == G.self.player)
				return;
			uint gained = G.self.player.xp.Add(unit.proto.xp);
			if (G.self.level_stats != null)
				G.self.level_stats.AddXP(gained);
		}
	}
}
