/*
 * Carries one ConfTarget for a camera-focus step and serializes it after the base fields in the
 * shared array format. The target encodes itself through its own write and read. reset always
 * replaces target with a fresh ConfTarget, which copyFrom and readFields both rely on before they
 * use it.
 */
namespace game {
	public class Script_FocusCamera: ScriptBase, IMetaStruct {
		/// <summary>
		/// There is no initializer, so target stays null until reset, readFields or copyFrom runs;
		/// a new instance needs one of these before write.
		/// </summary>
		public ConfTarget target;

		public static uint STATIC_CLASS_ID = 70695139;

		public uint CLASS_ID() { return 70695139; }

		public string CLASS_NAME() { return "Script_FocusCamera"; }

		public void reset() {
			base.reset();
			// A new object is allocated on every reset, so any outside reference to the previous
			// ConfTarget is detached from this script.
			target = new ConfTarget();
			target.reset();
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
			if ((err = target.write(writer)) != MetaIoError.SUCCESS)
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
			if ((err = target.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_FocusCamera.target', " + err);
				return err;
			}
			return err;
		}

		public int getFieldsCount() {
			return 1;
		}

		public void copyFrom(Script_FocusCamera other) {
			reset();
			base.copyFrom(other);
			// Works only because reset above has just created target; other.target must be
			// non-null.
			this.target.copyFrom(other.target);
		}
	} // struct Script_FocusCamera
} // namespace game
