/*
 * Carries chest gold-drop settings: an unsigned drop_percentage and two floats, variation and
 * mult, serialized in that order as one three-element array. The write path goes through
 * BeginArray, writeFields and EndArray, and read mirrors it through readFields, where reset clears
 * all three to 0 before reading. Any non-success result from the writer or reader is returned at
 * once, and readFields also logs which field failed.
 */
using MetaEncoding;

namespace game
{
	//! Конфиг дропа злота из сундука боссов
	public class ConfGoldForChest : IMetaStruct
	{
		public ConfGoldForChest() {}
		/// <summary>
		/// It is written and read as a U32, so it cannot be negative, and the code puts no upper
		/// limit such as 100 on it.
		/// </summary>
		public uint drop_percentage;
		public float variation;
		public float mult;
		public static uint STATIC_CLASS_ID = 19491036;
		public uint CLASS_ID() {return 19491036;}
		public string CLASS_NAME() {return "ConfGoldForChest";}
		public void reset()
		{
			drop_percentage = 0;
			variation = 0;
			mult = 0;
		}
		//! GENERATED_BODY IMeta {{{ //
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.BeginArray(getFieldsCount());
			if (err != MetaIoError.SUCCESS) return err;
			err = writeFields(writer);
			if (err != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.WriteU32(drop_percentage);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteFloat(variation);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteFloat(mult);
			if (err != MetaIoError.SUCCESS) return err;
			return err;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if (err != MetaIoError.SUCCESS) return err;
			err = readFields(reader);
			if (err != MetaIoError.SUCCESS) return err;
			err = reader.EndArray();
			if (err != MetaIoError.SUCCESS) return err;
			return err;
		}
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Clearing first means a read that stops early leaves the unread fields at 0, not at
			// values from an earlier load.
			reset();
			err = reader.ReadU32(ref drop_percentage);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfGoldForChest.drop_percentage', " + err); return err;}
			err = reader.ReadFloat(ref variation);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfGoldForChest.variation', " + err); return err;}
			err = reader.ReadFloat(ref mult);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfGoldForChest.mult', " + err); return err;}
			return err;
		}
		public int getFieldsCount() {return 3;}
		//! GENERATED_BODY IMeta }}} //
		public void copyFrom(ConfGoldForChest other)
		{
			// Copies all three values. other must be non-null, since reading its fields otherwise
			// throws.
			reset();
			drop_percentage = other.drop_percentage;
			variation = other.variation;
			mult = other.mult;
		}
	}
}
