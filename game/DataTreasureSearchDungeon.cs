/*
 * Tracks a player's treasure-search dungeon run in ten 32-bit values and serializes them as one
 * array. write and read frame writeFields and readFields with array calls. Both walk the same
 * fixed order, from player_id through random_seed. Two fields are signed (difficulty and
 * random_seed), and only the last field may be missing on read. Every failing call ends the
 * sequence and its code is returned.
 */
namespace game {
	public struct DataTreasureSearchDungeon : IMetaStruct {

		public static uint STATIC_CLASS_ID = 248419477;

		public uint	player_id;
		public uint	id;
		/// <summary>
		/// Signed, so it is written with WriteI32 and can hold the -1 that reset gives it.
		/// </summary>
		public int	difficulty;
		public uint	difficults_done;
		public uint	curr_level;
		public uint	current_room_index;
		public uint	reward_room_index;
		public uint	rooms_completed;
		public uint	last_played_room_levels_index;
		/// <summary>
		/// Signed, and the only optional field when reading.
		/// </summary>
		public int	random_seed;
		
		public uint CLASS_ID()
		{
			return 248419477;
		}
		
		public string CLASS_NAME()
		{
			return "DataTreasureSearchDungeon";
		}
		
		public void reset()
		{
			player_id = 0;
			id = 0;
			// difficulty is the one field whose reset value is not zero. A record that is reset,
			// or whose read fails before difficulty is reached, shows -1 here rather than 0.
			difficulty = -1;
			difficults_done = 0;
			curr_level = 0;
			current_room_index = 0;
			reward_room_index = 0;
			rooms_completed = 0;
			last_played_room_levels_index = 0;
			random_seed = 0;

		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// The header size comes from getFieldsCount (10), which must equal the ten Write calls
			// below.
			err = writer.BeginArray(getFieldsCount());
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = writeFields(writer);
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			if ((err = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
				return err;
			}

			// The signed fields use WriteI32; swapping to WriteU32 would change how the reader has
			// to decode them, since readFields uses ReadI32 for the same slots.
			if ((err = writer.WriteI32(difficulty)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(difficults_done)) != MetaIoError.SUCCESS) {
				return err;
			}
			if ((err = writer.WriteU32(curr_level)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(current_room_index)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(reward_room_index)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(rooms_completed)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(last_played_room_levels_index)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteI32(random_seed)) != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			err = reader.BeginArray();
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = readFields (reader);
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = reader.EndArray();
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			// reset runs first, so fields after a failure point keep their defaults: 0 for most,
			// and -1 for difficulty.
			reset ();

			if ((err = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataTreasureSearchDungeon.player_id', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataTreasureSearchDungeon.id', " + err);
				return err;
			}

			if ((err = reader.ReadI32(ref difficulty)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataTreasureSearchDungeon.difficulty', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref difficults_done)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataTreasureSearchDungeon.difficults_done', " + err);
				return err;
			}
			if ((err = reader.ReadU32(ref curr_level)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataTreasureSearchDungeon.curr_level', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref current_room_index)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataTreasureSearchDungeon.current_room_index', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref reward_room_index)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataTreasureSearchDungeon.reward_room_index', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref rooms_completed)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataTreasureSearchDungeon.rooms_completed', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref last_played_room_levels_index)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataTreasureSearchDungeon.last_played_room_levels_index', " + err);
				return err;
			}

			// random_seed may be absent. On DATA_MISSING a warning is logged, the field stays 0
			// from reset, and the read counts as successful. For example, input holding the first
			// nine values loads all of them and sets random_seed to 0. Any other error from
			// ReadI32 is logged and returned.
			if ((err = reader.ReadI32(ref random_seed)) != MetaIoError.SUCCESS) {
				if (err == MetaIoError.DATA_MISSING) {
					MetaHelper.LogWarn("Missing optional field"+"'DataTreasureSearchDungeon.random_seed'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError ("Failed read 'DataTreasureSearchDungeon.random_seed', " + err);
				return err;
			}

			return err;
		}

		/// <summary>Gets the fields count.</summary>
		/// <returns>The fields count.</returns>
		public int getFieldsCount ()
		{
			// Ten values: eight unsigned and two signed, in the order writeFields uses.
			return 10;
		}

		public void copyFrom(DataTreasureSearchDungeon other)
		{
			// reset is redundant here, because all ten fields are then assigned from other,
			// including difficulty.
			reset();
			player_id = other.player_id;
			id = other.id;
			difficulty = other.difficulty;
			difficults_done = other.difficults_done;
			curr_level = other.curr_level;
			current_room_index = other.current_room_index;
			reward_room_index = other.reward_room_index;
			rooms_completed = other.rooms_completed;
			last_played_room_levels_index = other.last_played_room_levels_index;
			random_seed = other.random_seed;
		}
		
		/// <summary>
		/// The key is id; player_id and the run progress fields do not take part in it.
		/// </summary>
		public uint getPrimaryId() { return this.id; }
	}
}
