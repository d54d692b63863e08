/*
 * Serializes a script step made of an unsigned 32-bit stamp and a one-byte universal value, placed
 * after the ScriptBase fields inside an array that write and read open and close. readFields
 * resets before reading and stops at the first failing MetaIoError, logging which field failed.
 * copyFrom resets and then copies the base part and both fields.
 */
using msgpack;

namespace game {
	public class Script_DateReached : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)56127352U;

		/// <summary>
		/// Written and read as U32; 0 after reset.
		/// </summary>
		public uint stamp;
		/// <summary>
		/// Written and read as a single unsigned byte; 0 after reset.
		/// </summary>
		public byte universal;

		public Script_DateReached()
		{
		}

		
		public uint CLASS_ID()
		{
			return 56127352U;
		}

		public string CLASS_NAME()
		{
			return "Script_DateReached";
		}
		
		public  void reset()
		{
			base.reset();
			stamp = (uint)0U;
			universal = 0;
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
		
		/// <summary>
		/// The order is base fields, then stamp, then universal; readFields reads in the same
		/// order, and getFieldsCount reports these two fields.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(this.stamp)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU8(this.universal)) != MetaIoError.SUCCESS) {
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
			
			// If reading stamp fails, universal is never read and keeps its reset value of 0.
			reset();
			
			var errBase = base.readFields(reader);
			err = errBase;
			
			if (errBase != MetaIoError.SUCCESS) {
				return err;
			}
			var errstamp = reader.ReadU32(ref stamp);
			err = errstamp;
			if (errstamp != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_DateReached.stamp', " + err);
				return err;
			}
			var erruniversal = reader.ReadU8(ref universal);
			err = erruniversal;
			if (erruniversal != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_DateReached.universal', " + err);
				return err;
			}
			

			return err;
		}


		public int getFieldsCount()
		{
			return 2;
		}
		
		
		public void copyFrom(Script_DateReached other)
		{
			reset();
			base.copyFrom(other);
			this.stamp = other.stamp;
			this.universal = other.universal;
		}
	}
}
