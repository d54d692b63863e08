/*
 * Holds one achievement string for a script step and moves it through the IDataWriter/IDataReader
 * array format. write and read wrap writeFields and readFields in BeginArray/EndArray, and each
 * step stops at the first result that is not SUCCESS and returns it. readFields calls reset before
 * reading, so a read that fails part way leaves achievement at the empty string unless ReadString
 * itself assigned it.
 */
namespace game {
	public class Script_AchievementUnlock: ScriptBase, IMetaStruct {
		public string achievement = string.Empty;

		public static uint STATIC_CLASS_ID = 213673441;

		/// <summary>
		/// Returns the same literal as STATIC_CLASS_ID; the two must be changed together to stay
		/// equal.
		/// </summary>
		public uint CLASS_ID() { return 213673441; }

		public string CLASS_NAME() { return "Script_AchievementUnlock"; }

		public void reset() {
			base.reset();
			achievement = string.Empty;
		}

		public MetaIoError write(IDataWriter writer) {
			// The count given to BeginArray is getFieldsCount, which covers only the field
			// declared here and not what base.writeFields emits.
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
			// achievement goes after all base fields; readFields reads in this same order, and
			// swapping either side would misalign every later value in the stream.
			if ((err = writer.WriteString(achievement)) != MetaIoError.SUCCESS)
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
			if ((err = reader.ReadString(out achievement)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_AchievementUnlock.achievement', " + err);
				return err;
			}
			return err;
		}

		public int getFieldsCount() {
			return 1;
		}

		public void copyFrom(Script_AchievementUnlock other) {
			reset();
			base.copyFrom(other);
			this.achievement = other.achievement;
		}
	} // struct Script_AchievementUnlock
} // namespace game
