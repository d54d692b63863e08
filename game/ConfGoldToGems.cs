/*
 * Stores two floats for converting gold to gems, mult and discounter, which reset sets to 0, and
 * serializes them in that order as a two-element array. write and read handle the array bounds and
 * delegate to writeFields and readFields, returning the first error they meet.
 */
using MetaEncoding;

namespace game
{
	//! Конфиг обмена золота на гемы
	public class ConfGoldToGems : IMetaStruct
	{
		public ConfGoldToGems() {}
		public float mult;
		public float discounter;
		public static uint STATIC_CLASS_ID = 102645275;
		public uint CLASS_ID() {return 102645275;}
		public string CLASS_NAME() {return "ConfGoldToGems";}
		public void reset()
		{
			mult = 0;
			discounter = 0;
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
			err = writer.WriteFloat(mult);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteFloat(discounter);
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
		/// <summary>
		/// On a failure it logs "Failed read" with the field name and the error, then returns
		/// without reading further, and read then skips EndArray as well.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			err = reader.ReadFloat(ref mult);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfGoldToGems.mult', " + err); return err;}
			err = reader.ReadFloat(ref discounter);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfGoldToGems.discounter', " + err); return err;}
			return err;
		}
		public int getFieldsCount() {return 2;}
		//! GENERATED_BODY IMeta }}} //
		public void copyFrom(ConfGoldToGems other)
		{
			// The values are plain floats assigned directly, so no state is shared with other
			// afterwards.
			reset();
			mult = other.mult;
			discounter = other.discounter;
		}
	}
}
