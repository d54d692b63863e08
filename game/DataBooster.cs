/*
 * Holds one booster record of three unsigned 32-bit values and moves it through an IDataWriter or
 * IDataReader as a single array. write opens the array, writeFields emits player_id, id and
 * time_left_ms in that order, and write then closes the array; read and readFields mirror these
 * steps. The write order and the read order must therefore stay identical. Each step hands back
 * the first non-SUCCESS code it meets and stops there.
 */
namespace game {
	public struct DataBooster : IMetaStruct {

		/// <summary>
		/// CLASS_ID returns the same number as a literal, so the two must be changed together or
		/// they will disagree.
		/// </summary>
		public static uint STATIC_CLASS_ID = 261816188;

		public uint	player_id;
		public uint	id;
		public uint	time_left_ms;
		
		public uint CLASS_ID()
		{
			return 261816188;
		}
		
		public string CLASS_NAME()
		{
			return "DataBooster";
		}
		
		public void reset()
		{
			player_id = 0;
			id = 0;
			time_left_ms = 0;

		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// The header count comes from getFieldsCount, which has to equal the number of values
			// writeFields emits (three here).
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

			if ((err = writer.WriteU32(time_left_ms)) != MetaIoError.SUCCESS) {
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

			// Resetting first means that if a read fails partway, the fields not yet reached are
			// zero instead of holding earlier values. All three fields are required here: any
			// failure is logged with the field name and returned.
			reset ();

			if ((err = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataBooster.player_id', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataBooster.id', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref time_left_ms)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataBooster.time_left_ms', " + err);
				return err;
			}

			return err;
		}

		/// <summary>Gets the fields count.</summary>
		/// <returns>The fields count.</returns>
		public int getFieldsCount ()
		{
			return 3;
		}

		public void copyFrom(DataBooster other)
		{
			reset();
			player_id = other.player_id;
			id = other.id;
			time_left_ms = other.time_left_ms;
		}
		
		/// <summary>
		/// Records of this type are keyed by id, not by player_id.
		/// </summary>
		public uint getPrimaryId() { return this.id; }
	}
}
