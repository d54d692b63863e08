/*
 * Describes a hint accent on a HUD element at hud_path, with a ConfVec3 offset and three floats:
 * mask_size, show_time and timescale. These are serialized after the base fields in declaration
 * order. The floats have non-zero defaults of 256, 4 and 0.05, which both the initializers and
 * reset apply. reset also allocates a new ConfVec3 each time, so copyFrom and readFields always
 * work on a fresh offset object.
 */
namespace game {
	public class Script_ShowHintAccent: ScriptBase, IMetaStruct {
		public string hud_path = string.Empty;
		public ConfVec3 offset = new ConfVec3();
		/// <summary>
		/// The defaults here must match the values in reset, or a reset instance would differ from
		/// a new one.
		/// </summary>
		public float mask_size = 256.000000F;
		public float show_time = 4.000000F;
		public float timescale = 0.050000F;

		public static uint STATIC_CLASS_ID = 5494658;

		public uint CLASS_ID() { return 5494658; }

		public string CLASS_NAME() { return "Script_ShowHintAccent"; }

		public void reset() {
			base.reset();
			hud_path = string.Empty;
			// A new ConfVec3 on every reset detaches any outside reference to the previous offset.
			offset = new ConfVec3();
			offset.reset();
			mask_size = 256.000000F;
			show_time = 4.000000F;
			timescale = 0.050000F;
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
			if ((err = writer.WriteString(hud_path)) != MetaIoError.SUCCESS)
				return err;
			// offset is written between hud_path and the floats; readFields reads it at the same
			// position.
			if ((err = offset.write(writer)) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.WriteFloat(mask_size)) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.WriteFloat(show_time)) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.WriteFloat(timescale)) != MetaIoError.SUCCESS)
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
			// reset restores the float defaults, so a failed read keeps later fields at their
			// defaults rather than at 0. For example, if reading mask_size fails, show_time stays
			// 4 and timescale stays 0.05.
			reset();
			if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			if ((err = reader.ReadString(out hud_path)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_ShowHintAccent.hud_path', " + err);
				return err;
			}
			if ((err = offset.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_ShowHintAccent.offset', " + err);
				return err;
			}
			if ((err = reader.ReadFloat(out mask_size)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_ShowHintAccent.mask_size', " + err);
				return err;
			}
			if ((err = reader.ReadFloat(out show_time)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_ShowHintAccent.show_time', " + err);
				return err;
			}
			// timescale is the last value read; on success all five fields hold stream data.
			if ((err = reader.ReadFloat(out timescale)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_ShowHintAccent.timescale', " + err);
				return err;
			}
			return err;
		}

		public int getFieldsCount() {
			// Five fields declared here, counted apart from those written by base.writeFields.
			return 5;
		}

		public void copyFrom(Script_ShowHintAccent other) {
			reset();
			base.copyFrom(other);
			this.hud_path = other.hud_path;
			// Copies into the ConfVec3 that reset just created; other.offset must not be null.
			this.offset.copyFrom(other.offset);
			this.mask_size = other.mask_size;
			this.show_time = other.show_time;
			this.timescale = other.timescale;
		}
	} // struct Script_ShowHintAccent
} // namespace game
