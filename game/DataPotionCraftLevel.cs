/*
 * Holds a player's potion-crafting level and xp as three unsigned 32-bit values and moves them
 * through a writer or reader as one array. write and read wrap writeFields and readFields in array
 * framing. The field order player_id, level, xp is shared by both directions. The last field is
 * optional on read, so data that ends after level still loads.
 */
namespace game {
	public struct DataPotionCraftLevel : IMetaStruct {

		public static uint STATIC_CLASS_ID = 4598983;

		public uint	player_id;
		public uint	level;
		public uint	xp;
		
		public uint CLASS_ID()
		{
			return 4598983;
		}
		
		public string CLASS_NAME()
		{
			return "DataPotionCraftLevel";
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
			
			// getFieldsCount supplies the header size; it must equal the three values written in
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

			// reset zeros everything first, so a field that is absent or fails keeps 0.
			reset ();

			if ((err = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataPotionCraftLevel.player_id', " + err);
				return err;
			}

			if ((err = reader.ReadU32(ref level)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataPotionCraftLevel.level', " + err);
				return err;
			}

			// xp is the only optional field. If ReadU32 returns DATA_MISSING, a warning is logged
			// and SUCCESS is returned with xp left at 0. For example, input holding only player_id
			// 7 and level 3 loads as {7, 3, 0}. Other errors are still logged and returned as
			// failures.
			if ((err = reader.ReadU32(ref xp)) != MetaIoError.SUCCESS) {
				if (err == MetaIoError.DATA_MISSING) {
					MetaHelper.LogWarn("Missing optional field"+"'DataPotionCraftLevel.xp'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError ("Failed read 'DataPotionCraftLevel.xp', " + err);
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

		public void copyFrom(DataPotionCraftLevel other)
		{
			reset();
			player_id = other.player_id;
			level = other.level;
			xp = other.xp;
		}
		
		/// <summary>
		/// The key is player_id, the same as the mana-limit record, not a separate id.
		/// </summary>
		public uint getPrimaryId() { return this.player_id; }
	}
}
