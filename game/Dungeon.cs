/*
 * Keeps a dungeon run's state, restored by Load and written back by Save: the chosen difficulty,
 * how many difficulties are done, the current level, collected and the start stamp. Level lists,
 * the difficulty level and rewards come from the ProtoDungeon entry for the current difficulty,
 * with fallbacks when the proto has none. StartLevel and CompleteLevel wrap the base logic to
 * record the run's start time and a new star. The replay limit is keyed by REPLAY_LIMIT_ID
 * together with the dungeon id.
 */
using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// A dungeon of levels played in order at one of up to MAX_DIFFICULTIES difficulties; each
	/// difficulty done gives a star.
	/// </summary>
	public class Dungeon : BaseDungeon
	{
		public static readonly int MAX_STARS = 3;
		public static readonly int MAX_DIFFICULTIES = 3;
		// id of the replay cooldown in the limits config; the dungeon id tells instances apart
		public static readonly uint REPLAY_LIMIT_ID = 9u;

		public ProtoDungeon proto { get; private set; }
		public uint collected;
		public uint start_stamp;
		public bool has_new_star;
		public int new_keystones;

		public void Load(DataDungeon data)
		{
			proto = G.conf.Get<ProtoDungeon>(data.id);
			difficulty = (int)data.difficulty;
			// A saved difficulty beyond the proto's list is clamped to the last entry. For
			// example, a saved 4 with 3 entries becomes 2, and with no entries it becomes 0.
			if (difficulty >= proto.difficulty.Count)
				difficulty = System.Math.Max(0, proto.difficulty.Count - 1);
			difficults_done = (int)data.difficults_done;
			curr_level = (int)data.curr_level;
			collected = data.collected;
			start_stamp = data.start_stamp;
			has_new_star = data.new_star != 0;
		}

		public DataDungeon Save()
		{
			var d = new DataDungeon();
			d.player_id = G.self.PLAYER_ID;
			d.id = proto.id;
			d.difficulty = (uint)difficulty;
			d.difficults_done = (uint)difficults_done;
			d.collected = collected;
			d.curr_level = (uint)curr_level;
			d.start_stamp = start_stamp;
			d.new_star = has_new_star ? 1u : 0u;
			return d;
		}

		public override ProtoBaseDungeon GetBaseProto()
		{
			return proto;
		}

		public ConfDungeonDifficulty GetDifficultyConf()
		{
			// This indexes with no bound check and throws if the proto has no difficulties; the
			// members below check Count before calling it.
			return proto.difficulty[difficulty];
		}

		public List<uint> levels
		{
			get { return proto.difficulty.Count > 0 ? GetDifficultyConf().levels : new List<uint>(); }
		}

		public override List<uint> GetRunLevels()
		{
			return levels;
		}

		public override List<uint> GetLevels()
		{
			// Every difficulty's levels are concatenated in order, so a level id used by several
			// difficulties appears more than once.
			var all = new List<uint>();
			for (int i = 0; i < proto.difficulty.Count; ++i)
				all.AddRange(proto.difficulty[i].levels);
			return all;
		}

		public override uint GetCurrentDifficultyLevel()
		{
			return proto.difficulty.Count > 0 ? GetDifficultyConf().level : 0u;
		}

		public override float GetCurrentDifficultyLevelAdjust()
		{
			return proto.difficulty.Count > 0 ? GetDifficultyConf().rel_difficulty : 0f;
		}

		public ConfReward GetReward(int for_difficulty)
		{
			return proto.difficulty[for_difficulty].reward;
		}

		// the first win of a difficulty gives its reward, replays the secondary one
		public override ConfReward GetCurrentReward()
		{
			if (proto.difficulty.Count == 0)
				return null;
			var dc = GetDifficultyConf();
			// The secondary reward is used only once this difficulty is done and the secondary is
			// not empty. For example, difficulty 1 with 2 done gives the secondary reward, while
			// difficulty 1 with 1 done gives the main reward.
			return difficults_done > difficulty && !RewardGenerator.IsConfigEmpty(dc.secondary_reward) ? dc.secondary_reward : dc.reward;
		}

		// a new difficulty starts from its first level
		public void SwitchDifficulty(int to)
		{
			if (to < 0 || to >= proto.difficulty.Count || to == difficulty)
				return;
			difficulty = to;
			curr_level = 0;
		}

		public LimitId GetReplayLimit()
		{
			return LimitId.Make(REPLAY_LIMIT_ID, proto.id);
		}

		public void SetReplayLimit()
		{
			Limits.Inc(GetReplayLimit());
		}

		public override void StartLevel()
		{
			base.StartLevel();
			// start_stamp is set only on level 0, so it marks when the whole run began.
			if (curr_level == 0)
				start_stamp = (uint)G.time_stamp;
		}

		public override void CompleteLevel()
		{
			// Comparing difficults_done before and after the base call detects a difficulty that
			// was just finished.
			int done = difficults_done;
			base.CompleteLevel();
			if (difficults_done > done)
				has_new_star = true;
		}

		public bool HasNewKeystones()
		{
			return new_keystones > 0;
		}

		public void ResetNewKeystones()
		{
			new_keystones = 0;
		}

		public override void DebugComplete()
		{
			// The count is capped at MAX_STARS; for example, a proto with 4 difficulties gives 3.
			difficults_done = System.Math.Min(proto.difficulty.Count, MAX_STARS);
			has_new_star = true;
		}
	}
}
