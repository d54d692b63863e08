/*
 * Describes a loot-icon lookup by a type string, an unsigned proto_id and an at_parent string,
 * serialized after the base fields. The wire order is type, proto_id, at_parent, which differs
 * from the declaration order, so writeFields and readFields have to stay mirrored by hand. reset
 * sets both strings to empty and proto_id to 0 before every read. copyFrom resets and then takes
 * over all three values.
 */
namespace game {
	public class Script_FindLootIcon: ScriptBase, IMetaStruct {
		public uint proto_id;
		public string type = string.Empty;
		public string at_parent = string.Empty;

		public static uint STATIC_CLASS_ID = 221660060;

		public uint CLASS_ID() { return 221660060; }

		public string CLASS_NAME() { return "Script_FindLootIcon"; }

		public void reset() {
			base.reset();
			type = string.Empty;
			proto_id = 0;
			at_parent = string.Empty;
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
			if ((err = writer.WriteString(type)) != MetaIoError.SUCCESS)
				return err;
			// proto_id sits between the two strings as an unsigned 32-bit value; the reader
			// expects string, U32, string in exactly this sequence.
			if ((err = writer.WriteU32(proto_id)) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.WriteString(at_parent)) != MetaIoError.SUCCESS)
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
			// If ReadU32 fails, for example, readFields returns at once and at_parent stays the
			// empty string from this reset rather than keeping a value from an earlier read.
			reset();
			if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			if ((err = reader.ReadString(out type)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_FindLootIcon.type', " + err);
				return err;
			}
			if ((err = reader.ReadU32(out proto_id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_FindLootIcon.proto_id', " + err);
				return err;
			}
			if ((err = reader.ReadString(out at_parent)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_FindLootIcon.at_parent', " + err);
				return err;
			}
			return err;
		}

		public int getFieldsCount() {
			// Three fields declared here; base fields are counted separately, if at all, by the
			// base class.
			return 3;
		}

		public void copyFrom(Script_FindLootIcon other) {
			reset();
			base.copyFrom(other);
			// C# strings are immutable, so sharing the reference means later reassignment of
			// other.type or other.at_parent does not affect this copy.
			this.type = other.type;
			this.proto_id = other.proto_id;
			this.at_parent = other.at_parent;
		}
	} // struct Script_FindLootIcon
} // namespace game
