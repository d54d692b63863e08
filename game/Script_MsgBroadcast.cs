/*
 * Holds a message name, a float ttl and a ConfVarName payload for a broadcast step, serialized
 * after the base fields. The wire order is msg, ttl, var_payload even though ttl is declared
 * first, and readFields mirrors that sequence. reset empties msg, sets ttl to 0 and resets
 * var_payload in place. Each failing read is logged with the field name and its error before being
 * returned.
 */
namespace game {
	public class Script_MsgBroadcast: ScriptBase, IMetaStruct {
		public float ttl;
		public string msg = string.Empty;
		public ConfVarName var_payload = new ConfVarName();

		public static uint STATIC_CLASS_ID = 11543440;

		public uint CLASS_ID() { return 11543440; }

		public string CLASS_NAME() { return "Script_MsgBroadcast"; }

		public void reset() {
			base.reset();
			msg = string.Empty;
			// Reset value for ttl is 0; if reading msg fails, ttl is left at 0 rather than a value
			// from a previous read.
			ttl = 0.0F;
			// The existing payload object is reused and allocated only if null, so references to
			// it survive reset.
			if(var_payload == null)
				var_payload = new ConfVarName();
			var_payload.reset();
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
			// Written as a float between msg and the nested payload; moving it would break
			// readFields, which expects the float second.
			if ((err = writer.WriteFloat(ttl)) != MetaIoError.SUCCESS)
				return err;
			if ((err = var_payload.write(writer)) != MetaIoError.SUCCESS)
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
			if ((err = reader.ReadString(out msg)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgBroadcast.msg', " + err);
				return err;
			}
			if ((err = reader.ReadFloat(out ttl)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgBroadcast.ttl', " + err);
				return err;
			}
			// The nested payload is read last, after the string and the float.
			if((err = var_payload.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgBroadcast.var_payload', " + err);
				return err;
			}
			return err;
		}

		public int getFieldsCount() {
			return 3;
		}

		public void copyFrom(Script_MsgBroadcast other) {
			reset();
			base.copyFrom(other);
			this.msg = other.msg;
			this.ttl = other.ttl;
			// Copies into the existing var_payload instance rather than sharing other's object.
			this.var_payload.copyFrom(other.var_payload);
		}
	} // struct Script_MsgBroadcast
} // namespace game
