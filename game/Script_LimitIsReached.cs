/*
 * Serializes a script step made of an EnumLimit and an unsigned argument, the same pair
 * Script_LimitAdd carries but without its val field. The pair follows the ScriptBase fields inside
 * one array, with limit written as a 32-bit integer and arg as U32. readFields resets both to
 * dummy and 0, then returns the first non-SUCCESS MetaIoError, logging the name of the field that
 * failed.
 */
using msgpack;

namespace game {
	public class Script_LimitIsReached : ScriptBase, IMetaStruct {
		public static uint STATIC_CLASS_ID = (uint)114520378U;

		public EnumLimit limit;
		public uint arg;

		public Script_LimitIsReached()
		{
		}

		
		public uint CLASS_ID()
		{
			return 114520378U;
		}

		public string CLASS_NAME()
		{
			return "Script_LimitIsReached";
		}
		
		/// <summary>
		/// These are the defaults applied before every read and copy.
		/// </summary>
		public  void reset()
		{
			base.reset();
			limit = EnumLimit.dummy;
			arg = (uint)0U;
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
		/// The write order is base fields, limit, arg; any change here must also be made in
		/// readFields and getFieldsCount.
		/// </summary>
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
			// Read through an int temporary because ReadI32 fills an int; limit is set only after
			// the read succeeds, so on failure it stays dummy.
			int tmplimit = 0;
			var errlimit = reader.ReadI32(ref tmplimit);
			err = errlimit;
			if (errlimit != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_LimitIsReached.limit', " + err);
				return err;
			}
			
			this.limit = (EnumLimit)tmplimit;
			// arg is read straight into the field by ref, and it is skipped entirely if limit
			// failed.
			var errarg = reader.ReadU32(ref arg);
			err = errarg;
			if (errarg != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_LimitIsReached.arg', " + err);
				return err;
			}
			

			return err;
		}


		public int getFieldsCount()
		{
			return 2;
		}
		
		
		/// <summary>
		/// Resets, copies the base part, then copies limit and arg.
		/// </summary>
		public void copyFrom(Script_LimitIsReached other)
		{
			reset();
			base.copyFrom(other);
			this.limit = other.limit;
			this.arg = other.arg;
		}
	}
}
