/*
 * Defines a script step with no fields of its own. write and read emit or consume an array that
 * holds only the ScriptBase fields, reset and copyFrom simply defer to ScriptBase, and
 * getFieldsCount returns 0 because nothing follows the base fields.
 */
using msgpack;

namespace game {
	public class Script_IsHealingNow : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)222462764U;

		public Script_IsHealingNow()
		{
		}

		
		public uint CLASS_ID()
		{
			return 222462764U;
		}

		public string CLASS_NAME()
		{
			return "Script_IsHealingNow";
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
			
			// Follows the same reset-then-read order as classes that have their own fields, even
			// though only base fields are read.
			reset();
			
			var errBase = base.readFields(reader);
			err = errBase;
			
			if (errBase != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}


		public int getFieldsCount()
		{
			return 0;
		}
		
		
		public void copyFrom(Script_IsHealingNow other)
		{
			// Runs reset and then base.copyFrom; there are no own fields to copy.
			reset();
			base.copyFrom(other);
		}
	}
}
