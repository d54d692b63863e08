/*
 * Request message with a login ticket and a list of numeric player IDs, encoded as an outer array
 * of two values: the ticket string and a nested array of u32 IDs. write and read frame the outer
 * array and delegate to writeFields and readFields, which keep that order and stop at the first
 * non-SUCCESS MetaIoError. Unlike the social-ID request, both fields are required. Any read
 * failure, including missing data, is returned as an error.
 */
using System.Collections.Generic;

namespace game
{
    public class RPC_REQ_GET_PLAYERS_INFO_BY_IDS: IMetaStruct
	{
		public string ticket = string.Empty;
		public List<uint> player_ids = new List<uint>();

		public RPC_REQ_GET_PLAYERS_INFO_BY_IDS()
		{
		}

		public static uint STATIC_CLASS_ID = 159484101;
		public uint CLASS_ID() { return 159484101; }
		public string CLASS_NAME() { return "RPC_REQ_GET_PLAYERS_INFO_BY_IDS"; }

		public void reset()
		{
			this.ticket = string.Empty;
			// Guarantees a non-null list before Clear, since readFields and copyFrom add to it
			// right after reset.
			if (null == this.player_ids) this.player_ids = new List<uint>();
			this.player_ids.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			// Length 2 must match writeFields: the ticket, plus the player_ids array counted as
			// one entry whatever its size; e.g. IDs [5, 9] produce [ticket, [5, 9]].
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
			// Null player_ids is encoded as an empty nested array rather than skipped, keeping the
			// layout the reader expects.
			if (MetaIoError.SUCCESS != (err = writer.BeginArray(null != this.player_ids ? this.player_ids.Count : 0)))
			{
				return err;
			}
			for (int i = 0; null != this.player_ids && i < this.player_ids.Count; ++i)
			{
				if (MetaIoError.SUCCESS != (err = writer.WriteU32(this.player_ids[i])))
				{
					return err;
				}
			}
			if (MetaIoError.SUCCESS != (err = writer.EndArray()))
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
			this.reset();

			if (MetaIoError.SUCCESS != (err = reader.ReadString(ref this.ticket)))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_INFO_BY_IDS.ticket', " + err);
				return err;
			}

			if (MetaIoError.SUCCESS != (err = reader.BeginArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_INFO_BY_IDS.player_ids.BeginArray', " + err);
				return err;
			}
			int player_idsNum = 0;
			if (MetaIoError.SUCCESS != (err = reader.GetArraySize(ref player_idsNum)))
			{
				return err;
			}
			// Capacity grows only when needed; a count of 0 or below leaves it unchanged and runs
			// no iterations.
			if (this.player_ids.Capacity < player_idsNum)
			{
				this.player_ids.Capacity = player_idsNum;
			}
			for (;player_idsNum > 0; --player_idsNum)
			{
				// Each ID is read into a local and appended only on success, so a failure leaves
				// the earlier IDs in the list and returns the error.
				uint n0 = 0;
				if (MetaIoError.SUCCESS != (err = reader.ReadU32(ref n0)))
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_INFO_BY_IDS.player_ids.[]', " + err);
					return err;
				}
				this.player_ids.Add(n0);
			}
			if (MetaIoError.SUCCESS != (err = reader.EndArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_INFO_BY_IDS.player_ids.EndArray', " + err);
				return err;
			}

			return err;
		}

		public int getFieldsCount()
		{
			return 2;
		}

		public void copyFrom(RPC_REQ_GET_PLAYERS_INFO_BY_IDS other)
		{
			// Values are copied one by one into this instance's own list after reset clears it; a
			// null source list gives an empty result.
			this.reset();
			this.ticket = other.ticket;
			for (int i = 0; null != other.player_ids && i < other.player_ids.Count; ++i)
			{
				this.player_ids.Add(other.player_ids[i]);
			}
		}

	} // end of class RPC_REQ_GET_PLAYERS_INFO_BY_IDS
} // end of namespace game
