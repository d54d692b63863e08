/*
 * Keeps five unsigned price values on top of ConfBase and serializes them after the base's own
 * fields inside one array. reset, writeFields, readFields and copyFrom each run the ConfBase step
 * first and then handle the five local fields in a fixed order, which the read side must mirror
 * exactly. read and write add the array header and end. On any error they return that error at
 * once without closing the array.
 */
using MetaEncoding;

namespace game
{
	//! Конфиг экстра-цен
	public class ConfExtraPrices : ConfBase, IMetaStruct
	{
		public ConfExtraPrices() : base() { }
		public uint upgrade_job;
		public uint potion_job;
		public uint lockbox_reopen;
		public uint revive;
		public uint replay_dungeon;
		public static uint STATIC_CLASS_ID = 196725842;
		public uint CLASS_ID() {return 196725842;}
		public string CLASS_NAME() {return "ConfExtraPrices";}
		/// <summary>
		/// new hides ConfBase.reset rather than overriding it, so a call through a ConfBase-typed
		/// reference runs only the base version.
		/// </summary>
		public new virtual void reset()
		{
			base.reset();
			upgrade_job = 0;
			potion_job = 0;
			lockbox_reopen = 0;
			revive = 0;
			replay_dungeon = 0;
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
			err = base.writeFields(writer);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteU32(upgrade_job);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteU32(potion_job);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteU32(lockbox_reopen);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteU32(revive);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteU32(replay_dungeon);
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
			// reset runs before base.readFields. After a failed read, the fields not yet reached
			// stay 0, while those read before the failure keep their new values.
			reset();
			err = base.readFields(reader);
			if (err != MetaIoError.SUCCESS) return err;
			err = reader.ReadU32(ref upgrade_job);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfExtraPrices.upgrade_job', " + err); return err;}
			err = reader.ReadU32(ref potion_job);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfExtraPrices.potion_job', " + err); return err;}
			err = reader.ReadU32(ref lockbox_reopen);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfExtraPrices.lockbox_reopen', " + err); return err;}
			err = reader.ReadU32(ref revive);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfExtraPrices.revive', " + err); return err;}
			err = reader.ReadU32(ref replay_dungeon);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfExtraPrices.replay_dungeon', " + err); return err;}
			return err;
		}
		/// <summary>
		/// This fixed length is what write hands to BeginArray, so it has to change whenever
		/// writeFields gains or loses a value.
		/// </summary>
		public int getFieldsCount() {return 7;}
		//! GENERATED_BODY IMeta }}} //
		public void copyFrom(ConfExtraPrices other)
		{
			// other must be non-null. The base copy runs after reset, so the base values also come
			// from other.
			reset();
			base.copyFrom(other);
			upgrade_job = other.upgrade_job;
			potion_job = other.potion_job;
			lockbox_reopen = other.lockbox_reopen;
			revive = other.revive;
			replay_dungeon = other.replay_dungeon;
		}
	}
}
