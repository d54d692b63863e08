/*
 * Stores one user setting, a signed value tagged with a setting id and a player_id, and serializes
 * it as a three-element array. write and read frame writeFields and readFields, which share the
 * order id, value, player_id. The trailing player_id is optional on read, so input that holds only
 * id and value still loads.
 */
namespace game {
	public struct DataUserSetting : IMetaStruct {

		public static uint STATIC_CLASS_ID = 244254290;

		public uint	id;
		/// <summary>
		/// value is signed and uses WriteI32 and ReadI32; the other two fields are unsigned.
		/// </summary>
		public int	value;
		public uint	player_id;
		
		public uint CLASS_ID()
		{
			return 244254290;
		}
		
		public string CLASS_NAME()
		{
			return "DataUserSetting";
		}
		
		public void reset()
		{
			id = 0;
			value = 0;
			player_id = 0;

		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// The header count comes from getFieldsCount and must match the three writes in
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

			if ((err = writer.WriteI32(value)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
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

			// reset gives every field 0, which is what a field keeps when its read fails or it is
			// missing.
			reset ();

			if ((err = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataUserSetting.id', " + err);
				return err;
			}

			if ((err = reader.ReadI32(ref value)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataUserSetting.value', " + err);
				return err;
			}

			// player_id is optional: on DATA_MISSING the read logs a warning, leaves the field at
			// 0 and returns SUCCESS. For example, input of id 5 and value -1 loads as {5, -1, 0}.
			// Other errors are logged and returned.
			if ((err = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
				if (err == MetaIoError.DATA_MISSING) {
					MetaHelper.LogWarn("Missing optional field"+"'DataUserSetting.player_id'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError ("Failed read 'DataUserSetting.player_id', " + err);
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

		public void copyFrom(DataUserSetting other)
		{
			reset();
			id = other.id;
			value = other.value;
			player_id = other.player_id;
		}
		
		/// <summary>
		/// The key is the setting id, not player_id.
		/// </summary>
		public uint getPrimaryId() { return this.id; }
	}
}
