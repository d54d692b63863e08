/*
 * Serializes a script step that carries one signed integer tag after the ScriptBase fields,
 * wrapped in an array by write and read. reset sets tag to 0, readFields resets and then reads the
 * base fields followed by tag as I32, and copyFrom resets before copying the base part and tag.
 */
using msgpack;

namespace game {
	public class Script_RemovePromoEvent : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)23769140U;

		/// <summary>
		/// Any int value survives WriteI32 and ReadI32 unchanged; it is 0 after reset.
		/// </summary>
		public int tag;

		public Script_RemovePromoEvent()
		{
		}

		
		public uint CLASS_ID()
		{
			return 23769140U;
		}

		public string CLASS_NAME()
		{
			return "Script_RemovePromoEvent";
		}
		
		public  void reset()
		{
			base.reset();
			tag = 0;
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

			if ((err = writer.WriteI32(this.tag)) != MetaIoError.SUCCESS) {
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
			// Read by ref straight into the field; on failure the error is logged with the field
			// name and then returned.
			var errtag = reader.ReadI32(ref tag);
			err = errtag;
			if (errtag != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_RemovePromoEvent.tag', " + err);
				return err;
			}
			

			return err;
		}


		/// <summary>
		/// One own field, tag, follows the base fields.
		/// </summary>
		public int getFieldsCount()
		{
			return 1;
		}
		
		
		public void copyFrom(Script_RemovePromoEvent other)
		{
			reset();
			base.copyFrom(other);
			this.tag = other.tag;
		}
	}
}
