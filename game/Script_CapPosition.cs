/*
 * Stores one ConfVarName under var and serializes it after the base fields in the shared array
 * format, with write and read adding the BeginArray/EndArray wrapper around writeFields and
 * readFields. The nested value encodes and decodes itself through its own write and read. reset
 * keeps the existing var instance and allocates one only when var is null. copyFrom copies into
 * that instance instead of taking the other object's reference.
 */
namespace game {
	public class Script_CapPosition: ScriptBase, IMetaStruct {
		public ConfVarName var = new ConfVarName();

		public static uint STATIC_CLASS_ID = 14621886;

		public uint CLASS_ID() { return 14621886; }

		public string CLASS_NAME() { return "Script_CapPosition"; }

		public void reset() {
			base.reset();
			// Allocated only when missing, so outside references to var stay attached to this
			// script across reset and readFields.
			if(var == null)
				var = new ConfVarName();
			var.reset();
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
			// Written after the base fields; readFields must call var.read at the same position.
			if ((err = var.write(writer)) != MetaIoError.SUCCESS)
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
			reset();
			if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			if((err = var.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_CapPosition.var', " + err);
				return err;
			}
			return err;
		}

		public int getFieldsCount() {
			return 1;
		}

		public void copyFrom(Script_CapPosition other) {
			reset();
			base.copyFrom(other);
			// other.var must be non-null here, since its contents are copied field by field
			// through copyFrom.
			this.var.copyFrom(other.var);
		}
	} // struct Script_CapPosition
} // namespace game
