/*
 * Carries a player's mana-limit level and xp as three unsigned 32-bit values and serializes them
 * as one array. write frames the array around writeFields, and read unwraps it around readFields.
 * Both sides use the fixed order player_id, level, xp, so adding or moving a field means editing
 * both methods and getFieldsCount together. Errors stop the sequence at the first failing call.
 */
namespace game {
	public struct DataManaLimit : IMetaStruct {

		public static uint STATIC_CLASS_ID = 44125356;

		public uint	player_id;
		public uint	level;
		public uint	xp;
		
		public uint CLASS_ID()
		{
			return 44125356;
		}
		
		public string CLASS_NAME()
		{
			return "DataManaLimit";
		}
		
		public void reset()
		{
			player_id = 0;
			level = 0;
			xp = 0;

		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// The size given to BeginArray is getFieldsCount (3), matching the three values
			// written below it.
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

			if ((err = writer.WriteU32(level)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(xp)) != MetaIoError.SUCCESS) {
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

			// Clearing first means a failed read leaves later fields at 0. None of these fields is
			// optional: a failure is logged with its name and returned unchanged.
			reset ();

			if ((err = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataManaLimit.player_id', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref level)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataManaLimit.level', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref xp)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataManaLimit.xp', " + err);
				return err;
			}

			return err;
		}

		/// <summary>Gets the fields count.</summary>
		/// <returns>The fields count.</returns>
		public int getFieldsCount ()
		{
			// This count must track the number of Write calls in writeFields.
			return 3;
		}

		public void copyFrom(DataManaLimit other)
		{
			reset();
			player_id = other.player_id;
			level = other.level;
			xp = other.xp;
		}
		
		/// <summary>
		/// The key is player_id, so each player has at most one record of this type wherever
		/// records are stored by this id.
		/// </summary>
		public uint getPrimaryId() { return this.player_id; }
	}
}
