/*
 * Holds XP gold-drop settings, an unsigned drop_percentage and a float variation, and moves them
 * through the meta encoding as a two-element array in that order. readFields resets both to 0
 * before reading, so an early failure leaves the unreached field at 0. copyFrom copies both
 * values.
 */
using MetaEncoding;

namespace game
{
	//! Конфиг дропа злота из опыта
	public class ConfGoldForXp : IMetaStruct
	{
		public ConfGoldForXp() {}
		public uint drop_percentage;
		public float variation;
		public static uint STATIC_CLASS_ID = 100755057;
		public uint CLASS_ID() {return 100755057;}
		public string CLASS_NAME() {return "ConfGoldForXp";}
		public void reset()
		{
			drop_percentage = 0;
			variation = 0;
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
		/// <summary>
		/// The U32-then-float order here is the wire format. readFields must read in the same
		/// order, or the values land in the wrong fields.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.WriteU32(drop_percentage);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteFloat(variation);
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
			reset();
			err = reader.ReadU32(ref drop_percentage);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfGoldForXp.drop_percentage', " + err); return err;}
			err = reader.ReadFloat(ref variation);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfGoldForXp.variation', " + err); return err;}
			return err;
		}
		/// <summary>
		/// This is the count given to BeginArray, so the array header says 2 to match the two
		/// values written.
		/// </summary>
		public int getFieldsCount() {return 2;}
		//! GENERATED_BODY IMeta }}} //
		public void copyFrom(ConfGoldForXp other)
		{
			reset();
			drop_percentage = other.drop_percentage;
			variation = other.variation;
		}
	}
}
