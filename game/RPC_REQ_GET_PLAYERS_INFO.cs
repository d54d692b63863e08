/*
 * Request message carrying a login ticket, a list of social-platform user IDs and a platform
 * number, encoded as one array of three values through IDataWriter and decoded back through
 * IDataReader. write and read add the outer array framing around writeFields and readFields. Those
 * two handle the fields in a fixed order: ticket, the soc_ids nested array, then soc_nets. Each
 * step stops and returns the first non-SUCCESS MetaIoError. readFields and copyFrom both call
 * reset first, so they start from defaults.
 */
using System.Collections.Generic;

namespace game
{
    public class RPC_REQ_GET_PLAYERS_INFO: IMetaStruct
	{
		public string ticket = string.Empty; // 登陆成功后获取到的票据
		public List<string> soc_ids = new List<string>(); // 社交平台的提供的用户ID或OpenID列表
		public uint soc_nets = 1; // 1: guanf, 2: wechat

		public RPC_REQ_GET_PLAYERS_INFO()
		{
		}

		/// <summary>
		/// Holds the same number that CLASS_ID returns.
		/// </summary>
		public static uint STATIC_CLASS_ID = 7878912;
		public uint CLASS_ID() { return 7878912; }
		public string CLASS_NAME() { return "RPC_REQ_GET_PLAYERS_INFO"; }

		public void reset()
		{
			this.ticket = string.Empty;
			// Recreates the list if a caller set it to null, so Clear and the later Adds in
			// readFields and copyFrom never see null.
			if (null == this.soc_ids) this.soc_ids = new List<string>();
			this.soc_ids.Clear();
			this.soc_nets = 1;
		}

		public MetaIoError write(IDataWriter writer)
		{
			// The outer array length comes from getFieldsCount, so it must match the three values
			// writeFields emits; e.g. soc_ids [a, b] gives an array of 3: a string, a nested array
			// of 2 strings, and a u32.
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
			// A null soc_ids is written as an empty nested array, so the reader still finds the
			// BeginArray/EndArray pair it expects.
			if (MetaIoError.SUCCESS != (err = writer.BeginArray(null != this.soc_ids ? this.soc_ids.Count : 0)))
			{
				return err;
			}
			for (int i = 0; null != this.soc_ids && i < this.soc_ids.Count; ++i)
			{
				if (MetaIoError.SUCCESS != (err = writer.WriteString(this.soc_ids[i])))
				{
					return err;
				}
			}
			if (MetaIoError.SUCCESS != (err = writer.EndArray()))
			{
				return err;
			}
			if (MetaIoError.SUCCESS != (err = writer.WriteU32(this.soc_nets)))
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
			// Clearing first means a reused instance drops old soc_ids instead of appending to
			// them; if a read fails, the object is left partly filled.
			this.reset();

			if (MetaIoError.SUCCESS != (err = reader.ReadString(ref this.ticket)))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_INFO.ticket', " + err);
				return err;
			}

			if (MetaIoError.SUCCESS != (err = reader.BeginArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_INFO.soc_ids.BeginArray', " + err);
				return err;
			}
			int soc_idsNum = 0;
			if (MetaIoError.SUCCESS != (err = reader.GetArraySize(ref soc_idsNum)))
			{
				return err;
			}
			// Presizes the list from the announced count; e.g. 3 raises capacity to 3 and the loop
			// reads three strings, while 0 or a negative count skips both.
			if (this.soc_ids.Capacity < soc_idsNum)
			{
				this.soc_ids.Capacity = soc_idsNum;
			}
			for (;soc_idsNum > 0; --soc_idsNum)
			{
				string n0 = string.Empty;
				if (MetaIoError.SUCCESS != (err = reader.ReadString(ref n0)))
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_INFO.soc_ids.[]', " + err);
					return err;
				}
				this.soc_ids.Add(n0);
			}
			if (MetaIoError.SUCCESS != (err = reader.EndArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_INFO.soc_ids.EndArray', " + err);
				return err;
			}

			if (MetaIoError.SUCCESS != (err = reader.ReadU32(ref this.soc_nets)))
			{
				// Only soc_nets may be absent: DATA_MISSING is logged as a warning and returned as
				// SUCCESS, relying on the default 1 that reset put in place.
				if (MetaIoError.DATA_MISSING == err)
				{
					MetaHelper.LogWarn("Missing optional field'RPC_REQ_GET_PLAYERS_INFO.soc_nets'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_INFO.soc_nets', " + err);
				return err;
			}

			return err;
		}

		public int getFieldsCount()
		{
			return 3;
		}

		public void copyFrom(RPC_REQ_GET_PLAYERS_INFO other)
		{
			// reset empties this instance's own list before the loop appends, so the copy never
			// keeps old IDs, and a null other.soc_ids yields an empty list; the string values
			// themselves are shared.
			this.reset();
			this.ticket = other.ticket;
			for (int i = 0; null != other.soc_ids && i < other.soc_ids.Count; ++i)
			{
				this.soc_ids.Add(other.soc_ids[i]);
			}
			this.soc_nets = other.soc_nets;
		}

	} // end of class RPC_REQ_GET_PLAYERS_INFO
} // end of namespace game
