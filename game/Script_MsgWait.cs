/*
 * Describes waiting for a named message, with slots for its payload and sender, a float ttl and a
 * byte discard_rest. These are serialized after the base fields in the order msg, var_payload,
 * var_sender, ttl, discard_rest, which differs from the declaration order. reset restores ttl to
 * -1 and discard_rest to 0, and reuses the two ConfVarName slots. readFields returns at the first
 * failed field after logging its name.
 */
namespace game {
	public class Script_MsgWait: ScriptBase, IMetaStruct {
		/// <summary>
		/// Stored as a single byte and written with WriteU8, so values run from 0 to 255.
		/// </summary>
		public byte discard_rest;
		public string msg = string.Empty;
		public ConfVarName var_payload = new ConfVarName();
		public ConfVarName var_sender = new ConfVarName();
		/// <summary>
		/// The initializer and reset both use -1, so a fresh or reset instance never holds 0 here.
		/// </summary>
		public float ttl = -1.000000F;

		public static uint STATIC_CLASS_ID = 48255904;

		public uint CLASS_ID() { return 48255904; }

		public string CLASS_NAME() { return "Script_MsgWait"; }

		public void reset() {
			base.reset();
			msg = string.Empty;
			if(var_payload == null)
				var_payload = new ConfVarName();
			var_payload.reset();
			if(var_sender == null)
				var_sender = new ConfVarName();
			var_sender.reset();
			// For example, if var_sender fails to read, readFields returns with ttl still at -1
			// and discard_rest at 0.
			ttl = -1.000000F;
			discard_rest = 0;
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
			if ((err = var_payload.write(writer)) != MetaIoError.SUCCESS)
				return err;
			if ((err = var_sender.write(writer)) != MetaIoError.SUCCESS)
				return err;
			// ttl and discard_rest are the last two entries, after both nested slots; readFields
			// reads them in this same order.
			if ((err = writer.WriteFloat(ttl)) != MetaIoError.SUCCESS)
				return err;
			if ((err = writer.WriteU8(discard_rest)) != MetaIoError.SUCCESS)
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
				MetaHelper.LogError("Failed read 'Script_MsgWait.msg', " + err);
				return err;
			}
			if((err = var_payload.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgWait.var_payload', " + err);
				return err;
			}
			if((err = var_sender.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgWait.var_sender', " + err);
				return err;
			}
			// ReadFloat assigns ttl through out, so the -1 set by reset is replaced only by a
			// value read here.
			if ((err = reader.ReadFloat(out ttl)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgWait.ttl', " + err);
				return err;
			}
			if ((err = reader.ReadU8(out discard_rest)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgWait.discard_rest', " + err);
				return err;
			}
			return err;
		}

		public int getFieldsCount() {
			// Five fields declared in this class; the base fields are not part of this count.
			return 5;
		}

		public void copyFrom(Script_MsgWait other) {
			reset();
			base.copyFrom(other);
			this.msg = other.msg;
			this.var_payload.copyFrom(other.var_payload);
			this.var_sender.copyFrom(other.var_sender);
			this.ttl = other.ttl;
			// All five values are taken from other after reset and base.copyFrom, so nothing from
			// this object's earlier state remains.
			this.discard_rest = other.discard_rest;
		}
	} // struct Script_MsgWait
} // namespace game
