/*
 * Serializes a script step with two one-byte settings, except_healing and show_unit_vfx, written
 * in that order after the ScriptBase fields inside an array. readFields resets both to 0, reads
 * the base fields and then each byte as U8, logging and returning at the first failure. copyFrom
 * resets and copies both bytes. The code treats them as plain numbers, so any value from 0 to 255
 * survives a write and a read.
 */
using msgpack;

namespace game {
	public class Script_ResetAllCooldowns : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)20272501U;

		/// <summary>
		/// 0 after reset; stored as a byte and written with WriteU8.
		/// </summary>
		public byte except_healing;
		public byte show_unit_vfx;

		public Script_ResetAllCooldowns()
		{
		}

		
		public uint CLASS_ID()
		{
			return 20272501U;
		}

		public string CLASS_NAME()
		{
			return "Script_ResetAllCooldowns";
		}
		
		public  void reset()
		{
			base.reset();
			except_healing = 0;
			show_unit_vfx = 0;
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

			// except_healing must be written before show_unit_vfx, because readFields reads them
			// in this order.
			if ((err = writer.WriteU8(this.except_healing)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU8(this.show_unit_vfx)) != MetaIoError.SUCCESS) {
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
			var errexcept_healing = reader.ReadU8(ref except_healing);
			err = errexcept_healing;
			if (errexcept_healing != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_ResetAllCooldowns.except_healing', " + err);
				return err;
			}
			// If except_healing fails to read, this read never happens and show_unit_vfx stays 0.
			var errshow_unit_vfx = reader.ReadU8(ref show_unit_vfx);
			err = errshow_unit_vfx;
			if (errshow_unit_vfx != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_ResetAllCooldowns.show_unit_vfx', " + err);
				return err;
			}
			

			return err;
		}


		/// <summary>
		/// Two own fields follow the base fields.
		/// </summary>
		public int getFieldsCount()
		{
			return 2;
		}
		
		
		public void copyFrom(Script_ResetAllCooldowns other)
		{
			reset();
			base.copyFrom(other);
			this.except_healing = other.except_healing;
			this.show_unit_vfx = other.show_unit_vfx;
		}
	}
}
