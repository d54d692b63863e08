/*
 * Holds five unsigned values (id, arg, value, mtime and limit_id) and serializes them as a
 * five-element array, pairing write with writeFields and read with readFields as the other structs
 * do. Reading tolerates a record that lacks limit_id: that case is logged as a warning and treated
 * as success, so limit_id stays 0. Any other failure is logged and returned.
 */
namespace game
{
public struct DataLimit:IMetaStruct
{
	public uint id;
	public uint arg;
	public uint value;
	public uint mtime;
	public uint limit_id;

	public static uint STATIC_CLASS_ID = 181206590;
	public uint CLASS_ID()
	{
		return 181206590;
	}

	public string CLASS_NAME()
	{
		return "DataLimit";
	}

	public void reset()
	{
		id = 0;
		arg = 0;
		value = 0;
		mtime = 0;
		limit_id = 0;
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
		if ((__err = writer.WriteU32 (id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (arg)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (value)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (mtime)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (limit_id)) != MetaIoError.SUCCESS)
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
		if ((__err = reader.ReadU32 (ref id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataLimit.id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref arg)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataLimit.arg', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref value)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataLimit.value', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref mtime)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataLimit.mtime', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref limit_id)) != MetaIoError.SUCCESS)
		{
			// Only DATA_MISSING on this last field is forgiven; the same code on any earlier field
			// still fails. Because reset ran first, a record missing limit_id reads back with
			// limit_id 0.
			if (__err == MetaIoError.DATA_MISSING)
			{
				MetaHelper.LogWarn("Missing optional field'DataLimit.limit_id'");
				return MetaIoError.SUCCESS;
			}
			MetaHelper.LogError("Failed read 'DataLimit.limit_id', " + __err);
			return __err;
		}
		return __err;
	}

	public int getFieldsCount()
	{
		// write still declares 5 values even though readFields can accept a record without
		// limit_id, so written data always includes limit_id.
		return 5;
	}

	public void copyFrom(DataLimit other)
	{
			reset();
			this.id = other.id;
			this.arg = other.arg;
			this.value = other.value;
			this.mtime = other.mtime;
			this.limit_id = other.limit_id;
	}

	public uint getPrimaryId()
	{
		// Keys on id; limit_id is a separate value and is not used here.
		return id;
	}
}
}
