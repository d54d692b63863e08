/*
 * Holds a pair of unsigned ids, player_id and friend_id, and serializes them through IMetaStruct
 * as a two-element array. write opens the array with getFieldsCount, lets writeFields emit the
 * values in declaration order, then closes it. read mirrors this, calling readFields between
 * BeginArray and EndArray. Each step returns the first non-SUCCESS code it meets and skips the
 * rest.
 */
namespace game
{
public struct DataFriendId:IMetaStruct
{
	public uint player_id;
	public uint friend_id;

	public static uint STATIC_CLASS_ID = 138390811;
	public uint CLASS_ID()
	{
		// Repeats the STATIC_CLASS_ID literal instead of reading that field, so the two numbers
		// must be changed together.
		return 138390811;
	}

	public string CLASS_NAME()
	{
		return "DataFriendId";
	}

	public void reset()
	{
		player_id = 0;
		friend_id = 0;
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
		if ((__err = writer.WriteU32 (player_id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (friend_id)) != MetaIoError.SUCCESS)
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
		// Zeroing first means that when a read fails, the fields after the failing one stay 0
		// instead of keeping earlier values.
		reset();
		if ((__err = reader.ReadU32 (ref player_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataFriendId.player_id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref friend_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataFriendId.friend_id', " + __err);
			return __err;
		}
		return __err;
	}

	public int getFieldsCount()
	{
		return 2;
	}

	public void copyFrom(DataFriendId other)
	{
			reset();
			this.player_id = other.player_id;
			this.friend_id = other.friend_id;
	}

	public uint getPrimaryId()
	{
		return friend_id;
	}
}
}
