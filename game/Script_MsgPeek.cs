/*
 * Describes a peek at a named message, with two ConfVarName slots, var_payload and var_sender,
 * serialized in that order after msg and the base fields. reset empties msg and resets both slots
 * in place, allocating one only when it is null. readFields logs and returns on the first failed
 * field. copyFrom copies contents into the existing slot objects.
 */
namespace game {
	public class Script_MsgPeek: ScriptBase, IMetaStruct {
		public string msg = string.Empty;
		public ConfVarName var_payload = new ConfVarName();
		public ConfVarName var_sender = new ConfVarName();

		public static uint STATIC_CLASS_ID = 159613244;

		public uint CLASS_ID() { return 159613244; }

		public string CLASS_NAME() { return "Script_MsgPeek"; }

		public void reset() {
			base.reset();
			msg = string.Empty;
			// Each slot is kept as the same object across reset; it is only recreated if it was
			// set to null.
			if(var_payload == null)
				var_payload = new ConfVarName();
			var_payload.reset();
			if(var_sender == null)
				var_sender = new ConfVarName();
			var_sender.reset();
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
			if ((err = writer.WriteString(msg)) != MetaIoError.SUCCESS)
				return err;
			// var_payload must precede var_sender on the wire, matching the order in readFields.
			if ((err = var_payload.write(writer)) != MetaIoError.SUCCESS)
				return err;
			if ((err = var_sender.write(writer)) != MetaIoError.SUCCESS)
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
			// Base fields come first; if they fail, msg and both slots keep the values just set by
			// reset.
			if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
				return err;
			if ((err = reader.ReadString(out msg)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgPeek.msg', " + err);
				return err;
			}
			if((err = var_payload.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgPeek.var_payload', " + err);
				return err;
			}
			// On failure here, msg and var_payload already hold freshly read data while var_sender
			// holds its reset contents, unless its own read changed them.
			if((err = var_sender.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgPeek.var_sender', " + err);
				return err;
			}
			return err;
		}

		public int getFieldsCount() {
			// Three fields declared here, counted apart from the base class.
			return 3;
		}

		public void copyFrom(Script_MsgPeek other) {
			reset();
			base.copyFrom(other);
			this.msg = other.msg;
			this.var_payload.copyFrom(other.var_payload);
			// Both slots are copied by value through copyFrom, so editing other's slots later does
			// not change this object.
			this.var_sender.copyFrom(other.var_sender);
		}
	} // struct Script_MsgPeek
} // namespace game
