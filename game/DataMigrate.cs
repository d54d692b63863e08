/*
 * Serializes a three-field migrate record (id, player_id, uid, all unsigned 32-bit) as one array
 * through IDataWriter and IDataReader. write and read each wrap a field-level method in BeginArray
 * and EndArray calls. The order id, player_id, uid is shared by writeFields and readFields and
 * must stay the same in both. Any call that does not return SUCCESS ends the operation and its
 * code is passed back.
 */
namespace game {
	public struct DataMigrate : IMetaStruct {

		public static uint STATIC_CLASS_ID = 228624224;

		public uint	id;
		public uint	player_id;
		public uint	uid;
		
		public uint CLASS_ID()
		{
			return 228624224;
		}
		
		public string CLASS_NAME()
		{
			return "DataMigrate";
		}
		
		public void reset()
		{
			id = 0;
			player_id = 0;
			uid = 0;

		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// The element count announced here is getFieldsCount, kept at three to match
			// writeFields.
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

			if ((err = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
				return err;
			}
			if ((err = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(uid)) != MetaIoError.SUCCESS) {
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

			// After reset, a failure on any field leaves that field and the ones after it at 0.
			// Each field is required, so the failure is logged and returned.
			reset ();

			if ((err = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataMigrate.id', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataMigrate.player_id', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref uid)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataMigrate.uid', " + err);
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

		public void copyFrom(DataMigrate other)
		{
			// reset before copying has no visible effect here, because every field is then
			// overwritten; it keeps the pattern shared with the other records.
			reset();
			id = other.id;
			player_id = other.player_id;
			uid = other.uid;
		}
		
		/// <summary>
		/// The primary key is id; uid and player_id are ordinary fields.
		/// </summary>
		public uint getPrimaryId() { return this.id; }
	}
}
