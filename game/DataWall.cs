/*
 * Describes one wall entry: an EnumWallType, several ids, a signed status, ctime and a list of
 * strings in payload. It serializes as an eight-element array in which the first seven values are
 * scalars and the eighth is a nested array of strings. Because the struct holds a List reference,
 * copying the struct by assignment makes both copies share one list, which is why copyFrom checks
 * for a shared list before resetting. readFields resets first, so payload is non-null after a
 * read.
 */
using System;
using System.Collections.Generic;

namespace game
{

public struct DataWall:IMetaStruct
{
	public EnumWallType type;
	public uint id;
	public uint player_id;
	public uint recipient_id;
	public uint proto_id;
	public int status;
	public uint ctime;
	public List<string> payload;

	public static uint STATIC_CLASS_ID = 56023761;
	public uint CLASS_ID()
	{
		return 56023761;
	}

	public string CLASS_NAME()
	{
		return "DataWall";
	}

	public void reset()
	{
		// Puts type back to NEWS and clears payload in place, allocating a list only when payload
		// is null. Clearing in place affects every struct copy that shares the list.
		type = EnumWallType.NEWS;
		id = 0;
		player_id = 0;
		recipient_id = 0;
		proto_id = 0;
		status = 0;
		ctime = 0;
		if (payload == null)
		{
			payload = new List<string>();
		}
		else
		{
			payload.Clear();
		}
	}

	public MetaIoError write (IDataWriter writer)
	{
		MetaIoError __err;
		__err = writer.BeginArray(getFieldsCount());
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		__err = writeFields(writer);
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		return writer.EndArray();
	}

	public MetaIoError writeFields (IDataWriter writer)
	{
		MetaIoError __err = MetaIoError.SUCCESS;
		// The enum goes out as its int value, and readFields casts it back; C# accepts any int in
		// that cast, so a value with no named member is kept as it is.
		if ((__err = writer.WriteI32 ((int)type)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (player_id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (recipient_id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (proto_id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteI32 (status)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (ctime)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		// payload counts as one of the eight fields; a null list is written as an empty array.
		if ((__err = writer.BeginArray (payload == null ? 0 : payload.Count)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		int ___arr_idx = 0;
		for (; (payload != null) && (___arr_idx < payload.Count); ___arr_idx++)
		{
			string payload_value = payload[___arr_idx];
			if ((__err = writer.WriteString (payload_value)) != MetaIoError.SUCCESS)
			{
				return __err;
			}
		}
		if ((__err = writer.EndArray ()) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		return __err;
	}

	public MetaIoError read (IDataReader reader)
	{
		MetaIoError __err = MetaIoError.SUCCESS;
		__err = reader.BeginArray();
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		__err = readFields(reader);
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		__err = reader.EndArray();
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		return __err;
	}

	public MetaIoError readFields (IDataReader reader)
	{
		MetaIoError __err = MetaIoError.SUCCESS;
		reset();
		int __tmp_int32 = 0;
		if ((__err = reader.ReadI32 (ref __tmp_int32)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWall.type', " + __err);
			return __err;
		}
		type = (EnumWallType)__tmp_int32;
		if ((__err = reader.ReadU32 (ref id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWall.id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref player_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWall.player_id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref recipient_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWall.recipient_id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref proto_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWall.proto_id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadI32 (ref status)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWall.status', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref ctime)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWall.ctime', " + __err);
			return __err;
		}
		if ((__err = reader.BeginArray() ) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWall.payload.BeginArray', " + __err);
			return __err;
		}
		int __arr_len = 0;
		__err = reader.GetArraySize (ref __arr_len);
		if (__err != MetaIoError.SUCCESS) {
			return __err;
		}
		if (payload.Capacity < __arr_len)
		{
			payload.Capacity = __arr_len;
		}
		for (; __arr_len > 0; __arr_len--)
		{
			// Each string is read into a new local and appended, so the list keeps the stream's
			// order.
			string payload_value = "";
			if ((__err = reader.ReadString (ref payload_value)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'DataWall.payload.[]', " + __err);
				return __err;
			}
			payload.Add (payload_value);
		}
		if ((__err = reader.EndArray() ) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWall.payload.EndArray', " + __err);
			return __err;
		}
		return __err;
	}

	public int getFieldsCount()
	{
		return 8;
	}

	public void copyFrom(DataWall other)
	{
			// If both structs share one list, reset would clear it, and the loop below would then
			// find nothing to copy; dropping the reference makes reset allocate a fresh list. When
			// both lists are null the check is also true, and a new list is made.
			if (ReferenceEquals(this.payload, other.payload))
			{
				this.payload = null;
			}
			reset();
			this.type = other.type;
			this.id = other.id;
			this.player_id = other.player_id;
			this.recipient_id = other.recipient_id;
			this.proto_id = other.proto_id;
			this.status = other.status;
			this.ctime = other.ctime;
			for(int i=0; other.payload!=null && i<other.payload.Count; ++i)
			{
				// Strings are added by reference, so the copy gets its own list but holds the same
				// string objects.
				this.payload.Add (other.payload[i]);
			}
	}
}
}
