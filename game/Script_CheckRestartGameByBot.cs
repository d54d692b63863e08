/*
 * Adds no fields of its own to ScriptBase. write emits an array with a declared count of 0, filled
 * only by whatever base.writeFields writes, and read accepts the same shape. What sets this script
 * apart is the ID 208063946 and the name returned by CLASS_ID and CLASS_NAME.
 */
namespace game {
	public class Script_CheckRestartGameByBot: ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = 208063946;

		public uint CLASS_ID() { return 208063946; }

		public string CLASS_NAME() { return "Script_CheckRestartGameByBot"; }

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
			// Clears earlier values before the base fields are read, so a reused instance keeps
			// nothing from a previous read.
			reset();
			if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			return err;
		}

		public int getFieldsCount() {
			// Counts only fields declared in this class, which is none; base fields are not
			// included.
			return 0;
		}

		public void copyFrom(Script_CheckRestartGameByBot other) {
			reset();
			base.copyFrom(other);
		}
	} // struct Script_CheckRestartGameByBot
} // namespace game
