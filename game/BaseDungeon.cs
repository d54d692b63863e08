using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// A dungeon on the world map over its proto and save record: the chosen difficulty, how many
	/// are done, and the level being played.
	/// </summary>
	public abstract class BaseDungeon
	{
		public int difficulty;
		public int difficults_done;
		public int curr_level;

		public abstract ProtoBaseDungeon GetBaseProto();

		// every location the dungeon can send the hero to
		public abstract List<uint> GetLevels();

		// the levels of the current run, in order
		public abstract List<uint> GetRunLevels();

		public abstract uint GetCurrentDifficultyLevel();

		public abstract ConfReward GetCurrentReward();

		public uint GetProtoId()
		{
			return GetBaseProto().id;
		}

		public string GetStrId()
		{
			return GetBaseProto().strid;
		}

		public string GetName()
		{
			return GetBaseProto().name;
		}

		public ConfAtlasItem GetBannerSprite()
		{
			return GetBaseProto().banner_sprite;
		}

		public string GetMapId()
		{
			return GetBaseProto().map_id;
		}

		public bool IsContainsLocation(uint loc_id)
		{
			return GetProtoId() == loc_id || GetLevels().IndexOf(loc_id) >= 0;
		}

		public bool IsHidden()
		{
			return GetBaseProto().hidden > 0 || GetBaseProto().never_show > 0;
		}

		public int GetCurrentLevelIndex()
		{
			return curr_level;
		}

		public uint GetDifficultiesDone()
		{
			return (uint)difficults_done;
		}

		public virtual float GetCurrentDifficultyLevelAdjust()
		{
			return 0f;
		}

		public ProtoBaseLocation GetCurrentLevel()
		{
			List<uint> run = GetRunLevels();
			if (run.Count == 0)
				return null;
			int i = curr_level < run.Count ? curr_level : run.Count - 1;
			return G.conf.Get<ProtoBaseLocation>(run[i]);
		}

		public bool IsLastLevel()
		{
			return curr_level >= GetRunLevels().Count - 1;
		}

		public float GetProgress()
		{
			int n = GetRunLevels().Count;
			return n == 0 ? 0f : (float)curr_level / n;
		}

		// the victory reward of the difficulty being played
		public List<ItemAmount> RollReward()
		{
			ConfReward r = GetCurrentReward();
			return r != null ? RewardGenerator.Generate(r) : new List<ItemAmount>();
		}

		public virtual void StartLevel()
		{
			WorldNavigator.last_dungeon = GetProtoId();
		}

		/// <summary>
		/// A won level: the next one is up, and after the last the difficulty counts as done.
		/// </summary>
		public virtual void CompleteLevel()
		{
			if (!IsLastLevel())
			{
				curr_level++;
				return;
			}
			curr_level = 0;
			if (difficults_done < difficulty + 1)
				difficults_done = difficulty + 1;
		}

		public abstract void DebugComplete();
	}
}
