/*
 * Serializes a script step with one byte named value after the ScriptBase fields, inside an array
 * that write and read open and close. reset sets value to 0, readFields resets and then reads the
 * base fields and value as U8, and copyFrom resets before copying.
 */
using msgpack;

namespace game {
	public class Script_SetLighting : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)118151301U;

		/// <summary>
		/// A single unsigned byte from 0 to 255, written with WriteU8; 0 after reset.
		/// </summary>
		public byte value;

		public Script_SetLighting()
		{
		}

		
		public uint CLASS_ID()
		{
			return 118151301U;
		}

		public string CLASS_NAME()
		{
			return "Script_SetLighting";
		}
		
		public  void reset()
		{
			base.reset();
			value = 0;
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

			if ((err = writer.WriteU8(this.value)) != MetaIoError.SUCCESS) {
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
			// If the base fields fail first, this read is skipped and value keeps 0 from reset; a
			// failure here is logged with the field name and then returned.
			var errvalue = reader.ReadU8(ref value);
			err = errvalue;
			if (errvalue != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_SetLighting.value', " + err);
				return err;
			}
			

			return err;
		}


		public int getFieldsCount()
		{
			return 1;
		}
		
		
		/// <summary>
		/// Runs reset first, then base.copyFrom, then copies value.
		/// </summary>
		public void copyFrom(Script_SetLighting other)
		{
			reset();
			base.copyFrom(other);
			this.value = other.value;
		}
	}
}
