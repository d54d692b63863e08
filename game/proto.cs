/*
 * Defines request and response message types that are serialized through the IDataWriter and
 * IDataReader interfaces and copied between instances. Each type writes itself as one outer array
 * holding getFieldsCount() entries, with its fields in a fixed order. Reading mirrors that order
 * exactly, and every readFields first calls reset so fields start at known defaults. Nested
 * structs and list elements are delegated to their own write, read and copyFrom methods, so one
 * call walks the whole object tree. Every step returns a MetaIoError, and the first value other
 * than SUCCESS stops the operation and is passed up to the caller.
 */
namespace game {
	using System.Collections.Generic;
	/// <summary>
	/// Carries a list of DataWall entries; its only serialized field is that list, which is nested
	/// as an inner array inside the outer field array.
	/// </summary>
	public class RPC_RSP_SYNC_WALL : IMetaStruct {
		/// <summary>
		/// Holds the same number that CLASS_ID returns as a literal, so callers can read the id
		/// without creating an instance.
		/// </summary>
		public static uint STATIC_CLASS_ID = 88037155;
		/// <summary>
		/// Starts as an empty list; reset and readFields recreate it if it has been set to null, so
		/// reads never append to a null reference.
		/// </summary>
		public List<DataWall> incoming = new List<DataWall>();

		public RPC_RSP_SYNC_WALL() {}

		/// <summary>
		/// Returns a fixed literal rather than reading STATIC_CLASS_ID, so the result does not
		/// depend on the static field's current value.
		/// </summary>
		public uint CLASS_ID() {
			return 88037155;
		}

		public string CLASS_NAME() {
			return "RPC_RSP_SYNC_WALL";
		}

		/// <summary>
		/// Keeps the existing list object and clears it, so any caller holding a reference to
		/// incoming sees it emptied rather than replaced.
		/// </summary>
		public void reset() {
			if(incoming == null) {
				incoming = new List<DataWall>();
			}
			incoming.Clear();
		}

		/// <summary>
		/// The outer array length comes from getFieldsCount, so with three walls the writer sees
		/// BeginArray(1), then BeginArray(3), three element writes, EndArray and EndArray.
		/// </summary>
		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		/// <summary>
		/// Writes only the field contents without the outer array, which lets write wrap them and
		/// keeps the layout read expects.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			// A null list is written as a zero-length array, so a reader always finds a
			// well-formed array and reads back an empty list.
			if((_result = writer.BeginArray((incoming != null) ? incoming.Count : 0)) != MetaIoError.SUCCESS) return _result;
			if(incoming != null) for(int i = 0; i < incoming.Count; ++i) {
				if((_result = incoming[i].write(writer)) != MetaIoError.SUCCESS) return _result;
			}
			if((_result = writer.EndArray()) != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		/// <summary>
		/// Consumes the outer array opened by write; if BeginArray fails here the object is left
		/// untouched because reset runs only inside readFields.
		/// </summary>
		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		/// <summary>
		/// Expects the reader to be positioned at the inner array of walls; on any failure the list
		/// holds only the items read before the failing one.
		/// </summary>
		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			// Clearing first means reading into a reused instance replaces its walls instead of
			// adding to them.
			reset();
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_SYNC_WALL.incoming.BeginArray', "+_result);
				return _result;
			}
			{
				int size = 0;
				// The size is taken before any element is read, and the loop below counts it down,
				// so exactly that many elements are consumed.
				_result = reader.GetArraySize(ref size);
				if(_result != MetaIoError.SUCCESS) return _result;
				{
					// Raises capacity once to the reported size, for example from 0 to 3, so the
					// three Add calls below do not trigger repeated growth.
					if(incoming.Capacity < size) incoming.Capacity = size;
					// With size 3 the loop runs for size values 3, 2 and 1; a size of zero or a
					// negative size skips the loop and leaves the list empty.
					for(; size > 0; --size) {
						DataWall incoming_item = new DataWall();
						_result = incoming_item.read(reader);
						if(_result != MetaIoError.SUCCESS) {
							MetaHelper.LogError("Failed read 'RPC_RSP_SYNC_WALL.incoming.[]', "+_result);
							return _result;
						}
						// An element is added only after its read succeeds, so a failed element
						// never appears in the list.
						incoming.Add(incoming_item);
					}
				}
			}
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_SYNC_WALL.incoming.EndArray', "+_result);
				return _result;
			}
			return _result;
		}

		public int getFieldsCount() {
			return 1;
		}

		/// <summary>
		/// Each wall is copied into a fresh DataWall, so later changes to the source list or its
		/// items do not show up in this one; a null source list leaves this list empty.
		/// </summary>
		public void copyFrom(RPC_RSP_SYNC_WALL other) {
			reset();
			// copying array 'incoming'
			for(int i = 0; other.incoming != null && i < other.incoming.Count; ++i) {
				DataWall item = new DataWall();
				item.copyFrom(other.incoming[i]);
				incoming.Add(item);
			}
		}
	}
	/// <summary>
	/// Request with two strings and one unsigned number, serialized in the order ticket, gplus,
	/// force.
	/// </summary>
	public class RPC_REQ_SAVE_GPLUS : IMetaStruct {
		public static uint STATIC_CLASS_ID = 93742371;
		public string ticket = string.Empty;
		public string gplus = string.Empty;
		/// <summary>
		/// Written and read as an unsigned 32-bit value and reset to 0; the shown code gives it no
		/// other meaning.
		/// </summary>
		public uint force;

		public RPC_REQ_SAVE_GPLUS() {}

		public uint CLASS_ID() {
			return 93742371;
		}

		public string CLASS_NAME() {
			return "RPC_REQ_SAVE_GPLUS";
		}

		/// <summary>
		/// Strings go back to empty rather than null, so writeFields never passes a null string
		/// unless a caller assigns one.
		/// </summary>
		public void reset() {
			ticket = string.Empty;
			gplus = string.Empty;
			force = 0;
		}

		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		/// <summary>
		/// The write order must match readFields exactly, since the reader has no field names and
		/// relies only on position.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			if((_result = writer.WriteString(ticket)) != MetaIoError.SUCCESS) return _result;
			if((_result = writer.WriteString(gplus)) != MetaIoError.SUCCESS) return _result;
			if((_result = writer.WriteU32(force)) != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		/// <summary>
		/// Fields are read in write order; if gplus fails, ticket keeps its new value while gplus
		/// and force stay at their reset defaults.
		/// </summary>
		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			reset();
			if((_result = reader.ReadString(ref ticket)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_GPLUS.ticket', "+_result);
				return _result;
			}
			if((_result = reader.ReadString(ref gplus)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_GPLUS.gplus', "+_result);
				return _result;
			}
			if((_result = reader.ReadU32(ref force)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_REQ_SAVE_GPLUS.force', "+_result);
				return _result;
			}
			return _result;
		}

		public int getFieldsCount() {
			return 3;
		}

		/// <summary>
		/// Strings in C# are immutable, so assigning the reference gives the same result as copying
		/// the characters.
		/// </summary>
		public void copyFrom(RPC_REQ_SAVE_GPLUS other) {
			reset();
			// copy field 'ticket'
			ticket = other.ticket;
			// copy field 'gplus'
			gplus = other.gplus;
			// copy field 'force'
			force = other.force;
		}
	}
	/// <summary>
	/// Response with two unsigned numbers written in the order error, then old_player_id.
	/// </summary>
	public class RPC_RSP_SAVE_GPLUS : IMetaStruct {
		public static uint STATIC_CLASS_ID = 181489739;
		public uint error;
		public uint old_player_id;

		public RPC_RSP_SAVE_GPLUS() {}

		public uint CLASS_ID() {
			return 181489739;
		}

		public string CLASS_NAME() {
			return "RPC_RSP_SAVE_GPLUS";
		}

		public void reset() {
			error = 0;
			old_player_id = 0;
		}

		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			if((_result = writer.WriteU32(error)) != MetaIoError.SUCCESS) return _result;
			if((_result = writer.WriteU32(old_player_id)) != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		/// <summary>
		/// Reads both numbers in the order they were written; a failure on old_player_id leaves it
		/// at 0 after the reset.
		/// </summary>
		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			reset();
			if((_result = reader.ReadU32(ref error)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_SAVE_GPLUS.error', "+_result);
				return _result;
			}
			if((_result = reader.ReadU32(ref old_player_id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_SAVE_GPLUS.old_player_id', "+_result);
				return _result;
			}
			return _result;
		}

		public int getFieldsCount() {
			return 2;
		}

		public void copyFrom(RPC_RSP_SAVE_GPLUS other) {
			reset();
			// copy field 'error'
			error = other.error;
			// copy field 'old_player_id'
			old_player_id = other.old_player_id;
		}
	}
	/// <summary>
	/// Request with a string and an unsigned number, written in the order ticket, restore_plr_id.
	/// </summary>
	public class RPC_REQ_RESTORE_GAME_BY_PLR_ID : IMetaStruct {
		public static uint STATIC_CLASS_ID = 258109983;
		public string ticket = string.Empty;
		public uint restore_plr_id;

		public RPC_REQ_RESTORE_GAME_BY_PLR_ID() {}

		public uint CLASS_ID() {
			return 258109983;
		}

		public string CLASS_NAME() {
			return "RPC_REQ_RESTORE_GAME_BY_PLR_ID";
		}

		public void reset() {
			ticket = string.Empty;
			restore_plr_id = 0;
		}

		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			if((_result = writer.WriteString(ticket)) != MetaIoError.SUCCESS) return _result;
			if((_result = writer.WriteU32(restore_plr_id)) != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		/// <summary>
		/// Mirrors writeFields; the value read into ticket stays even if reading restore_plr_id
		/// fails afterwards.
		/// </summary>
		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			reset();
			if((_result = reader.ReadString(ref ticket)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_REQ_RESTORE_GAME_BY_PLR_ID.ticket', "+_result);
				return _result;
			}
			if((_result = reader.ReadU32(ref restore_plr_id)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_REQ_RESTORE_GAME_BY_PLR_ID.restore_plr_id', "+_result);
				return _result;
			}
			return _result;
		}

		public int getFieldsCount() {
			return 2;
		}

		public void copyFrom(RPC_REQ_RESTORE_GAME_BY_PLR_ID other) {
			reset();
			// copy field 'ticket'
			ticket = other.ticket;
			// copy field 'restore_plr_id'
			restore_plr_id = other.restore_plr_id;
		}
	}
	/// <summary>
	/// Response that combines an enum code, a nested DataWorld and a number; the nested world is
	/// written inline as one entry of the outer field array.
	/// </summary>
	public class RPC_RSP_RESTORE_GAME_BY_PLR_ID : IMetaStruct {
		public static uint STATIC_CLASS_ID = 227237104;
		/// <summary>
		/// Stored as an enum but sent as a signed 32-bit integer, so its numeric values form part
		/// of the wire format.
		/// </summary>
		public EnumRpcError error;
		public DataWorld world = new DataWorld();
		public uint version;

		public RPC_RSP_RESTORE_GAME_BY_PLR_ID() {}

		public uint CLASS_ID() {
			return 227237104;
		}

		public string CLASS_NAME() {
			return "RPC_RSP_RESTORE_GAME_BY_PLR_ID";
		}

		/// <summary>
		/// The existing world instance is reset in place rather than replaced, so references to it
		/// stay valid across reads.
		/// </summary>
		public void reset() {
			error = EnumRpcError.SUCCESS;
			if(world == null) {
				world = new DataWorld();
			}
			world.reset();
			version = 0;
		}

		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			// The cast sends the enum's underlying integer, which readFields casts back to the
			// enum.
			if((_result = writer.WriteI32((int)error)) != MetaIoError.SUCCESS) return _result;
			// Delegates to DataWorld.write, which adds its own nested structure inside this field
			// slot.
			if((_result = world.write(writer)) != MetaIoError.SUCCESS) return _result;
			if((_result = writer.WriteU32(version)) != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			reset();
			{
				int val = 0;
				if((_result = reader.ReadI32(ref val)) != MetaIoError.SUCCESS) {
					MetaHelper.LogError("Failed read 'RPC_RSP_RESTORE_GAME_BY_PLR_ID.error', "+_result);
					return _result;
				}
				// C# allows casting any int to an enum, so a value with no named member is stored
				// as is and is not rejected here.
				error = (EnumRpcError)val;
			}
			// Reads into the world object that reset just cleared, so no new DataWorld is
			// allocated on this path.
			if((_result = world.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_RESTORE_GAME_BY_PLR_ID.world', "+_result);
				return _result;
			}
			if((_result = reader.ReadU32(ref version)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_RESTORE_GAME_BY_PLR_ID.version', "+_result);
				return _result;
			}
			return _result;
		}

		public int getFieldsCount() {
			return 3;
		}

		/// <summary>
		/// Copies into this object's own world instance, so this.world keeps its identity and never
		/// points to other.world.
		/// </summary>
		public void copyFrom(RPC_RSP_RESTORE_GAME_BY_PLR_ID other) {
			reset();
			// copy field 'error'
			error = other.error;
			// copy field 'world'
			world.copyFrom(other.world);
			// copy field 'version'
			version = other.version;
		}
	}
	/// <summary>
	/// Request with a string and two unsigned numbers; rating is the last field and is the only one
	/// in the shown code treated as optional on read.
	/// </summary>
	public class RPC_REQ_GET_ONLINE_PLAYERS_INFO : IMetaStruct {
		public static uint STATIC_CLASS_ID = 256296484;
		public string ticket = string.Empty;
		public uint limit;
		/// <summary>
		/// On read, a stream that ends before this value leaves it at 0 from reset instead of
		/// failing.
		/// </summary>
		public uint rating;

		public RPC_REQ_GET_ONLINE_PLAYERS_INFO() {}

		public uint CLASS_ID() {
			return 256296484;
		}

		public string CLASS_NAME() {
			return "RPC_REQ_GET_ONLINE_PLAYERS_INFO";
		}

		public void reset() {
			ticket = string.Empty;
			limit = 0;
			rating = 0;
		}

		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		/// <summary>
		/// Always writes all three fields, including rating, so only older or shorter input reaches
		/// the optional path in readFields.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			if((_result = writer.WriteString(ticket)) != MetaIoError.SUCCESS) return _result;
			if((_result = writer.WriteU32(limit)) != MetaIoError.SUCCESS) return _result;
			if((_result = writer.WriteU32(rating)) != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			reset();
			if((_result = reader.ReadString(ref ticket)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_ONLINE_PLAYERS_INFO.ticket', "+_result);
				return _result;
			}
			if((_result = reader.ReadU32(ref limit)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_ONLINE_PLAYERS_INFO.limit', "+_result);
				return _result;
			}
			// The check for DATA_MISSING only works because rating is the last field; nothing
			// needs to be read after it.
			if((_result = reader.ReadU32(ref rating)) != MetaIoError.SUCCESS) {
				// Only DATA_MISSING is accepted; any other error from this read is still logged
				// and returned.
				if(_result == MetaIoError.DATA_MISSING) { // optional field
					MetaHelper.LogWarn("Missing optional field'RPC_REQ_GET_ONLINE_PLAYERS_INFO.rating'");
					// Returning SUCCESS lets read go on to EndArray, so a two-field array is
					// accepted and rating stays 0.
					return MetaIoError.SUCCESS; // allow read further on empty stream
				}
				MetaHelper.LogError("Failed read 'RPC_REQ_GET_ONLINE_PLAYERS_INFO.rating', "+_result);
				return _result;
			}
			return _result;
		}

		public int getFieldsCount() {
			return 3;
		}

		public void copyFrom(RPC_REQ_GET_ONLINE_PLAYERS_INFO other) {
			reset();
			// copy field 'ticket'
			ticket = other.ticket;
			// copy field 'limit'
			limit = other.limit;
			// copy field 'rating'
			rating = other.rating;
		}
	}
	/// <summary>
	/// Response holding two lists, players and equip_players, each written as its own inner array
	/// in that order.
	/// </summary>
	public class RPC_RSP_GET_ONLINE_PLAYERS_INFO : IMetaStruct {
		public static uint STATIC_CLASS_ID = 255971555;
		public List<DataPlayer> players = new List<DataPlayer>();
		public List<DataItem> equip_players = new List<DataItem>();

		public RPC_RSP_GET_ONLINE_PLAYERS_INFO() {}

		public uint CLASS_ID() {
			return 255971555;
		}

		public string CLASS_NAME() {
			return "RPC_RSP_GET_ONLINE_PLAYERS_INFO";
		}

		/// <summary>
		/// Both lists are cleared in place and recreated only when null, matching the pattern used
		/// for single-list types.
		/// </summary>
		public void reset() {
			if(players == null) {
				players = new List<DataPlayer>();
			}
			players.Clear();
			if(equip_players == null) {
				equip_players = new List<DataItem>();
			}
			equip_players.Clear();
		}

		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		/// <summary>
		/// The two arrays are independent: for example two players and five items give
		/// BeginArray(2), two writes, EndArray, then BeginArray(5), five writes, EndArray.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			if((_result = writer.BeginArray((players != null) ? players.Count : 0)) != MetaIoError.SUCCESS) return _result;
			if(players != null) for(int i = 0; i < players.Count; ++i) {
				if((_result = players[i].write(writer)) != MetaIoError.SUCCESS) return _result;
			}
			if((_result = writer.EndArray()) != MetaIoError.SUCCESS) return _result;
			if((_result = writer.BeginArray((equip_players != null) ? equip_players.Count : 0)) != MetaIoError.SUCCESS) return _result;
			if(equip_players != null) for(int i = 0; i < equip_players.Count; ++i) {
				if((_result = equip_players[i].write(writer)) != MetaIoError.SUCCESS) return _result;
			}
			if((_result = writer.EndArray()) != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		/// <summary>
		/// Reads the players array completely before equip_players; a failure in the first list
		/// returns before the second list is touched, so it stays empty.
		/// </summary>
		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			reset();
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_ONLINE_PLAYERS_INFO.players.BeginArray', "+_result);
				return _result;
			}
			{
				int size = 0;
				_result = reader.GetArraySize(ref size);
				if(_result != MetaIoError.SUCCESS) return _result;
				{
					// Capacity is raised only when it is too small, so a reused instance keeps its
					// larger buffer.
					if(players.Capacity < size) players.Capacity = size;
					for(; size > 0; --size) {
						DataPlayer players_item = new DataPlayer();
						_result = players_item.read(reader);
						if(_result != MetaIoError.SUCCESS) {
							MetaHelper.LogError("Failed read 'RPC_RSP_GET_ONLINE_PLAYERS_INFO.players.[]', "+_result);
							return _result;
						}
						players.Add(players_item);
					}
				}
			}
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_ONLINE_PLAYERS_INFO.players.EndArray', "+_result);
				return _result;
			}
			// The second list starts only after the first array has been closed, keeping the
			// reader at the right position.
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_ONLINE_PLAYERS_INFO.equip_players.BeginArray', "+_result);
				return _result;
			}
			{
				int size = 0;
				_result = reader.GetArraySize(ref size);
				if(_result != MetaIoError.SUCCESS) return _result;
				{
					// Raises capacity to the reported size once, for the same reason as for
					// players above.
					if(equip_players.Capacity < size) equip_players.Capacity = size;
					for(; size > 0; --size) {
						DataItem equip_players_item = new DataItem();
						_result = equip_players_item.read(reader);
						if(_result != MetaIoError.SUCCESS) {
							MetaHelper.LogError("Failed read 'RPC_RSP_GET_ONLINE_PLAYERS_INFO.equip_players.[]', "+_result);
							return _result;
						}
						equip_players.Add(equip_players_item);
					}
				}
			}
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_GET_ONLINE_PLAYERS_INFO.equip_players.EndArray', "+_result);
				return _result;
			}
			return _result;
		}

		public int getFieldsCount() {
			return 2;
		}

		/// <summary>
		/// Both lists are copied element by element into fresh objects; a null source list is
		/// skipped and leaves the matching list empty.
		/// </summary>
		public void copyFrom(RPC_RSP_GET_ONLINE_PLAYERS_INFO other) {
			reset();
			// copying array 'players'
			for(int i = 0; other.players != null && i < other.players.Count; ++i) {
				DataPlayer item = new DataPlayer();
				item.copyFrom(other.players[i]);
				players.Add(item);
			}
			// copying array 'equip_players'
			for(int i = 0; other.equip_players != null && i < other.equip_players.Count; ++i) {
				DataItem item = new DataItem();
				item.copyFrom(other.equip_players[i]);
				equip_players.Add(item);
			}
		}
	}
	/// <summary>
	/// Request carrying only a ticket string, serialized as a one-entry array.
	/// </summary>
	public class RPC_REQ_IS_MY_WORLD_BANNED : IMetaStruct {
		public static uint STATIC_CLASS_ID = 67502227;
		public string ticket = string.Empty;

		public RPC_REQ_IS_MY_WORLD_BANNED() {}

		public uint CLASS_ID() {
			return 67502227;
		}

		public string CLASS_NAME() {
			return "RPC_REQ_IS_MY_WORLD_BANNED";
		}

		public void reset() {
			ticket = string.Empty;
		}

		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			if((_result = writer.WriteString(ticket)) != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		/// <summary>
		/// A failed string read leaves ticket empty because reset ran first.
		/// </summary>
		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			reset();
			if((_result = reader.ReadString(ref ticket)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_REQ_IS_MY_WORLD_BANNED.ticket', "+_result);
				return _result;
			}
			return _result;
		}

		public int getFieldsCount() {
			return 1;
		}

		public void copyFrom(RPC_REQ_IS_MY_WORLD_BANNED other) {
			reset();
			// copy field 'ticket'
			ticket = other.ticket;
		}
	}
	/// <summary>
	/// Response with a single unsigned value, written and read as U32; reset sets it to 0.
	/// </summary>
	public class RPC_RSP_IS_MY_WORLD_BANNED : IMetaStruct {
		public static uint STATIC_CLASS_ID = 213396735;
		public uint banned;

		public RPC_RSP_IS_MY_WORLD_BANNED() {}

		public uint CLASS_ID() {
			return 213396735;
		}

		public string CLASS_NAME() {
			return "RPC_RSP_IS_MY_WORLD_BANNED";
		}

		public void reset() {
			banned = 0;
		}

		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			if((_result = writer.WriteU32(banned)) != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		/// <summary>
		/// A read failure leaves banned at 0 from reset, which is the same value as a successfully
		/// read zero.
		/// </summary>
		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			reset();
			if((_result = reader.ReadU32(ref banned)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_RSP_IS_MY_WORLD_BANNED.banned', "+_result);
				return _result;
			}
			return _result;
		}

		public int getFieldsCount() {
			return 1;
		}

		public void copyFrom(RPC_RSP_IS_MY_WORLD_BANNED other) {
			reset();
			// copy field 'banned'
			banned = other.banned;
		}
	}
	/// <summary>
	/// Request with a ticket string and a nested NetChatMsg, written in that order.
	/// </summary>
	public class RPC_REQ_REPORT_ABUSE : IMetaStruct {
		public static uint STATIC_CLASS_ID = 192068881;
		public string ticket = string.Empty;
		public NetChatMsg msg = new NetChatMsg();

		public RPC_REQ_REPORT_ABUSE() {}

		public uint CLASS_ID() {
			return 192068881;
		}

		public string CLASS_NAME() {
			return "RPC_REQ_REPORT_ABUSE";
		}

		/// <summary>
		/// Reuses the existing msg instance and resets it, recreating it only if it was set to
		/// null.
		/// </summary>
		public void reset() {
			ticket = string.Empty;
			if(msg == null) {
				msg = new NetChatMsg();
			}
			msg.reset();
		}

		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			if((_result = writer.WriteString(ticket)) != MetaIoError.SUCCESS) return _result;
			// The nested message writes its own structure, which takes up the second slot of the
			// outer array.
			if((_result = msg.write(writer)) != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			reset();
			if((_result = reader.ReadString(ref ticket)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_REQ_REPORT_ABUSE.ticket', "+_result);
				return _result;
			}
			// Reads into the msg instance that reset prepared; a failure here leaves ticket
			// already filled.
			if((_result = msg.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'RPC_REQ_REPORT_ABUSE.msg', "+_result);
				return _result;
			}
			return _result;
		}

		public int getFieldsCount() {
			return 2;
		}

		/// <summary>
		/// msg.copyFrom copies into this object's own message, so the two objects do not share a
		/// NetChatMsg instance.
		/// </summary>
		public void copyFrom(RPC_REQ_REPORT_ABUSE other) {
			reset();
			// copy field 'ticket'
			ticket = other.ticket;
			// copy field 'msg'
			msg.copyFrom(other.msg);
		}
	}
	/// <summary>
	/// Response with no fields; its serialized form is an empty outer array.
	/// </summary>
	public class RPC_RSP_REPORT_ABUSE : IMetaStruct {
		public static uint STATIC_CLASS_ID = 15013850;

		public RPC_RSP_REPORT_ABUSE() {}

		public uint CLASS_ID() {
			return 15013850;
		}

		public string CLASS_NAME() {
			return "RPC_RSP_REPORT_ABUSE";
		}

		public void reset() {
		}

		/// <summary>
		/// With getFieldsCount at 0 this produces BeginArray(0) followed straight by EndArray.
		/// </summary>
		public MetaIoError write(IDataWriter writer) {
			MetaIoError result = writer.BeginArray(getFieldsCount());
			if(result != MetaIoError.SUCCESS) return result;
			result = writeFields(writer);
			if(result != MetaIoError.SUCCESS) return result;
			return writer.EndArray();
		}

		/// <summary>
		/// Writes nothing, so the empty array from write is the whole payload.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer) {
			MetaIoError _result = MetaIoError.SUCCESS;
			return _result;
		}

		public MetaIoError read(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			_result = reader.BeginArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = readFields(reader);
			if(_result != MetaIoError.SUCCESS) return _result;
			_result = reader.EndArray();
			if(_result != MetaIoError.SUCCESS) return _result;
			return _result;
		}

		/// <summary>
		/// Consumes nothing between the outer array markers; reset does nothing here.
		/// </summary>
		public MetaIoError readFields(IDataReader reader) {
			MetaIoError _result = MetaIoError.SUCCESS;
			reset();
			return _result;
		}

		/// <summary>
		/// Must stay at 0 to match writeFields, since the reader counts entries by position.
		/// </summary>
		public int getFieldsCount() {
			return 0;
		}

		public void copyFrom(RPC_RSP_REPORT_ABUSE other) {
			reset();
		}
	}
}
