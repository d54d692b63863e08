/*
 * Adds no fields to ScriptBase. write emits an array declared with count 0 that holds only what
 * base.writeFields writes, and read expects the same. copyFrom resets and copies only the base
 * part.
 */
namespace game {
	public class Script_IsBot: ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = 145731027;

		public uint CLASS_ID() { return 145731027; }

		public string CLASS_NAME() { return "Script_IsBot"; }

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
			// Closes the array only after every base field has been written successfully.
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
			// Clears the object before the base fields are read, so a failed read cannot mix old
			// and new values.
			reset();
			if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			return err;
		}

		public int getFieldsCount() {
			// Zero because this class adds no fields of its own.
			return 0;
		}

		public void copyFrom(Script_IsBot other) {
			reset();
			base.copyFrom(other);
		}
	} // struct Script_IsBot
} // namespace game
