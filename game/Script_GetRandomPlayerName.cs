/*
 * Serializes a script step whose only own field is a ConfVarName, written after the ScriptBase
 * fields inside an array. write and read hand the nested value to ConfVarName's own write and
 * read. readFields resets first, and copyFrom resets and then copies into the existing var
 * instance.
 */
using msgpack;

namespace game {
	public class Script_GetRandomPlayerName : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)173018477U;

		/// <summary>
		/// Created at construction, and recreated by reset only if it has been set to null.
		/// </summary>
		public ConfVarName var = new ConfVarName();

		public Script_GetRandomPlayerName()
		{
		}

		
		public uint CLASS_ID()
		{
			return 173018477U;
		}

		public string CLASS_NAME()
		{
			return "Script_GetRandomPlayerName";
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

			// ConfVarName.write frames the nested value itself; getFieldsCount counts it as a
			// single field.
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
			
			// Because var is reset before base.readFields runs, a failure in the base fields
			// returns with var already in its reset state.
			reset();
			
			var errBase = base.readFields(reader);
			err = errBase;
			
			if (errBase != MetaIoError.SUCCESS) {
				return err;
			}
			var errvar = this.var.read(reader);
			err = errvar;
			if (errvar != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_GetRandomPlayerName.var', " + err);
				return err;
			}
			

			return err;
		}


		public int getFieldsCount()
		{
			return 1;
		}
		
		
		public void copyFrom(Script_GetRandomPlayerName other)
		{
			reset();
			base.copyFrom(other);
			// Copies through var.copyFrom rather than taking other.var's reference.
			this.var.copyFrom(other.var);
		}
	}
}
