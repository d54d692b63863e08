/*
 * Holds two unsigned 32-bit values, player_level_max and mana_limit_level, and moves them to and
 * from an IDataWriter or IDataReader as a two-entry array. write opens an array sized by
 * getFieldsCount, emits the values through writeFields and closes it, while read runs BeginArray,
 * readFields and EndArray in the same order. Each call stops at the first non-SUCCESS MetaIoError
 * and returns it.
 */
#pragma warning disable 1591
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

namespace game
{
public class ConfManaMappingEntry : IMetaStruct
{
	public uint player_level_max;
	public uint mana_limit_level;
	public ConfManaMappingEntry()
	{
	}
	/// <summary>
	/// CLASS_ID returns its own literal rather than this field, so changing STATIC_CLASS_ID at run
	/// time leaves CLASS_ID unchanged.
	/// </summary>
	public static uint STATIC_CLASS_ID = 185662638;
	public uint CLASS_ID() { return 185662638; }
	public string CLASS_NAME() { return "ConfManaMappingEntry"; }
	public void reset()
	{
		player_level_max = 0;
		mana_limit_level = 0;
	}
	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError ret = writer.BeginArray(getFieldsCount());
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}
		ret = writeFields(writer);
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}
		return writer.EndArray();
	}
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError ret = MetaIoError.SUCCESS;

		// The stream carries values by position only, so this write order must stay the same as
		// the read order in readFields.
		if ((ret = writer.WriteU32(player_level_max)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

		if ((ret = writer.WriteU32(mana_limit_level)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

		return ret;
	}
	public MetaIoError read(IDataReader reader)
	{
		MetaIoError ret = MetaIoError.SUCCESS;

		ret = reader.BeginArray();
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}

		ret = readFields(reader);
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}

		ret = reader.EndArray();
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}


		return ret;
	}
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError ret = MetaIoError.SUCCESS;
		// Clearing first means that after a failed read, fields not yet reached hold 0 rather than
		// stale values.
		reset(); // for safe

		{
			MetaIoError err = reader.ReadU32(ref player_level_max);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfManaMappingEntry.player_level_max', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.ReadU32(ref mana_limit_level);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfManaMappingEntry.mana_limit_level', " + ret);
				return ret;
			}
		}


		return ret;
	}
	public int getFieldsCount()
	{
   		// Must match the two values writeFields emits, because write uses it as the array header
   		// count.
   		return 2;
	}
	public void copyFrom(ConfManaMappingEntry other)
	{
		reset(); // for safe
		
		player_level_max = other.player_level_max;
		mana_limit_level = other.mana_limit_level;
	}
};
} // end of namespace game
