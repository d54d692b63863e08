/*
 * Request message carrying a ticket, a social account ID string and an account kind number,
 * encoded as an array of three values in that order. write and read frame the array around
 * writeFields and readFields, and each step stops at the first non-SUCCESS MetaIoError. The
 * trailing id_kind is optional on read. When the reader reports DATA_MISSING for it, the message
 * still decodes, relying on the default kind 1.
 */
namespace game
{
    public class RPC_REQ_SAVE_SOC_ID: IMetaStruct
	{
		public string ticket = string.Empty; // 票据
		public string soc_id = string.Empty; // 账号
		public uint id_kind = 1; // 账号类型

		public RPC_REQ_SAVE_SOC_ID()
		{
		}

		public static uint STATIC_CLASS_ID = 239051414;
		public uint CLASS_ID() { return 239051414; }
		public string CLASS_NAME() { return "RPC_REQ_SAVE_SOC_ID"; }

		public void reset()
		{
			this.ticket = string.Empty;
			this.soc_id = string.Empty;
			// Matches the field initializer, so a fresh object and a reset one agree.
			this.id_kind = 1;
		}

		public MetaIoError write(IDataWriter writer)
		{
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
			if (MetaIoError.SUCCESS != (err = writer.WriteString(this.ticket)))
			{
				return err;
			}
			if (MetaIoError.SUCCESS != (err = writer.WriteString(this.soc_id)))
			{
				return err;
			}
			if (MetaIoError.SUCCESS != (err = writer.WriteU32(this.id_kind)))
			{
				return err;
			}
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
			// Resetting before reading is what supplies id_kind = 1 when the optional field is
			// absent below.
			this.reset();

			if (MetaIoError.SUCCESS != (err = reader.ReadString(ref this.ticket)))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_SOC_ID.ticket', " + err);
				return err;
			}

			if (MetaIoError.SUCCESS != (err = reader.ReadString(ref this.soc_id)))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_SOC_ID.soc_id', " + err);
				return err;
			}

			if (MetaIoError.SUCCESS != (err = reader.ReadU32(ref this.id_kind)))
			{
				// Only a missing value is tolerated, and it is logged as a warning; any other read
				// error on id_kind is still returned.
				if (MetaIoError.DATA_MISSING == err)
				{
					MetaHelper.LogWarn("Missing optional field'RPC_REQ_SAVE_SOC_ID.id_kind'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_SOC_ID.id_kind', " + err);
				return err;
			}

			return err;
		}

		public int getFieldsCount()
		{
			return 3;
		}

		public void copyFrom(RPC_REQ_SAVE_SOC_ID other)
		{
			// All three fields are overwritten right after, so reset adds nothing lasting; the
			// strings are shared references.
			this.reset();
			this.ticket = other.ticket;
			this.soc_id = other.soc_id;
			this.id_kind = other.id_kind;
		}

	} // end of class RPC_REQ_SAVE_SOC_ID
} // end of namespace game
