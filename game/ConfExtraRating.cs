/*
 * Holds three float rating values (armor, dps, hp), all reset to 0, and serializes them in that
 * order as a three-element array. write and read wrap writeFields and readFields between
 * BeginArray and EndArray, stopping at the first non-success result. readFields resets first, so
 * fields not reached after a failed read stay 0. copyFrom also resets before copying, which leaves
 * every field equal to other's.
 */
using MetaEncoding;

namespace game
{
	//! Конфиг экстра рейтинга предмета
	public class ConfExtraRating : IMetaStruct
	{
		public ConfExtraRating() {}
		public float armor;
		public float dps;
		public float hp;
		public static uint STATIC_CLASS_ID = 133924649;
		public uint CLASS_ID() {return 133924649;}
		public string CLASS_NAME() {return "ConfExtraRating";}
		public void reset()
		{
			armor = 0;
			dps = 0;
			hp = 0;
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
			err = writer.WriteFloat(armor);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteFloat(dps);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteFloat(hp);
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
		/// The reads must follow the order of writeFields: armor, dps, hp. If the hp read fails,
		/// armor and dps keep what was read, and the logged error names ConfExtraRating.hp.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			err = reader.ReadFloat(ref armor);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfExtraRating.armor', " + err); return err;}
			err = reader.ReadFloat(ref dps);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfExtraRating.dps', " + err); return err;}
			err = reader.ReadFloat(ref hp);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfExtraRating.hp', " + err); return err;}
			return err;
		}
		/// <summary>
		/// write passes this to BeginArray as the element count, and it matches the three values
		/// writeFields emits.
		/// </summary>
		public int getFieldsCount() {return 3;}
		//! GENERATED_BODY IMeta }}} //
		public void copyFrom(ConfExtraRating other)
		{
			reset();
			armor = other.armor;
			dps = other.dps;
			hp = other.hp;
		}
	}
}
