/*
 * Empty response message with no fields: it encodes as an array of zero entries, and decoding
 * expects an opening and closing array with nothing read between them. reset, writeFields,
 * readFields and copyFrom do no field work, so read and write succeed or fail only on that outer
 * framing.
 */
namespace game
{
    public class RPC_RSP_SAVE_SOC_ID: IMetaStruct
	{
		public RPC_RSP_SAVE_SOC_ID()
		{
		}

		public static uint STATIC_CLASS_ID = 232328393;
		public uint CLASS_ID() { return 232328393; }
		public string CLASS_NAME() { return "RPC_RSP_SAVE_SOC_ID"; }

		public void reset()
		{
		}

		public MetaIoError write(IDataWriter writer)
		{
			// getFieldsCount is 0, so the writer emits only the empty array framing.
			MetaIoError err = writer.BeginArray(this.getFieldsCount());
			if (MetaIoError.SUCCESS != err)
			{
				return err;
            }
			err = this.writeFields(writer);
			if (MetaIoError.SUCCESS != err)
			{
				return err;
			}
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if (MetaIoError.SUCCESS != (err = reader.BeginArray()))
			{
				return err;
			}
			if (MetaIoError.SUCCESS != (err = this.readFields(reader)))
			{
				return err;
			}
			if (MetaIoError.SUCCESS != (err = reader.EndArray()))
			{
				return err;
			}
			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// reset has nothing to clear; the call keeps the same shape as the other messages'
			// readFields.
			this.reset();

			return err;
		}

		public int getFieldsCount()
		{
			return 0;
		}

		public void copyFrom(RPC_RSP_SAVE_SOC_ID other)
		{
			this.reset();
		}

	} // end of class RPC_RSP_SAVE_SOC_ID
} // end of namespace game
