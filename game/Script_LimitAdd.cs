/*
 * Serializes a script step that names an EnumLimit, an unsigned argument and a signed value,
 * placed after the ScriptBase fields inside an array. writeFields emits limit as a 32-bit integer,
 * then arg as U32 and val as I32. readFields resets, reads them back in that order and stops with
 * a log at the first failed field. val defaults to 1 at construction and in reset, while limit
 * defaults to dummy and arg to 0.
 */
using msgpack;

namespace game {
	public class Script_LimitAdd : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)95178060U;

		public EnumLimit limit;
		public uint arg;
		/// <summary>
		/// Starts at 1 and reset sets it back to 1, so an instance that has never read or copied a
		/// value carries 1, not 0.
		/// </summary>
		public int val = 1;

		public Script_LimitAdd()
		{
		}

		
		public uint CLASS_ID()
		{
			return 95178060U;
		}

		public string CLASS_NAME()
		{
			return "Script_LimitAdd";
		}
		
		public  void reset()
		{
			base.reset();
			limit = EnumLimit.dummy;
			arg = (uint)0U;
			val = 1;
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

			if ((err = writer.WriteI32((int)this.limit)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteU32(this.arg)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteI32(this.val)) != MetaIoError.SUCCESS) {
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
			// limit is read as an int and then cast; the cast does not check that the number
			// matches a named EnumLimit member.
			int tmplimit = 0;
			var errlimit = reader.ReadI32(ref tmplimit);
			err = errlimit;
			if (errlimit != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_LimitAdd.limit', " + err);
				return err;
			}
			
			// limit is assigned only after a successful read, so a failed read leaves it at dummy.
			this.limit = (EnumLimit)tmplimit;
			var errarg = reader.ReadU32(ref arg);
			err = errarg;
			if (errarg != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_LimitAdd.arg', " + err);
				return err;
			}
			// val is read last; if limit or arg fails first, val is never read and keeps the 1 set
			// by reset.
			var errval = reader.ReadI32(ref val);
			err = errval;
			if (errval != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_LimitAdd.val', " + err);
				return err;
			}
			

			return err;
		}


		/// <summary>
		/// Counts limit, arg and val; the base fields are not included.
		/// </summary>
		public int getFieldsCount()
		{
			return 3;
		}
		
		
		public void copyFrom(Script_LimitAdd other)
		{
			reset();
			base.copyFrom(other);
			this.limit = other.limit;
			this.arg = other.arg;
			this.val = other.val;
		}
	}
}
