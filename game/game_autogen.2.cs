/*
 * Holds the saved game state and several small records, each able to reset itself, copy from
 * another instance, and serialize to or from an IDataWriter or IDataReader as an array of
 * positional fields. write opens an array sized by getFieldsCount, hands off to writeFields and
 * closes it; read mirrors this with BeginArray, readFields and EndArray. readFields calls reset
 * first, so any field not reached keeps its empty value. Fields are matched only by position, so
 * the write order and the read order must stay identical. Some trailing fields are optional: when
 * the reader reports DATA_MISSING for one of them, reading stops with SUCCESS and the remaining
 * fields stay reset.
 */
using System.Collections.Generic;

namespace game {
/// <summary>
/// Root state record of seven positional fields in the order client_version, version, login, world,
/// notifications, gold_log, wall. The last three are optional when reading.
/// </summary>
public class DataGame : IMetaStruct {
	public DataGame() {}
	/// <summary>
	/// CLASS_ID returns the same number as a literal, so the two agree only while this static field
	/// keeps its initial value.
	/// </summary>
	public static uint STATIC_CLASS_ID = 59245739;
	public uint CLASS_ID() {
		return 59245739;
	}
	public string CLASS_NAME() {
		return "DataGame";
	}
	public uint version;
	public string client_version = string.Empty;
	/// <summary>
	/// The nested records are created up front, so write and copyFrom on a freshly constructed
	/// instance have objects to call into.
	/// </summary>
	public DataLogin login = new DataLogin();
	public DataWorld world = new DataWorld();
	public List<DataNotification> notifications = new List<DataNotification>();
	public DataGoldLogState gold_log = new DataGoldLogState();
	public DataWallState wall = new DataWallState();
	
	/// <summary>
	/// Recreates world, notifications, gold_log and wall if any was set to null, then resets each
	/// one. readFields and copyFrom rely on this to find them present and the list empty.
	/// </summary>
	public void reset() {
		client_version = string.Empty;
		version = 0;
		login = default(DataLogin);
		login.reset();
		if(world == null) {
			world = new DataWorld();
		}
		world.reset();
		if(notifications == null) {
			notifications = new List<DataNotification>();
		}
		// Clear keeps the list's current capacity for the next read instead of allocating a new
		// list.
		notifications.Clear();
		if(gold_log == null) {
			gold_log = new DataGoldLogState();
		}
		gold_log.reset();
		if(wall == null) {
			wall = new DataWallState();
		}
		wall.reset();
	}
	
	/// <summary>
	/// On success the stream holds one array whose declared length is getFieldsCount. On failure
	/// the first non-SUCCESS code is returned and the array is left open.
	/// </summary>
	public MetaIoError write(IDataWriter writer) {
		var result = writer.BeginArray(getFieldsCount());
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = writeFields(writer);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return writer.EndArray();
	}

	/// <summary>
	/// Emits the seven values in the exact order readFields consumes them. Each step returns at the
	/// first error, so values written before the failure stay in the writer.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer) {
		var result = MetaIoError.SUCCESS;
		if((result = writer.WriteString(client_version)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(version)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = login.write(writer)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = world.write(writer)) != MetaIoError.SUCCESS) {
			return result;
		}
	{
		if((result = writer.BeginArray(notifications != null ? notifications.Count : 0)) != MetaIoError.SUCCESS) {
			return result;
		}
		for(int i = 0; notifications != null && i < notifications.Count; ++i) {
			if((result = notifications[i].write(writer)) != MetaIoError.SUCCESS) {
				return result;
			}
		}
		if((result = writer.EndArray()) != MetaIoError.SUCCESS) {
			return result;
		}
	}
		// gold_log and wall come after notifications, which is what lets readFields treat all
		// three as optional trailing fields.
		if((result = gold_log.write(writer)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = wall.write(writer)) != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	/// <summary>
	/// Mirrors write. If readFields returns SUCCESS early because optional data is missing,
	/// EndArray is still called to close the enclosing array.
	/// </summary>
	public MetaIoError read(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = readFields(reader);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = reader.EndArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	/// <summary>
	/// The first four fields are required, and any failure is logged and returned. For
	/// notifications, gold_log and wall, DATA_MISSING is taken as the end of the data rather than
	/// as an error.
	/// </summary>
	public MetaIoError readFields(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		reset();
		var fieldResult_client_version = reader.ReadString(ref client_version);
		result = fieldResult_client_version;
		if(fieldResult_client_version != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataGame.client_version', " + result);
			return result;
		}
		var fieldResult_version = reader.ReadU32(ref version);
		result = fieldResult_version;
		if(fieldResult_version != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataGame.version', " + result);
			return result;
		}
		var fieldResult_login = login.read(reader);
		result = fieldResult_login;
		if(fieldResult_login != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataGame.login', " + result);
			return result;
		}
		var fieldResult_world = world.read(reader);
		result = fieldResult_world;
		if(fieldResult_world != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataGame.world', " + result);
			return result;
		}
	{
		// If the notifications array itself is missing, reading stops with SUCCESS. notifications
		// stays empty, and gold_log and wall keep their reset values.
		var fieldResult_notifications_arr = reader.BeginArray();
		result = fieldResult_notifications_arr;
		if(fieldResult_notifications_arr != MetaIoError.SUCCESS) {
			if(result == MetaIoError.DATA_MISSING) {
				MetaHelper.LogWarn("Missing optional field'DataGame.notifications.BeginArray'");
				return MetaIoError.SUCCESS;
			}
			MetaHelper.LogError("Failed read 'DataGame.notifications.BeginArray', " + result);
			return result;
		}
		var fieldResult_notifications_size = 0;
		// Reads the element count of the array that was just opened. The count is kept in a local
		// so the loop can count it down.
		result = reader.GetArraySize(ref fieldResult_notifications_size);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		// Grows the list once to the announced size before any Add, avoiding repeated
		// reallocation. For example, a size of 10 with a capacity of 4 sets the capacity to 10,
		// while a size below the current capacity leaves it unchanged.
		if(notifications.Capacity < fieldResult_notifications_size) {
			notifications.Capacity = fieldResult_notifications_size;
		}
		// Runs once per announced element (a size of 3 gives three passes). Each pass reads into a
		// fresh object, so the list entries never share an instance.
		for(; fieldResult_notifications_size > 0; --fieldResult_notifications_size) {
			var notifications_elem = new DataNotification();
			var elemResult_notifications_read = notifications_elem.read(reader);
			result = elemResult_notifications_read;
			if(elemResult_notifications_read != MetaIoError.SUCCESS) {
				// A missing element ends reading with SUCCESS and keeps the elements added so far,
				// such as 2 of an announced 5. gold_log and wall are then skipped.
				if(result == MetaIoError.DATA_MISSING) {
					MetaHelper.LogWarn("Missing optional field'DataGame.notifications.[]'");
					return MetaIoError.SUCCESS;
				}
				MetaHelper.LogError("Failed read 'DataGame.notifications.[]', " + result);
				return result;
			}
			notifications.Add(notifications_elem);
		}
		// A missing array end is also accepted: the list is complete at this point, but gold_log
		// and wall stay reset.
		var fieldResult_notifications_arr_end = reader.EndArray();
		result = fieldResult_notifications_arr_end;
		if(fieldResult_notifications_arr_end != MetaIoError.SUCCESS) {
			if(result == MetaIoError.DATA_MISSING) {
				MetaHelper.LogWarn("Missing optional field'DataGame.notifications.EndArray'");
				return MetaIoError.SUCCESS;
			}
			MetaHelper.LogError("Failed read 'DataGame.notifications.EndArray', " + result);
			return result;
		}
	}
		// A missing gold_log returns SUCCESS, and wall then keeps its reset value.
		var fieldResult_gold_log = gold_log.read(reader);
		result = fieldResult_gold_log;
		if(fieldResult_gold_log != MetaIoError.SUCCESS) {
			if(result == MetaIoError.DATA_MISSING) {
				MetaHelper.LogWarn("Missing optional field'DataGame.gold_log'");
				return MetaIoError.SUCCESS;
			}
			MetaHelper.LogError("Failed read 'DataGame.gold_log', " + result);
			return result;
		}
		// wall is the last field, so a missing wall only leaves wall itself at its reset value.
		var fieldResult_wall = wall.read(reader);
		result = fieldResult_wall;
		if(fieldResult_wall != MetaIoError.SUCCESS) {
			if(result == MetaIoError.DATA_MISSING) {
				MetaHelper.LogWarn("Missing optional field'DataGame.wall'");
				return MetaIoError.SUCCESS;
			}
			MetaHelper.LogError("Failed read 'DataGame.wall', " + result);
			return result;
		}
		return result;
	}

	/// <summary>
	/// Must equal the number of values writeFields emits. client_version, version, login, world,
	/// the notifications array, gold_log and wall make 7.
	/// </summary>
	public int getFieldsCount() {
		return 7;
	}
	
	/// <summary>
	/// Starts from reset so the notifications list is empty and the copied entries do not append
	/// onto old ones. Strings are shared by reference, which is harmless because .NET strings are
	/// immutable. Each notification is copied into a new object, so later changes to other's list
	/// entries do not reach this instance.
	/// </summary>
	public void copyFrom(DataGame other) {
		reset();
		client_version = other.client_version;
		version = other.version;
		login.copyFrom(other.login);
		world.copyFrom(other.world);
		for(int i = 0; other.notifications != null && i < other.notifications.Count; ++i) {
		var tmp = new DataNotification();
		tmp.copyFrom(other.notifications[i]);
		notifications.Add(tmp);
		}
		gold_log.copyFrom(other.gold_log);
		wall.copyFrom(other.wall);
	}
}

/// <summary>
/// Wraps a whole DataGame together with two numbers. It is written as three positional fields, with
/// the game state first as its own nested array.
/// </summary>
public class DataDevGame : IMetaStruct {
	public DataDevGame() {}
	public static uint STATIC_CLASS_ID = 244260209;
	public uint CLASS_ID() {
		return 244260209;
	}
	public string CLASS_NAME() {
		return "DataDevGame";
	}
	public uint location;
	public int arena;
	public DataGame state = new DataGame();
	
	/// <summary>
	/// Recreates state if it was set to null, then resets the nested game along with the two
	/// numbers.
	/// </summary>
	public void reset() {
		if(state == null) {
			state = new DataGame();
		}
		state.reset();
		location = 0;
		arena = 0;
	}
	
	public MetaIoError write(IDataWriter writer) {
		var result = writer.BeginArray(getFieldsCount());
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = writeFields(writer);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return writer.EndArray();
	}

	/// <summary>
	/// location is written as unsigned and arena as signed 32-bit, and readFields must read them
	/// back with the matching ReadU32 and ReadI32.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer) {
		var result = MetaIoError.SUCCESS;
		if((result = state.write(writer)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(location)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteI32(arena)) != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	public MetaIoError read(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = readFields(reader);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = reader.EndArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	/// <summary>
	/// All three fields are required here. The optional-field handling of DataGame happens inside
	/// state.read, so a game missing its trailing fields still counts as success at this level.
	/// </summary>
	public MetaIoError readFields(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		reset();
		var fieldResult_state = state.read(reader);
		result = fieldResult_state;
		if(fieldResult_state != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataDevGame.state', " + result);
			return result;
		}
		var fieldResult_location = reader.ReadU32(ref location);
		result = fieldResult_location;
		if(fieldResult_location != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataDevGame.location', " + result);
			return result;
		}
		var fieldResult_arena = reader.ReadI32(ref arena);
		result = fieldResult_arena;
		if(fieldResult_arena != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataDevGame.arena', " + result);
			return result;
		}
		return result;
	}

	/// <summary>
	/// 3 covers state, location and arena.
	/// </summary>
	public int getFieldsCount() {
		return 3;
	}
	
	/// <summary>
	/// state is copied through DataGame.copyFrom, so the nested game gets its own notification
	/// objects.
	/// </summary>
	public void copyFrom(DataDevGame other) {
		reset();
		state.copyFrom(other.state);
		location = other.location;
		arena = other.arena;
	}
}

/// <summary>
/// Value type, so assignment copies all four fields. A default instance has ext_id null until reset
/// or readFields sets it to string.Empty.
/// </summary>
public struct DataInstall : IMetaStruct {
	public static uint STATIC_CLASS_ID = 254205352;
	public uint CLASS_ID() {
		return 254205352;
	}
	public string CLASS_NAME() {
		return "DataInstall";
	}
	public uint id;
	public uint stamp;
	public string ext_id;
	public byte platform;
	
	public void reset() {
		id = 0;
		stamp = 0;
		ext_id = string.Empty;
		platform = 0;
	}
	
	public MetaIoError write(IDataWriter writer) {
		var result = writer.BeginArray(getFieldsCount());
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = writeFields(writer);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return writer.EndArray();
	}

	/// <summary>
	/// Fixed order: id, stamp, ext_id, and then platform as a single byte.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer) {
		var result = MetaIoError.SUCCESS;
		if((result = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(stamp)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteString(ext_id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU8(platform)) != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	public MetaIoError read(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = readFields(reader);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = reader.EndArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	/// <summary>
	/// All four fields are required. On a failure the fields read earlier keep their values and the
	/// later ones stay reset; for example, failing on ext_id leaves id and stamp filled, ext_id
	/// empty and platform 0.
	/// </summary>
	public MetaIoError readFields(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		reset();
		if((result = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataInstall.id', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref stamp)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataInstall.stamp', " + result);
			return result;
		}
		if((result = reader.ReadString(ref ext_id)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataInstall.ext_id', " + result);
			return result;
		}
		if((result = reader.ReadU8(ref platform)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataInstall.platform', " + result);
			return result;
		}
		return result;
	}

	/// <summary>
	/// 4 covers id, stamp, ext_id and platform.
	/// </summary>
	public int getFieldsCount() {
		return 4;
	}
	
	/// <summary>
	/// Being a struct method, this changes only the instance it is called on. Calling it on a copy,
	/// such as a value taken from a List indexer, leaves the stored element unchanged.
	/// </summary>
	public void copyFrom(DataInstall other) {
		reset();
		id = other.id;
		stamp = other.stamp;
		ext_id = other.ext_id;
		platform = other.platform;
	}
}

/// <summary>
/// Four positional fields in the order ext_id, player_id, data_version, mtime.
/// </summary>
public struct DataPlayerVersion : IMetaStruct {
	public static uint STATIC_CLASS_ID = 132311157;
	public uint CLASS_ID() {
		return 132311157;
	}
	public string CLASS_NAME() {
		return "DataPlayerVersion";
	}
	public string ext_id;
	public uint player_id;
	public uint data_version;
	public uint mtime;
	
	public void reset() {
		ext_id = string.Empty;
		player_id = 0;
		data_version = 0;
		mtime = 0;
	}
	
	public MetaIoError write(IDataWriter writer) {
		var result = writer.BeginArray(getFieldsCount());
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = writeFields(writer);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return writer.EndArray();
	}

	/// <summary>
	/// Here data_version precedes mtime, the reverse of DataVersion.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer) {
		var result = MetaIoError.SUCCESS;
		if((result = writer.WriteString(ext_id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(data_version)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(mtime)) != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	public MetaIoError read(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = readFields(reader);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = reader.EndArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	public MetaIoError readFields(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		reset();
		if((result = reader.ReadString(ref ext_id)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataPlayerVersion.ext_id', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataPlayerVersion.player_id', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref data_version)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataPlayerVersion.data_version', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref mtime)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataPlayerVersion.mtime', " + result);
			return result;
		}
		return result;
	}

	public int getFieldsCount() {
		return 4;
	}
	
	public void copyFrom(DataPlayerVersion other) {
		reset();
		ext_id = other.ext_id;
		player_id = other.player_id;
		data_version = other.data_version;
		mtime = other.mtime;
	}
}

/// <summary>
/// Holds the same four fields as DataPlayerVersion, but mtime precedes data_version in the stream.
/// Reading one type's payload as the other would swap those two values.
/// </summary>
public struct DataVersion : IMetaStruct {
	public static uint STATIC_CLASS_ID = 267432722;
	public uint CLASS_ID() {
		return 267432722;
	}
	public string CLASS_NAME() {
		return "DataVersion";
	}
	public string ext_id;
	public uint player_id;
	public uint mtime;
	public uint data_version;
	
	public void reset() {
		ext_id = string.Empty;
		player_id = 0;
		mtime = 0;
		data_version = 0;
	}
	
	public MetaIoError write(IDataWriter writer) {
		var result = writer.BeginArray(getFieldsCount());
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = writeFields(writer);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer) {
		var result = MetaIoError.SUCCESS;
		if((result = writer.WriteString(ext_id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(mtime)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(data_version)) != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	public MetaIoError read(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = readFields(reader);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = reader.EndArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	/// <summary>
	/// The read order must match writeFields exactly, with mtime third and data_version fourth.
	/// </summary>
	public MetaIoError readFields(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		reset();
		if((result = reader.ReadString(ref ext_id)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataVersion.ext_id', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataVersion.player_id', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref mtime)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataVersion.mtime', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref data_version)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataVersion.data_version', " + result);
			return result;
		}
		return result;
	}

	public int getFieldsCount() {
		return 4;
	}
	
	public void copyFrom(DataVersion other) {
		reset();
		ext_id = other.ext_id;
		player_id = other.player_id;
		mtime = other.mtime;
		data_version = other.data_version;
	}
}

/// <summary>
/// Two required fields, id and fb_id, stored as a reference type, so assignment shares the instance
/// and copyFrom is the way to duplicate one.
/// </summary>
public class DataFbId : IMetaStruct {
	public DataFbId() {}
	public static uint STATIC_CLASS_ID = 261950631;
	public uint CLASS_ID() {
		return 261950631;
	}
	public string CLASS_NAME() {
		return "DataFbId";
	}
	public uint id;
	/// <summary>
	/// Starts as string.Empty, so a fresh instance writes an empty string rather than null.
	/// </summary>
	public string fb_id = string.Empty;
	
	public void reset() {
		id = 0;
		fb_id = string.Empty;
	}
	
	public MetaIoError write(IDataWriter writer) {
		var result = writer.BeginArray(getFieldsCount());
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = writeFields(writer);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer) {
		var result = MetaIoError.SUCCESS;
		if((result = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteString(fb_id)) != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	public MetaIoError read(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = readFields(reader);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = reader.EndArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	public MetaIoError readFields(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		reset();
		var fieldResult_id = reader.ReadU32(ref id);
		result = fieldResult_id;
		if(fieldResult_id != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataFbId.id', " + result);
			return result;
		}
		var fieldResult_fb_id = reader.ReadString(ref fb_id);
		result = fieldResult_fb_id;
		if(fieldResult_fb_id != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataFbId.fb_id', " + result);
			return result;
		}
		return result;
	}

	public int getFieldsCount() {
		return 2;
	}
	
	public void copyFrom(DataFbId other) {
		reset();
		id = other.id;
		fb_id = other.fb_id;
	}
}

/// <summary>
/// Nine unsigned 32-bit fields. The first six are required; restore_plr_id, level and loot_level
/// may be absent from the stream.
/// </summary>
public struct DataPending : IMetaStruct {
	public static uint STATIC_CLASS_ID = 70851176;
	public uint CLASS_ID() {
		return 70851176;
	}
	public string CLASS_NAME() {
		return "DataPending";
	}
	public uint id;
	public uint player_id;
	public uint proto_id;
	public uint amount;
	public uint is_received;
	public uint ctime;
	public uint restore_plr_id;
	public uint level;
	public uint loot_level;
	
	public void reset() {
		id = 0;
		player_id = 0;
		proto_id = 0;
		amount = 0;
		is_received = 0;
		ctime = 0;
		restore_plr_id = 0;
		level = 0;
		loot_level = 0;
	}
	
	public MetaIoError write(IDataWriter writer) {
		var result = writer.BeginArray(getFieldsCount());
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = writeFields(writer);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer) {
		var result = MetaIoError.SUCCESS;
		if((result = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(proto_id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(amount)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(is_received)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(ctime)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(restore_plr_id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(level)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteU32(loot_level)) != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	public MetaIoError read(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = readFields(reader);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = reader.EndArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	/// <summary>
	/// From restore_plr_id on, DATA_MISSING ends reading with SUCCESS. For example, a stream
	/// holding seven values fills restore_plr_id, stops at level, and leaves level and loot_level
	/// at 0 from reset.
	/// </summary>
	public MetaIoError readFields(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		reset();
		if((result = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataPending.id', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataPending.player_id', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref proto_id)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataPending.proto_id', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref amount)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataPending.amount', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref is_received)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataPending.is_received', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref ctime)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'DataPending.ctime', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref restore_plr_id)) != MetaIoError.SUCCESS) {
			if(result == MetaIoError.DATA_MISSING) {
				MetaHelper.LogWarn("Missing optional field'DataPending.restore_plr_id'");
				return MetaIoError.SUCCESS;
			}
			MetaHelper.LogError("Failed read 'DataPending.restore_plr_id', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref level)) != MetaIoError.SUCCESS) {
			if(result == MetaIoError.DATA_MISSING) {
				MetaHelper.LogWarn("Missing optional field'DataPending.level'");
				return MetaIoError.SUCCESS;
			}
			MetaHelper.LogError("Failed read 'DataPending.level', " + result);
			return result;
		}
		if((result = reader.ReadU32(ref loot_level)) != MetaIoError.SUCCESS) {
			if(result == MetaIoError.DATA_MISSING) {
				MetaHelper.LogWarn("Missing optional field'DataPending.loot_level'");
				return MetaIoError.SUCCESS;
			}
			MetaHelper.LogError("Failed read 'DataPending.loot_level', " + result);
			return result;
		}
		return result;
	}

	/// <summary>
	/// 9 matches the nine values written, including the three optional ones, so a written record
	/// always carries all of them.
	/// </summary>
	public int getFieldsCount() {
		return 9;
	}
	
	public void copyFrom(DataPending other) {
		reset();
		id = other.id;
		player_id = other.player_id;
		proto_id = other.proto_id;
		amount = other.amount;
		is_received = other.is_received;
		ctime = other.ctime;
		restore_plr_id = other.restore_plr_id;
		level = other.level;
		loot_level = other.loot_level;
	}

	/// <summary>
	/// Only id serves as this record's identifier; player_id and restore_plr_id play no part in it.
	/// </summary>
	public uint getPrimaryId() {
		return id;
	}
}

/// <summary>
/// Two required positional fields, id followed by strid.
/// </summary>
public class ConfBase : IMetaStruct {
	public ConfBase() {}
	public static uint STATIC_CLASS_ID = 176178415;
	public uint CLASS_ID() {
		return 176178415;
	}
	public string CLASS_NAME() {
		return "ConfBase";
	}
	public uint id;
	public string strid = string.Empty;
	
	public void reset() {
		id = 0;
		strid = string.Empty;
	}
	
	public MetaIoError write(IDataWriter writer) {
		var result = writer.BeginArray(getFieldsCount());
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = writeFields(writer);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer) {
		var result = MetaIoError.SUCCESS;
		if((result = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
			return result;
		}
		if((result = writer.WriteString(strid)) != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	public MetaIoError read(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = readFields(reader);
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		result = reader.EndArray();
		if(result != MetaIoError.SUCCESS) {
			return result;
		}
		return result;
	}

	/// <summary>
	/// Both fields are required, so a stream ending after id fails with the reader's code, leaving
	/// strid empty.
	/// </summary>
	public MetaIoError readFields(IDataReader reader) {
		var result = MetaIoError.SUCCESS;
		reset();
		var fieldResult_id = reader.ReadU32(ref id);
		result = fieldResult_id;
		if(fieldResult_id != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfBase.id', " + result);
			return result;
		}
		var fieldResult_strid = reader.ReadString(ref strid);
		result = fieldResult_strid;
		if(fieldResult_strid != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ConfBase.strid', " + result);
			return result;
		}
		return result;
	}

	public int getFieldsCount() {
		return 2;
	}
	
	/// <summary>
	/// Resets first, then copies both values; strid shares the same immutable string instance as
	/// other.
	/// </summary>
	public void copyFrom(ConfBase other) {
		reset();
		id = other.id;
		strid = other.strid;
	}
}
}
