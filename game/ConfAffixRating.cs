/*
 * Pairs an EnumModifier value with a float multiplier and moves them to and from the meta encoding
 * as a two-element array, an int then a float. write and read put the array bounds around
 * writeFields and readFields, readFields resets before reading, and copyFrom copies both values.
 */
using MetaEncoding;

namespace game
{
	//! Конфиг рейтинга модификатора в предмете
	public class ConfAffixRating : IMetaStruct
	{
		public ConfAffixRating() {}
		public EnumModifier modifier;
		/// <summary>
		/// Starts at 1.0, and reset sets it back to 1.0 rather than 0, so a read that fails before
		/// reaching this field leaves it at 1.0.
		/// </summary>
		public float mult = 1.0f;
		public static uint STATIC_CLASS_ID = 266656615;
		public uint CLASS_ID() {return 266656615;}
		public string CLASS_NAME() {return "ConfAffixRating";}
		public void reset()
		{
			modifier = EnumModifier.NONE;
			mult = 1.0f;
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
			err = writer.WriteI32((int)modifier);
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
			reset();
			// The enum travels as an int. The cast does not check the value, so any int read is
			// stored, including one that no EnumModifier member names.
			int tmp_modifier = 0; err = reader.ReadI32(ref tmp_modifier);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfAffixRating.modifier', " + err); return err;}
			modifier = (EnumModifier)tmp_modifier;
			err = reader.ReadFloat(ref mult);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfAffixRating.mult', " + err); return err;}
			return err;
		}
		public int getFieldsCount() {return 2;}
		//! GENERATED_BODY IMeta }}} //
		public void copyFrom(ConfAffixRating other)
		{
			reset();
			modifier = other.modifier;
			mult = other.mult;
		}
	}
}
