/*
 * Response message, laid out the same as the player-info response, returning DataPlayer records
 * and DataItem equipment records in two separately counted lists. On the wire it is an outer array
 * of two entries, each a nested array whose elements encode themselves. write and read add the
 * outer framing around writeFields and readFields. readFields resets first and fills players
 * before equip_players, matching the write order. Any non-SUCCESS MetaIoError ends the operation
 * at once and is returned unchanged, and the two list lengths are never compared.
 */
using System.Collections.Generic;

namespace game
{
    public class RPC_RSP_GET_PLAYERS_INFO_BY_IDS: IMetaStruct
	{
		public List<DataPlayer> players = new List<DataPlayer>(); // 玩家信息数组
		public List<DataItem> equip_players = new List<DataItem>(); // 每个玩家穿戴装备,数量与players一致

		public RPC_RSP_GET_PLAYERS_INFO_BY_IDS()
		{
		}

		public static uint STATIC_CLASS_ID = 159817218;
		public uint CLASS_ID() { return 159817218; }
		public string CLASS_NAME() { return "RPC_RSP_GET_PLAYERS_INFO_BY_IDS"; }

		public void reset()
		{
			// Recreating a null list here lets readFields and copyFrom append without null checks.
			if (null == this.players) this.players = new List<DataPlayer>();
			this.players.Clear();
			if (null == this.equip_players) this.equip_players = new List<DataItem>();
			this.equip_players.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			// getFieldsCount gives 2 outer entries; the number of players or items does not change
			// it.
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
			// The count is taken as 0 for a null list, and the loop condition also checks for
			// null, so nothing is indexed.
			if (MetaIoError.SUCCESS != (err = writer.BeginArray(null != this.players ? this.players.Count : 0)))
			{
				return err;
			}
			for (int i = 0; null != this.players && i < this.players.Count; ++i)
			{
				// Elements are written in list order, which is the order readFields appends them
				// back.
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
			// Starting empty means a reused response never mixes old and new players; after a
			// failure the lists hold only what was read so far.
			this.reset();

			if (MetaIoError.SUCCESS != (err = reader.BeginArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO_BY_IDS.players.BeginArray', " + err);
				return err;
			}
			int playersNum = 0;
			if (MetaIoError.SUCCESS != (err = reader.GetArraySize(ref playersNum)))
			{
				return err;
			}
			// E.g. a count of 4 raises capacity to 4 once, then four reads each add one element; a
			// count of 0 reads none.
			if (this.players.Capacity < playersNum)
			{
				this.players.Capacity = playersNum;
			}
			for (;playersNum > 0; --playersNum)
			{
				// A failed element read is logged and returned without adding that element.
				DataPlayer n0 = default(DataPlayer);
				if (MetaIoError.SUCCESS != (err = n0.read(reader)))
				{
					MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO_BY_IDS.players.[]', " + err);
					return err;
				}
				this.players.Add(n0);
			}
			if (MetaIoError.SUCCESS != (err = reader.EndArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO_BY_IDS.players.EndArray', " + err);
				return err;
			}

			// The second list is opened only after the first EndArray succeeds.
			if (MetaIoError.SUCCESS != (err = reader.BeginArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO_BY_IDS.equip_players.BeginArray', " + err);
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
				DataItem n1 = default(DataItem);
				if (MetaIoError.SUCCESS != (err = n1.read(reader)))
				{
					MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO_BY_IDS.equip_players.[]', " + err);
					return err;
				}
				this.equip_players.Add(n1);
			}
			if (MetaIoError.SUCCESS != (err = reader.EndArray()))
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_INFO_BY_IDS.equip_players.EndArray', " + err);
				return err;
			}

			return err;
		}

		public int getFieldsCount()
		{
			return 2;
		}

		public void copyFrom(RPC_RSP_GET_PLAYERS_INFO_BY_IDS other)
		{
			this.reset();
			// Elements are duplicated through their own copyFrom into new default instances
			// instead of being added by reference from other.
			for (int i = 0; null != other.players && i < other.players.Count; ++i)
			{
				DataPlayer tmpplayers = default(DataPlayer);
				tmpplayers.copyFrom(other.players[i]);
				this.players.Add(tmpplayers);
			}
			// A null list in the source just yields an empty list here.
			for(int i = 0; null != other.equip_players && i < other.equip_players.Count; ++i)
			{
				DataItem tmpequip_players = default(DataItem);
				tmpequip_players.copyFrom(other.equip_players[i]);
				this.equip_players.Add(tmpequip_players);
			}
		}

	} // end of class RPC_RSP_GET_PLAYERS_INFO_BY_IDS
} // end of namespace game
