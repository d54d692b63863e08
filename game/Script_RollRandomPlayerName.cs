/*
 * Defines a script step with no data beyond ScriptBase. writeFields and readFields only delegate
 * to the base, and write and read wrap that in an array whose announced size, taken from
 * getFieldsCount, is 0. reset and copyFrom likewise do only the base work.
 */
using msgpack;

namespace game {
	public class Script_RollRandomPlayerName : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)49138604U;

		public Script_RollRandomPlayerName()
		{
		}

		
		public uint CLASS_ID()
		{
			return 49138604U;
		}

		public string CLASS_NAME()
		{
			return "Script_RollRandomPlayerName";
		}
		
		public  void reset()
		{
			base.reset();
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
			
			// reset runs before base.readFields, the same order used by the classes that have
			// their own fields.
			reset();
			
			var errBase = base.readFields(reader);
			err = errBase;
			
			if (errBase != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}


		/// <summary>
		/// There are zero own fields, though the base fields are still written into the array.
		/// </summary>
		public int getFieldsCount()
		{
			return 0;
		}
		
		
		/// <summary>
		/// Nothing beyond the ScriptBase state is copied.
		/// </summary>
		public void copyFrom(Script_RollRandomPlayerName other)
		{
			reset();
			base.copyFrom(other);
		}
	}
}
