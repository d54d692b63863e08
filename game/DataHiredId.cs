/*
 * Holds player_id and hired_id and serializes them as a two-element array, using the same
 * BeginArray, fields, EndArray framing for both write and read. An error from any reader or writer
 * call stops the method and is returned. readFields also logs which field failed before it
 * returns.
 */
namespace game
{
public struct DataHiredId:IMetaStruct
{
	public uint player_id;
	public uint hired_id;

	public static uint STATIC_CLASS_ID = 24274384;
	public uint CLASS_ID()
	{
		return 24274384;
	}

	public string CLASS_NAME()
	{
		return "DataHiredId";
	}

	public void reset()
	{
		player_id = 0;
		hired_id = 0;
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
		if ((__err = writer.WriteU32 (hired_id)) != MetaIoError.SUCCESS)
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
		// Fields are cleared first, so a failed ReadU32 on hired_id leaves hired_id at 0 while
		// player_id keeps the value just read.
		reset();
		if ((__err = reader.ReadU32 (ref player_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataHiredId.player_id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref hired_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataHiredId.hired_id', " + __err);
			return __err;
		}
		return __err;
	}

	public int getFieldsCount()
	{
		// Matches the two WriteU32 calls in writeFields.
		return 2;
	}

	public void copyFrom(DataHiredId other)
	{
			reset();
			this.player_id = other.player_id;
			this.hired_id = other.hired_id;
	}

	public uint getPrimaryId()
	{
		// The key is hired_id alone, so entries for different players with the same hired_id share
		// a primary id.
		return hired_id;
	}
}
}
