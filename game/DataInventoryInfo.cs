/*
 * Records player_id, an id and total_slots as three unsigned values and serializes them as a
 * three-element array. write frames writeFields with BeginArray(getFieldsCount()) and EndArray,
 * and read frames readFields the same way. readFields resets the struct first, so only stream data
 * remains. Errors from the reader or writer end the method at once and are returned unchanged, and
 * readFields logs the field name.
 */
namespace game
{
public struct DataInventoryInfo:IMetaStruct
{
	public uint player_id;
	public uint id;
	public uint total_slots;

	public static uint STATIC_CLASS_ID = 248159104;
	public uint CLASS_ID()
	{
		return 248159104;
	}

	public string CLASS_NAME()
	{
		return "DataInventoryInfo";
	}

	public void reset()
	{
		player_id = 0;
		id = 0;
		total_slots = 0;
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
		if ((__err = writer.WriteU32 (id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		// total_slots is written last, so a reader must consume it third to keep the positions
		// aligned.
		if ((__err = writer.WriteU32 (total_slots)) != MetaIoError.SUCCESS)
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
		if ((__err = reader.ReadU32 (ref player_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataInventoryInfo.player_id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataInventoryInfo.id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref total_slots)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataInventoryInfo.total_slots', " + __err);
			return __err;
		}
		return __err;
	}

	public int getFieldsCount()
	{
		// Counts the three values written by writeFields; BeginArray in write receives this
		// number.
		return 3;
	}

	public void copyFrom(DataInventoryInfo other)
	{
			reset();
			this.player_id = other.player_id;
			this.id = other.id;
			this.total_slots = other.total_slots;
	}

	public uint getPrimaryId()
	{
		// Uses id as the key; player_id plays no part in it.
		return id;
	}
}
}
