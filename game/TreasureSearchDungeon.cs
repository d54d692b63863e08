/*
 * Holds a treasure-search dungeon's progress, loads it from and saves it to a
 * DataTreasureSearchDungeon, and rebuilds the run's room list from the stored seed on every Load
 * and every fresh StartLevel. StartLevel draws a new seed and reward room only when curr_level is
 * 0, and CompleteLevel moves the current room index along with curr_level. The reward for any
 * level is one lockbox of the chosen difficulty.
 */
using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// A dungeon of rooms_count rooms, each a location drawn from its room list by the dungeon's
	/// own seeded random; one room is the reward room with the difficulty's lockbox.
	/// </summary>
	public class TreasureSearchDungeon : BaseDungeon
	{
		public ProtoTreasureSearchDungeon proto { get; private set; }
		public uint current_room_index;
		public uint reward_room_index;
		public uint rooms_completed;
		public uint last_played_room_levels_index;
		public int random_seed;
		System.Random random;
		List<uint> run = new List<uint>();

		public void Load(DataTreasureSearchDungeon data)
		{
			proto = G.conf.Get<ProtoTreasureSearchDungeon>(data.id);
			difficulty = data.difficulty;
			// A stored difficulty outside the proto's list falls back to 0; callers check that the
			// list is non-empty before GetDifficultyConf indexes it.
			if (difficulty < 0 || difficulty >= proto.difficulty.Count)
				difficulty = 0;
			difficults_done = (int)data.difficults_done;
			curr_level = (int)data.curr_level;
			current_room_index = data.current_room_index;
			reward_room_index = data.reward_room_index;
			rooms_completed = data.rooms_completed;
			last_played_room_levels_index = data.last_played_room_levels_index;
			random_seed = data.random_seed;
			// BuildRun must come after random_seed is set, because it seeds its random from that
			// value.
			BuildRun();
		}

		public DataTreasureSearchDungeon Save()
		{
			var d = new DataTreasureSearchDungeon();
			d.player_id = G.self.PLAYER_ID;
			d.id = proto.id;
			d.difficulty = difficulty;
			d.difficults_done = (uint)difficults_done;
			d.curr_level = (uint)curr_level;
			d.current_room_index = current_room_index;
			d.reward_room_index = reward_room_index;
			d.rooms_completed = rooms_completed;
			d.last_played_room_levels_index = last_played_room_levels_index;
			d.random_seed = random_seed;
			return d;
		}

		// the rooms of this run come from the seed, so a loaded run is the same run
		void BuildRun()
		{
			random = new System.Random(random_seed);
			run.Clear();
			if (proto.levels.Count == 0)
				return;
			// With difficulties, rooms_count of the chosen difficulty sets the length; without
			// them, there is one room per level group.
			int rooms = proto.difficulty.Count > 0 ? (int)GetDifficultyConf().rooms_count : proto.levels.Count;
			for (int i = 0; i < rooms; ++i)
			{
				// Groups are reused in turn: with 3 groups and 5 rooms, rooms 3 and 4 draw from
				// groups 0 and 1. A group with no levels adds no room, so run can be shorter than
				// rooms.
				var room = proto.levels[i % proto.levels.Count].levels;
				if (room.Count > 0)
					run.Add(room[random.Next(room.Count)]);
			}
			// A saved reward index past the end of the run is pulled back to its last room.
			if (run.Count > 0 && reward_room_index >= run.Count)
				reward_room_index = (uint)(run.Count - 1);
		}

		public int RandomRange(int min, int max)
		{
			// min is inclusive and max exclusive; an empty or reversed range returns min, e.g.
			// RandomRange(0, 0) gives 0.
			return max <= min ? min : random.Next(min, max);
		}

		public override ProtoBaseDungeon GetBaseProto()
		{
			return proto;
		}

		public ConfTreasureSearchDungeonDifficulty GetDifficultyConf()
		{
			return proto.difficulty[difficulty];
		}

		public override List<uint> GetLevels()
		{
			var all = new List<uint>();
			for (int i = 0; i < proto.levels.Count; ++i)
				all.AddRange(proto.levels[i].levels);
			return all;
		}

		public override List<uint> GetRunLevels()
		{
			return run;
		}

		public override uint GetCurrentDifficultyLevel()
		{
			return proto.difficulty.Count > 0 ? GetDifficultyConf().level : 0u;
		}

		public bool IsPlayingRewardRoom()
		{
			return current_room_index == reward_room_index;
		}

		public ConfReward GetCurrentDifficultyLockbox()
		{
			var r = new ConfReward();
			// With no difficulties the lockbox id is 0. The other fields are fixed: one box, at p
			// 100 of p_max 100.
			r.proto_id = proto.difficulty.Count > 0 ? GetDifficultyConf().lockbox : 0u;
			r.amount = 1;
			r.amount2 = 1;
			r.p = 100;
			r.p_max = 100;
			return r;
		}

		public override ConfReward GetCurrentReward()
		{
			return GetCurrentDifficultyLockbox();
		}

		/// <summary>
		/// A new run draws a fresh seed, its rooms and which of them holds the reward.
		/// </summary>
		public override void StartLevel()
		{
			base.StartLevel();
			if (curr_level != 0)
				return;
			// Seeds fall between 1 and int.MaxValue - 1. The reward index is zeroed before
			// BuildRun so its clamp does not act on the previous run's value.
			random_seed = UnityEngine.Random.Range(1, int.MaxValue);
			reward_room_index = 0;
			BuildRun();
			// This is drawn from the same seeded random right after the rooms, so with 4 rooms it
			// lands in 0..3. It is saved alongside the seed.
			reward_room_index = (uint)RandomRange(0, run.Count);
			current_room_index = 0;
		}

		public override void CompleteLevel()
		{
			// The room index is read from curr_level after the base call, so it reflects whatever
			// the base did to curr_level.
			rooms_completed++;
			base.CompleteLevel();
			current_room_index = (uint)curr_level;
			last_played_room_levels_index = (uint)curr_level;
		}

		public override void DebugComplete()
		{
			// Marks every difficulty as done by setting the count to the number of difficulties.
			difficults_done = proto.difficulty.Count;
		}
	}
}
