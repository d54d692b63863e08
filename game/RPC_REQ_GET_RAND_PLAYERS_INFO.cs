/*
 * Request message made of a ticket and three unsigned numbers, limit, rate and player_id, written
 * and read as one array of four scalars in that fixed order. write and read bracket the array and
 * call writeFields and readFields, which return the first failing MetaIoError. All four fields are
 * required on read, with no optional-field fallback. reset zeroes the numbers and empties the
 * ticket, and both readFields and copyFrom call it first.
 */
namespace game
{
    public class RPC_REQ_GET_RAND_PLAYERS_INFO: IMetaStruct
	{
		public string ticket = string.Empty;
		public uint limit;
		public uint rate;
		public uint player_id;

		public RPC_REQ_GET_RAND_PLAYERS_INFO()
		{
		}

		public static uint STATIC_CLASS_ID = 198665629;
		public uint CLASS_ID() { return 198665629; }
		public string CLASS_NAME() { return "RPC_REQ_GET_RAND_PLAYERS_INFO"; }

		public void reset()
		{
			this.ticket = string.Empty;
			this.limit = 0;
			this.rate = 0;
			this.player_id = 0;
		}

		public MetaIoError write(IDataWriter writer)
		{
			// getFieldsCount returns 4, one per value writeFields emits; adding a field means
			// changing both, together with readFields, at the same position.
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
			if (MetaIoError.SUCCESS != (err = writer.WriteU32(this.limit)))
			{
				return err;
			}
			if (MetaIoError.SUCCESS != (err = writer.WriteU32(this.rate)))
			{
				return err;
			}
			if (MetaIoError.SUCCESS != (err = writer.WriteU32(this.player_id)))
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
			// Starting from reset means a read that fails partway leaves the later fields at 0
			// rather than at stale values.
			this.reset();

			if (MetaIoError.SUCCESS != (err = reader.ReadString(ref this.ticket)))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_RAND_PLAYERS_INFO.ticket', " + err);
				return err;
			}

			if (MetaIoError.SUCCESS != (err = reader.ReadU32(ref this.limit)))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_RAND_PLAYERS_INFO.limit', " + err);
				return err;
			}

			if (MetaIoError.SUCCESS != (err = reader.ReadU32(ref this.rate)))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_RAND_PLAYERS_INFO.rate', " + err);
				return err;
			}

			if (MetaIoError.SUCCESS != (err = reader.ReadU32(ref this.player_id)))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_RAND_PLAYERS_INFO.player_id', " + err);
				return err;
			}

			return err;
		}

		public int getFieldsCount()
		{
			return 4;
		}

		public void copyFrom(RPC_REQ_GET_RAND_PLAYERS_INFO other)
		{
			// The four assignments that follow overwrite everything reset set, so the copy is
			// plain value assignment.
			this.reset();
			this.ticket = other.ticket;
			this.limit = other.limit;
			this.rate = other.rate;
			this.player_id = other.player_id;
		}

	} // end of class RPC_REQ_GET_RAND_PLAYERS_INFO
} // end of namespace game
