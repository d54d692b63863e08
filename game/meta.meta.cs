/*
 * Defines request and response messages that share one encoding scheme through IMetaStruct: each
 * message is written as an array whose length is getFieldsCount(), and its fields follow in a
 * fixed order. write opens that outer array, writeFields emits the fields, and EndArray closes it.
 * read reverses these steps and relies on readFields, which starts with reset() so that values
 * from an earlier decode do not carry over. List fields are written as nested arrays headed by
 * their element count, and record elements hand off to their own write/read methods. Every step
 * returns the first nonzero MetaIoError at once, so a failure can leave a stream or an object
 * partly filled. copyFrom builds new nested records instead of sharing the source's elements.
 */
using System.Collections.Generic;
namespace game
{
	/// <summary>
	/// Response carrying two independent lists, players and equip_players, written as two nested
	/// arrays inside the outer field array.
	/// </summary>
	public class RPC_RSP_GET_RAND_PLAYERS_INFO : IMetaStruct
	{
		public RPC_RSP_GET_RAND_PLAYERS_INFO()
		{
		}
		public uint CLASS_ID()
		{
			return STATIC_CLASS_ID;
		}
		public string CLASS_NAME()
		{
			return "RPC_RSP_GET_RAND_PLAYERS_INFO";
		}
		/// <summary>
		/// Recreates a list that has been set to null before clearing it, so later Add calls in
		/// readFields and copyFrom never see a null list.
		/// </summary>
		public void reset()
		{
			if (players == null)
			{
				players = new List<DataPlayer>();
			}
			// List.Clear drops the elements but keeps the allocated capacity, so a reused instance
			// avoids growing the list again on the next decode.
			players.Clear();
			if (equip_players == null)
			{
				equip_players = new List<DataItem>();
			}
			equip_players.Clear();
		}
		/// <summary>
		/// Wraps writeFields in an array header sized by getFieldsCount(); with two list fields the
		/// stream holds an outer array of 2 entries, each a nested array.
		/// </summary>
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			// Only reached when both the header and every field wrote successfully; the result of
			// EndArray becomes the method's result.
			return writer.EndArray();
		}
		/// <summary>
		/// Emits the fields without the outer array header, so write supplies that header and any
		/// caller of writeFields alone must supply its own.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			// A null list is written as an empty array (count 0), which a reader decodes as an
			// empty list, not as null.
			if ((metaIoError = writer.BeginArray((players != null) ? players.Count : 0)) != 0)
			{
				return metaIoError;
			}
			// The null check repeats in the loop condition, so a null list skips the loop after
			// the header has written count 0.
			for (int i = 0; players != null && i < players.Count; i++)
			{
				// Each player record writes its own encoding in the middle of the nested array;
				// the first nonzero result ends the whole write and leaves the array unclosed.
				if ((metaIoError = players[i].write(writer)) != 0)
				{
					return metaIoError;
				}
			}
			if ((metaIoError = writer.EndArray()) != 0)
			{
				return metaIoError;
			}
			// The second list follows the first in the stream; with 3 players and 1 item the
			// layout is [ [p,p,p], [i] ].
			if ((metaIoError = writer.BeginArray((equip_players != null) ? equip_players.Count : 0)) != 0)
			{
				return metaIoError;
			}
			for (int j = 0; equip_players != null && j < equip_players.Count; j++)
			{
				if ((metaIoError = equip_players[j].write(writer)) != 0)
				{
					return metaIoError;
				}
			}
			if ((metaIoError = writer.EndArray()) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		/// <summary>
		/// Consumes the outer array header, then the fields, then its end; the number of entries in
		/// the header is not checked against getFieldsCount().
		/// </summary>
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		/// <summary>
		/// Decodes the fields in the order writeFields emits them: the players array, then the
		/// equip_players array.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			// reset runs before any read, so on failure the object holds only the elements decoded
			// up to that point, not stale data from an earlier message.
			reset();
			if ((result = reader.BeginArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_RAND_PLAYERS_INFO.players.BeginArray', " + result);
				return result;
			}
			int num = 0;
			// The count comes from the stream's array header and is used unchecked. A failure here
			// returns without logging, unlike the other steps.
			if ((result = reader.GetArraySize(ref num)) != 0)
			{
				return result;
			}
			// Pre-sizing avoids repeated growth, for example capacity 4 and num 10 grows once to
			// 10 before the ten Add calls.
			if (players.Capacity < num)
			{
				players.Capacity = num;
			}
			// Counts num down to zero; a zero or negative count skips the loop and leaves the list
			// empty.
			while (num > 0)
			{
				DataPlayer item = default(DataPlayer);
				// A failed element read returns right away, leaving the list holding only the
				// elements already added and the nested array unclosed.
				if ((result = item.read(reader)) != 0)
				{
					MetaHelper.LogError("Failed read 'RPC_RSP_GET_RAND_PLAYERS_INFO.players.[]', " + result);
					return result;
				}
				players.Add(item);
				num--;
			}
			if ((result = reader.EndArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_RAND_PLAYERS_INFO.players.EndArray', " + result);
				return result;
			}
			// equip_players is decoded only after the players array has closed successfully.
			if ((result = reader.BeginArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_RAND_PLAYERS_INFO.equip_players.BeginArray', " + result);
				return result;
			}
			int num2 = 0;
			if ((result = reader.GetArraySize(ref num2)) != 0)
			{
				return result;
			}
			if (equip_players.Capacity < num2)
			{
				equip_players.Capacity = num2;
			}
			while (num2 > 0)
			{
				// Each decoded DataItem is added to equip_players in stream order, so indexes
				// match the writer's order.
				DataItem item2 = default(DataItem);
				if ((result = item2.read(reader)) != 0)
				{
					MetaHelper.LogError("Failed read 'RPC_RSP_GET_RAND_PLAYERS_INFO.equip_players.[]', " + result);
					return result;
				}
				equip_players.Add(item2);
				num2--;
			}
			if ((result = reader.EndArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_RAND_PLAYERS_INFO.equip_players.EndArray', " + result);
				return result;
			}
			return result;
		}
		/// <summary>
		/// Must equal the number of fields that writeFields emits (two arrays here), since write
		/// uses it as the outer array length.
		/// </summary>
		public int getFieldsCount()
		{
			return 2;
		}
		/// <summary>
		/// Deep copy: each source element is copied into a fresh record, so later changes to the
		/// source lists or their elements do not reach this object. A null source list becomes an
		/// empty list. Passing null for other throws NullReferenceException, and copying an
		/// instance onto itself clears its lists before the loops read them, leaving them empty.
		/// </summary>
		public void copyFrom(RPC_RSP_GET_RAND_PLAYERS_INFO other)
		{
			reset();
			for (int i = 0; other.players != null && i < other.players.Count; i++)
			{
				DataPlayer item = new DataPlayer();
				item.copyFrom(other.players[i]);
				players.Add(item);
			}
			for (int j = 0; other.equip_players != null && j < other.equip_players.Count; j++)
			{
				DataItem item2 = new DataItem();
				item2.copyFrom(other.equip_players[j]);
				equip_players.Add(item2);
			}
		}
		/// <summary>
		/// Static and not readonly, so CLASS_ID() returns whatever value this field holds when it
		/// is called.
		/// </summary>
		public static uint STATIC_CLASS_ID = 267559460u;
		public List<DataPlayer> players = new List<DataPlayer>();
		public List<DataItem> equip_players = new List<DataItem>();
	}
	/// <summary>
	/// Request with two string fields, ticket and email, written in that order.
	/// </summary>
	public class RPC_REQ_SAVE_PLR_EMAIL : IMetaStruct
	{
		public RPC_REQ_SAVE_PLR_EMAIL()
		{
		}
		public uint CLASS_ID()
		{
			return STATIC_CLASS_ID;
		}
		public string CLASS_NAME()
		{
			return "RPC_REQ_SAVE_PLR_EMAIL";
		}
		/// <summary>
		/// Both strings go back to empty, not null, matching the field initialisers.
		/// </summary>
		public void reset()
		{
			ticket = string.Empty;
			email = string.Empty;
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}
		/// <summary>
		/// Wire order is ticket then email; readFields must read them in the same order or the
		/// values swap.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = writer.WriteString(ticket)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(email)) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		/// <summary>
		/// Reads each string straight into its field by ref; if email fails, ticket has already
		/// been filled from the stream.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			reset();
			if ((result = reader.ReadString(ref ticket)) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_PLR_EMAIL.ticket', " + result);
				return result;
			}
			if ((result = reader.ReadString(ref email)) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_PLR_EMAIL.email', " + result);
				return result;
			}
			return result;
		}
		public int getFieldsCount()
		{
			return 2;
		}
		/// <summary>
		/// Strings are immutable, so assigning the references is enough for an independent copy.
		/// </summary>
		public void copyFrom(RPC_REQ_SAVE_PLR_EMAIL other)
		{
			reset();
			ticket = other.ticket;
			email = other.email;
		}
		public static uint STATIC_CLASS_ID = 223542863u;
		public string ticket = string.Empty;
		public string email = string.Empty;
	}
	/// <summary>
	/// Response with no fields; it is sent as an empty outer array.
	/// </summary>
	public class RPC_RSP_SAVE_PLR_EMAIL : IMetaStruct
	{
		public RPC_RSP_SAVE_PLR_EMAIL()
		{
		}
		public uint CLASS_ID()
		{
			return STATIC_CLASS_ID;
		}
		public string CLASS_NAME()
		{
			return "RPC_RSP_SAVE_PLR_EMAIL";
		}
		public void reset()
		{
		}
		/// <summary>
		/// With getFieldsCount() at 0, this writes an array header of length 0 followed at once by
		/// its end.
		/// </summary>
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			return result;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		/// <summary>
		/// Nothing follows in the stream, so decoding only calls reset, which is empty here, and
		/// reports success.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			reset();
			return result;
		}
		public int getFieldsCount()
		{
			return 0;
		}
		public void copyFrom(RPC_RSP_SAVE_PLR_EMAIL other)
		{
			reset();
		}
		public static uint STATIC_CLASS_ID = 56574379u;
	}
	/// <summary>
	/// Request pairing a ticket string with a list of uint player ids, written as a string and then
	/// an array of U32 values.
	/// </summary>
	public class RPC_REQ_GET_PLAYERS_FB_IDS : IMetaStruct
	{
		public RPC_REQ_GET_PLAYERS_FB_IDS()
		{
		}
		public uint CLASS_ID()
		{
			return STATIC_CLASS_ID;
		}
		public string CLASS_NAME()
		{
			return "RPC_REQ_GET_PLAYERS_FB_IDS";
		}
		public void reset()
		{
			ticket = string.Empty;
			if (player_ids == null)
			{
				player_ids = new List<uint>();
			}
			player_ids.Clear();
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = writer.WriteString(ticket)) != 0)
			{
				return metaIoError;
			}
			// Writes the id count first; null and empty lists both produce a count of 0.
			if ((metaIoError = writer.BeginArray((player_ids != null) ? player_ids.Count : 0)) != 0)
			{
				return metaIoError;
			}
			for (int i = 0; player_ids != null && i < player_ids.Count; i++)
			{
				// Ids go out as raw unsigned 32-bit values, one per array entry, in list order.
				if ((metaIoError = writer.WriteU32(player_ids[i])) != 0)
				{
					return metaIoError;
				}
			}
			if ((metaIoError = writer.EndArray()) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		/// <summary>
		/// Reads the ticket, then the id array; reset has already cleared player_ids, so the ids
		/// are appended to an empty list.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			reset();
			if ((result = reader.ReadString(ref ticket)) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_FB_IDS.ticket', " + result);
				return result;
			}
			if ((result = reader.BeginArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_FB_IDS.player_ids.BeginArray', " + result);
				return result;
			}
			int num = 0;
			if ((result = reader.GetArraySize(ref num)) != 0)
			{
				return result;
			}
			// Grows capacity once to the announced count when it is larger than the current one,
			// before any id is appended.
			if (player_ids.Capacity < num)
			{
				player_ids.Capacity = num;
			}
			while (num > 0)
			{
				// A fresh zero is passed by ref for each id, and only a successful ReadU32 leads
				// to the Add.
				uint item = 0U;
				if ((result = reader.ReadU32(ref item)) != 0)
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_FB_IDS.player_ids.[]', " + result);
					return result;
				}
				player_ids.Add(item);
				num--;
			}
			if ((result = reader.EndArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_FB_IDS.player_ids.EndArray', " + result);
				return result;
			}
			return result;
		}
		public int getFieldsCount()
		{
			return 2;
		}
		/// <summary>
		/// uint values are copied directly, so no per-element construction is needed as it is for
		/// record lists.
		/// </summary>
		public void copyFrom(RPC_REQ_GET_PLAYERS_FB_IDS other)
		{
			reset();
			ticket = other.ticket;
			for (int i = 0; other.player_ids != null && i < other.player_ids.Count; i++)
			{
				player_ids.Add(other.player_ids[i]);
			}
		}
		public static uint STATIC_CLASS_ID = 93445043u;
		public string ticket = string.Empty;
		public List<uint> player_ids = new List<uint>();
	}
	/// <summary>
	/// Response holding a single list of DataFbId records, written as one nested array inside a
	/// one-field outer array.
	/// </summary>
	public class RPC_RSP_GET_PLAYERS_FB_IDS : IMetaStruct
	{
		public RPC_RSP_GET_PLAYERS_FB_IDS()
		{
		}
		public uint CLASS_ID()
		{
			return STATIC_CLASS_ID;
		}
		public string CLASS_NAME()
		{
			return "RPC_RSP_GET_PLAYERS_FB_IDS";
		}
		public void reset()
		{
			if (fb_ids == null)
			{
				fb_ids = new List<DataFbId>();
			}
			fb_ids.Clear();
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			// An fb_ids list of length 2 is written as [ [f,f] ]: the outer array of 1 field, then
			// the nested array of 2 records.
			if ((metaIoError = writer.BeginArray((fb_ids != null) ? fb_ids.Count : 0)) != 0)
			{
				return metaIoError;
			}
			for (int i = 0; fb_ids != null && i < fb_ids.Count; i++)
			{
				if ((metaIoError = fb_ids[i].write(writer)) != 0)
				{
					return metaIoError;
				}
			}
			if ((metaIoError = writer.EndArray()) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			reset();
			if ((result = reader.BeginArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_FB_IDS.fb_ids.BeginArray', " + result);
				return result;
			}
			int num = 0;
			if ((result = reader.GetArraySize(ref num)) != 0)
			{
				return result;
			}
			if (fb_ids.Capacity < num)
			{
				fb_ids.Capacity = num;
			}
			while (num > 0)
			{
				// A new DataFbId is created for each entry so that every list element is a
				// distinct object filled by its own read.
				DataFbId dataFbId = new DataFbId();
				if ((result = dataFbId.read(reader)) != 0)
				{
					MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_FB_IDS.fb_ids.[]', " + result);
					return result;
				}
				fb_ids.Add(dataFbId);
				num--;
			}
			if ((result = reader.EndArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_FB_IDS.fb_ids.EndArray', " + result);
				return result;
			}
			return result;
		}
		public int getFieldsCount()
		{
			return 1;
		}
		/// <summary>
		/// Each source record is copied into a new DataFbId, leaving no record shared between the
		/// two lists.
		/// </summary>
		public void copyFrom(RPC_RSP_GET_PLAYERS_FB_IDS other)
		{
			reset();
			for (int i = 0; other.fb_ids != null && i < other.fb_ids.Count; i++)
			{
				DataFbId dataFbId = new DataFbId();
				dataFbId.copyFrom(other.fb_ids[i]);
				fb_ids.Add(dataFbId);
			}
		}
		public static uint STATIC_CLASS_ID = 221247455u;
		public List<DataFbId> fb_ids = new List<DataFbId>();
	}
	/// <summary>
	/// Request with the same layout as RPC_REQ_GET_PLAYERS_FB_IDS (ticket, then U32 id array); only
	/// CLASS_ID and CLASS_NAME tell them apart.
	/// </summary>
	public class RPC_REQ_GET_PLAYERS_BY_ID : IMetaStruct
	{
		public RPC_REQ_GET_PLAYERS_BY_ID()
		{
		}
		public uint CLASS_ID()
		{
			return STATIC_CLASS_ID;
		}
		public string CLASS_NAME()
		{
			return "RPC_REQ_GET_PLAYERS_BY_ID";
		}
		public void reset()
		{
			ticket = string.Empty;
			if (player_ids == null)
			{
				player_ids = new List<uint>();
			}
			player_ids.Clear();
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = writer.WriteString(ticket)) != 0)
			{
				return metaIoError;
			}
			// The id array header carries the element count, which readFields uses to know how
			// many ids to read.
			if ((metaIoError = writer.BeginArray((player_ids != null) ? player_ids.Count : 0)) != 0)
			{
				return metaIoError;
			}
			for (int i = 0; player_ids != null && i < player_ids.Count; i++)
			{
				if ((metaIoError = writer.WriteU32(player_ids[i])) != 0)
				{
					return metaIoError;
				}
			}
			if ((metaIoError = writer.EndArray()) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		/// <summary>
		/// Reads ticket, then the ids; an error on the ticket returns before the id array is
		/// touched.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			reset();
			if ((result = reader.ReadString(ref ticket)) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_BY_ID.ticket', " + result);
				return result;
			}
			if ((result = reader.BeginArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_BY_ID.player_ids.BeginArray', " + result);
				return result;
			}
			int num = 0;
			if ((result = reader.GetArraySize(ref num)) != 0)
			{
				return result;
			}
			// Pre-sizing to the announced count spares per-Add growth for large id lists.
			if (player_ids.Capacity < num)
			{
				player_ids.Capacity = num;
			}
			while (num > 0)
			{
				uint item = 0U;
				if ((result = reader.ReadU32(ref item)) != 0)
				{
					MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_BY_ID.player_ids.[]', " + result);
					return result;
				}
				player_ids.Add(item);
				num--;
			}
			if ((result = reader.EndArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PLAYERS_BY_ID.player_ids.EndArray', " + result);
				return result;
			}
			return result;
		}
		public int getFieldsCount()
		{
			return 2;
		}
		/// <summary>
		/// reset clears player_ids first, so ids from earlier use do not mix with the copied ones.
		/// </summary>
		public void copyFrom(RPC_REQ_GET_PLAYERS_BY_ID other)
		{
			reset();
			ticket = other.ticket;
			for (int i = 0; other.player_ids != null && i < other.player_ids.Count; i++)
			{
				player_ids.Add(other.player_ids[i]);
			}
		}
		public static uint STATIC_CLASS_ID = 217084787u;
		public string ticket = string.Empty;
		public List<uint> player_ids = new List<uint>();
	}
	/// <summary>
	/// Response with one list of DataPlayer records, encoded as a single nested array.
	/// </summary>
	public class RPC_RSP_GET_PLAYERS_BY_ID : IMetaStruct
	{
		public RPC_RSP_GET_PLAYERS_BY_ID()
		{
		}
		public uint CLASS_ID()
		{
			return STATIC_CLASS_ID;
		}
		public string CLASS_NAME()
		{
			return "RPC_RSP_GET_PLAYERS_BY_ID";
		}
		public void reset()
		{
			if (players == null)
			{
				players = new List<DataPlayer>();
			}
			players.Clear();
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			// The players count goes out first, so a reader can size its list before decoding the
			// records.
			if ((metaIoError = writer.BeginArray((players != null) ? players.Count : 0)) != 0)
			{
				return metaIoError;
			}
			for (int i = 0; players != null && i < players.Count; i++)
			{
				if ((metaIoError = players[i].write(writer)) != 0)
				{
					return metaIoError;
				}
			}
			if ((metaIoError = writer.EndArray()) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		/// <summary>
		/// Decodes the players array into a list that reset has just cleared.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			reset();
			if ((result = reader.BeginArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_BY_ID.players.BeginArray', " + result);
				return result;
			}
			int num = 0;
			if ((result = reader.GetArraySize(ref num)) != 0)
			{
				return result;
			}
			if (players.Capacity < num)
			{
				players.Capacity = num;
			}
			while (num > 0)
			{
				// Each record decodes itself from the stream and is added only after its read
				// succeeds.
				DataPlayer item = default(DataPlayer);
				if ((result = item.read(reader)) != 0)
				{
					MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_BY_ID.players.[]', " + result);
					return result;
				}
				players.Add(item);
				num--;
			}
			if ((result = reader.EndArray()) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_PLAYERS_BY_ID.players.EndArray', " + result);
				return result;
			}
			return result;
		}
		public int getFieldsCount()
		{
			return 1;
		}
		/// <summary>
		/// Builds a new DataPlayer for each source element and copies into it, so the lists hold no
		/// shared records.
		/// </summary>
		public void copyFrom(RPC_RSP_GET_PLAYERS_BY_ID other)
		{
			reset();
			for (int i = 0; other.players != null && i < other.players.Count; i++)
			{
				DataPlayer item = new DataPlayer();
				item.copyFrom(other.players[i]);
				players.Add(item);
			}
		}
		public static uint STATIC_CLASS_ID = 267896283u;
		public List<DataPlayer> players = new List<DataPlayer>();
	}
	/// <summary>
	/// Request carrying only the ticket string as its single field.
	/// </summary>
	public class RPC_REQ_RESTORE_WORLD : IMetaStruct
	{
		public RPC_REQ_RESTORE_WORLD()
		{
		}
		public uint CLASS_ID()
		{
			return STATIC_CLASS_ID;
		}
		public string CLASS_NAME()
		{
			return "RPC_REQ_RESTORE_WORLD";
		}
		public void reset()
		{
			ticket = string.Empty;
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}
		/// <summary>
		/// The single field goes out as one string inside the outer array of length 1.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = writer.WriteString(ticket)) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			reset();
			if ((result = reader.ReadString(ref ticket)) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_RESTORE_WORLD.ticket', " + result);
				return result;
			}
			return result;
		}
		public int getFieldsCount()
		{
			return 1;
		}
		/// <summary>
		/// A single string assignment completes the copy.
		/// </summary>
		public void copyFrom(RPC_REQ_RESTORE_WORLD other)
		{
			reset();
			ticket = other.ticket;
		}
		public static uint STATIC_CLASS_ID = 158488296u;
		public string ticket = string.Empty;
	}
	/// <summary>
	/// Response with three fields sent as error code, world data, version; this wire order differs
	/// from the order the fields are declared in.
	/// </summary>
	public class RPC_RSP_RESTORE_WORLD : IMetaStruct
	{
		public RPC_RSP_RESTORE_WORLD()
		{
		}
		public uint CLASS_ID()
		{
			return STATIC_CLASS_ID;
		}
		public string CLASS_NAME()
		{
			return "RPC_RSP_RESTORE_WORLD";
		}
		/// <summary>
		/// Sets error to EnumRpcError.SUCCESS and version to 0, and resets data in place, creating
		/// it first only if it has been set to null.
		/// </summary>
		public void reset()
		{
			error = EnumRpcError.SUCCESS;
			if (data == null)
			{
				data = new DataWorld();
			}
			data.reset();
			version = 0U;
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			// The enum goes out as a signed 32-bit integer of its underlying value.
			if ((metaIoError = writer.WriteI32((int)error)) != 0)
			{
				return metaIoError;
			}
			// The nested DataWorld writes its own encoding between the error code and the version.
			if ((metaIoError = data.write(writer)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteU32(version)) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		/// <summary>
		/// Reads error, data, version in the same order writeFields emits them.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			reset();
			int value = 0;
			// The raw integer is read into a local first, because the enum field cannot be passed
			// by ref to ReadI32.
			if ((result = reader.ReadI32(ref value)) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_RESTORE_WORLD.error', " + result);
				return result;
			}
			// Any integer from the stream is cast to EnumRpcError, including values with no named
			// member.
			error = (EnumRpcError)value;
			// data already exists and has been reset at this point, so it is filled in place
			// instead of being replaced.
			if ((result = data.read(reader)) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_RESTORE_WORLD.data', " + result);
				return result;
			}
			if ((result = reader.ReadU32(ref version)) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_RSP_RESTORE_WORLD.version', " + result);
				return result;
			}
			return result;
		}
		public int getFieldsCount()
		{
			return 3;
		}
		/// <summary>
		/// Copies into the existing DataWorld, which reset has prepared, so this object never
		/// shares its data instance with other.
		/// </summary>
		public void copyFrom(RPC_RSP_RESTORE_WORLD other)
		{
			reset();
			error = other.error;
			data.copyFrom(other.data);
			version = other.version;
		}
		public static uint STATIC_CLASS_ID = 88070778u;
		public EnumRpcError error;
		public uint version;
		/// <summary>
		/// Always starts with an instance, and reset recreates it if it has been set to null, so
		/// writeFields and readFields can call it directly.
		/// </summary>
		public DataWorld data = new DataWorld();
	}
	/// <summary>
	/// Request whose only field is the ticket string, with the same layout as RPC_REQ_RESTORE_WORLD
	/// and told apart only by CLASS_ID and CLASS_NAME.
	/// </summary>
	public class RPC_REQ_GET_PENDINGS : IMetaStruct
	{
		public RPC_REQ_GET_PENDINGS()
		{
		}
		public uint CLASS_ID()
		{
			return STATIC_CLASS_ID;
		}
		public string CLASS_NAME()
		{
			return "RPC_REQ_GET_PENDINGS";
		}
		public void reset()
		{
			ticket = string.Empty;
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = writer.WriteString(ticket)) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}
		/// <summary>
		/// Clears ticket, then reads it from the stream; on failure it stays empty and the error is
		/// logged.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError result = MetaIoError.SUCCESS;
			reset();
			if ((result = reader.ReadString(ref ticket)) != 0)
			{
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_PENDINGS.ticket', " + result);
				return result;
			}
			return result;
		}
		public int getFieldsCount()
		{
			return 1;
		}
		/// <summary>
		/// ticket is the only field, so copying it copies the whole message.
		/// </summary>
		public void copyFrom(RPC_REQ_GET_PENDINGS other)
		{
			reset();
			ticket = other.ticket;
		}
		public static uint STATIC_CLASS_ID = 67936811u;
		public string ticket = string.Empty;
	}
}
