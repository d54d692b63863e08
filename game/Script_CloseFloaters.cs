/*
 * Adds no fields to ScriptBase and serializes only the base fields inside a BeginArray/EndArray
 * pair whose declared count is 0. readFields resets first and then reads the base part. copyFrom
 * resets and copies only what base.copyFrom copies.
 */
namespace game {
	public class Script_CloseFloaters: ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = 71815517;

		public uint CLASS_ID() { return 71815517; }

		public string CLASS_NAME() { return "Script_CloseFloaters"; }

		public void reset() {
			base.reset();
		}

		public MetaIoError write(IDataWriter writer) {
			MetaIoError err = writer.BeginArray(getFieldsCount());
			if (err != MetaIoError.SUCCESS)
				return err;
			err = writeFields(writer);
			if (err != MetaIoError.SUCCESS)
				return err;
			// EndArray's result is returned as is, so a failure while closing the array still
			// reaches the caller.
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError err = MetaIoError.SUCCESS;
			if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
				return err;
			return err;
		}

		public MetaIoError read(IDataReader reader) {
			var err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if (err != MetaIoError.SUCCESS)
				return err;
			err = readFields(reader);
			if (err != MetaIoError.SUCCESS)
				return err;
			err = reader.EndArray();
			if (err != MetaIoError.SUCCESS)
				return err;
			return err;
		}

		public MetaIoError readFields(IDataReader reader) {
			var err = MetaIoError.SUCCESS;
			// reset runs before base.readFields so stale values from an earlier read cannot
			// survive.
			reset();
			if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			return err;
		}

		public int getFieldsCount() {
			// Zero because this class declares no fields; base fields are not counted here.
			return 0;
		}

		public void copyFrom(Script_CloseFloaters other) {
			reset();
			base.copyFrom(other);
		}
	} // struct Script_CloseFloaters
} // namespace game
