/*
 * Holds one ConfVarName for a script step and serializes it after the ScriptBase fields inside an
 * outer array. Unlike scalar fields, var is written and read by its own write and read methods, so
 * ConfVarName decides its encoding. reset keeps the existing var instance and resets it in place,
 * creating a new one only if the field was set to null.
 */
using msgpack;

namespace game {
	public class Script_GetAttacksIntentionsAvoidPos : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)100788296U;

		/// <summary>
		/// Belongs to this object: reset and copyFrom update this instance in place instead of
		/// replacing it, so any outside reference to it sees those changes.
		/// </summary>
		public ConfVarName var = new ConfVarName();

		public Script_GetAttacksIntentionsAvoidPos()
		{
		}

		
		public uint CLASS_ID()
		{
			return 100788296U;
		}

		public string CLASS_NAME()
		{
			return "Script_GetAttacksIntentionsAvoidPos";
		}
		
		public  void reset()
		{
			base.reset();
			if (var == null) {
				this.var = new ConfVarName();
			}
			this.var.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = writer.BeginArray(getFieldsCount());
			
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = writeFields(writer);

			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			return writer.EndArray();
		}
		
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
				return err;
			}

			// Calls var.write rather than writeFields, so var goes out as one whole nested item;
			// readFields matches this with var.read.
			if ((err = this.var.write(writer)) != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			err = reader.BeginArray();
			
			if (err != MetaIoError.SUCCESS) {
				return err;
			}
			
			err = readFields(reader);
			
			if (err != MetaIoError.SUCCESS) {
				return err;
			}
			
			err = reader.EndArray();

			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}
		
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			reset();
			
			var errBase = base.readFields(reader);
			err = errBase;
			
			if (errBase != MetaIoError.SUCCESS) {
				return err;
			}
			// Any failure inside var.read is logged here under this class's field name before it
			// is returned.
			var errvar = this.var.read(reader);
			err = errvar;
			if (errvar != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_GetAttacksIntentionsAvoidPos.var', " + err);
				return err;
			}
			

			return err;
		}


		public int getFieldsCount()
		{
			return 1;
		}
		
		
		public void copyFrom(Script_GetAttacksIntentionsAvoidPos other)
		{
			reset();
			base.copyFrom(other);
			// Fills this object's own var through copyFrom instead of assigning the reference held
			// in other.var.
			this.var.copyFrom(other.var);
		}
	}
}
