/*
 * Describes sending a named message to a ConfTarget with a ConfVarName payload, serialized as msg,
 * target, var_payload after the base fields. reset treats the two nested objects differently.
 * target is replaced with a new instance every time, while var_payload is reused and allocated
 * only if null. copyFrom depends on reset having created target before copying into it.
 */
namespace game {
	public class Script_MsgSend: ScriptBase, IMetaStruct {
		public string msg = string.Empty;
		/// <summary>
		/// There is no initializer, so target is null on a new instance until reset, readFields or
		/// copyFrom has run.
		/// </summary>
		public ConfTarget target;
		public ConfVarName var_payload = new ConfVarName();

		public static uint STATIC_CLASS_ID = 142469768;

		public uint CLASS_ID() { return 142469768; }

		public string CLASS_NAME() { return "Script_MsgSend"; }

		public void reset() {
			base.reset();
			msg = string.Empty;
			// A fresh ConfTarget on every reset detaches any outside reference to the old one,
			// unlike var_payload below.
			target = new ConfTarget();
			target.reset();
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
			// target is written between the string and the payload; readFields reads it at the
			// same position.
			if ((err = target.write(writer)) != MetaIoError.SUCCESS)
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
				MetaHelper.LogError("Failed read 'Script_MsgSend.msg', " + err);
				return err;
			}
			// If this fails, msg is already read and var_payload still holds its reset contents.
			if ((err = target.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgSend.target', " + err);
				return err;
			}
			if((err = var_payload.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_MsgSend.var_payload', " + err);
				return err;
			}
			return err;
		}

		public int getFieldsCount() {
			return 3;
		}

		public void copyFrom(Script_MsgSend other) {
			reset();
			base.copyFrom(other);
			this.msg = other.msg;
			// Copies into the target that reset just created; other.target must not be null.
			this.target.copyFrom(other.target);
			this.var_payload.copyFrom(other.var_payload);
		}
	} // struct Script_MsgSend
} // namespace game
