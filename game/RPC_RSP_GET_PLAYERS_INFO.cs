/*
 * Response message holding two lists, players as DataPlayer entries and equip_players as DataItem
 * entries, encoded as an outer array of two nested arrays. write and read frame the outer array
 * and call writeFields and readFields, which pass each element to its own write, read or copyFrom.
 * Each list carries its own length on the wire and is processed on its own, so nothing here checks
 * that the two counts match. Every step stops at the first non-SUCCESS MetaIoError. readFields and
 * copyFrom start with reset, so both lists are emptied before filling.
 */
using System.Collections.Generic;

namespace game
{
    public class RPC_RSP_GET_PLAYERS_INFO: IMetaStruct
	{
		public List<DataPlayer> players = new List<DataPlayer>(); // 玩家信息数组
		public List<DataItem> equip_players = new List<DataItem>(); // 每个玩家穿戴装备,数量与players一致

		public RPC_RSP_GET_PLAYERS_INFO()
		{
		}

		public static uint STATIC_CLASS_ID = 28622840;
		public uint CLASS_ID() { return 28622840; }
		public string CLASS_NAME() { return "RPC_RSP_GET_PLAYERS_INFO"; }

		public void reset()
		{
			// Each list is recreated if null and then cleared, so later Adds always have a target.
			if (null == this.players) this.players = new List<DataPlayer>();
			this.players.Clear();
			if (null == this.equip_players) this.equip_players = new List<DataItem>();
			this.equip_players.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			// Two outer entries, one per list, however many elements each holds; e.g. 3 players
			// and 3 items give [[p,p,p],[i,i,i]].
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
			// A null list is written as an empty array, so the matching read still sees a
			// BeginArray/EndArray pair.
			if (MetaIoError.SUCCESS != (err = writer.BeginArray(null != this.players ? this.players.Count : 0)))
			{
				return err;
			}
			for (int i = 0; null != this.players && i < this.players.Count; ++i)
			{
				// Each element is encoded by its own write on the same writer, in list order.
				if (MetaIoError.SUCCESS != (err = this.players[i].write(writer)))
				{
					return err;
				}
			}
			if (MetaIoError.SUCCESS != (err = writer.EndArray()))
			{
				return err;
			}
			if (MetaIoError.SUCCESS != (err = writer.BeginArray(null != this.equip_players ? this.equip_players.Count : 0)))
			{
				return err;
			}
			for (int i = 0; null != this.equip_players && i < this.equip_players.Count; ++i)
			{
				if (MetaIoError.SUCCESS != (err = this.equip_players[i].write(writer)))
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

			if (MetaIoError.SUCCESS != (err = reader.BeginArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO.players.BeginArray', " + err);
				return err;
			}
			int playersNum = 0;
			if (MetaIoError.SUCCESS != (err = reader.GetArraySize(ref playersNum)))
			{
				return err;
			}
			// Presizes from the announced count; a count of 0 or less skips both the growth and
			// the loop.
			if (this.players.Capacity < playersNum)
			{
				this.players.Capacity = playersNum;
			}
			for (;playersNum > 0; --playersNum)
			{
				// Each element starts from default(DataPlayer), is filled by its read, and is
				// appended only after that read succeeds.
				DataPlayer n1 = default(DataPlayer);
				if (MetaIoError.SUCCESS != (err = n1.read(reader)))
				{
					MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO.players.[]', " + err);
					return err;
				}
				this.players.Add(n1);
			}
			if (MetaIoError.SUCCESS != (err = reader.EndArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO.players.EndArray', " + err);
				return err;
			}

			// equip_players is read with its own count only after players is closed; this order
			// must mirror writeFields.
			if (MetaIoError.SUCCESS != (err = reader.BeginArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO.equip_players.BeginArray', " + err);
				return err;
			}
			int equip_playersNum = 0;
			if (MetaIoError.SUCCESS != (err = reader.GetArraySize(ref equip_playersNum)))
			{
				return err;
			}
			if (this.equip_players.Capacity < equip_playersNum)
			{
				this.equip_players.Capacity = equip_playersNum;
			}
			for (;equip_playersNum > 0; --equip_playersNum)
			{
				DataItem n2 = default(DataItem);
				if (MetaIoError.SUCCESS != (err = n2.read(reader)))
				{
					MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO.equip_players.[]', " + err);
					return err;
				}
				this.equip_players.Add(n2);
			}
			if (MetaIoError.SUCCESS != (err = reader.EndArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO.equip_players.EndArray', " + err);
				return err;
			}

			return err;
		}

		public int getFieldsCount()
		{
			return 2;
		}

		public void copyFrom(RPC_RSP_GET_PLAYERS_INFO other)
		{
			this.reset();
			// Each element is copied into a fresh default(DataPlayer) through copyFrom and then
			// added, rather than adding the source element itself.
			for (int i = 0; null != other.players && i < other.players.Count; ++i)
			{
				DataPlayer tmpplayers = default(DataPlayer);
				tmpplayers.copyFrom(other.players[i]);
				this.players.Add(tmpplayers);
			}
			// A null source list leaves the corresponding list here empty.
			for(int i = 0; null != other.equip_players && i < other.equip_players.Count; ++i)
			{
				DataItem tmpequip_players = default(DataItem);
				tmpequip_players.copyFrom(other.equip_players[i]);
				this.equip_players.Add(tmpequip_players);
			}
		}

	} // end of class RPC_RSP_GET_PLAYERS_INFO
} // end of namespace game
