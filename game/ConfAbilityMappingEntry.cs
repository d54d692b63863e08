/*
 * Holds two unsigned 32-bit values, player_level_max and new_gem, and moves them to and from an
 * IDataWriter or IDataReader as a two-entry array. write opens an array sized by getFieldsCount,
 * emits the values through writeFields and closes it, while read mirrors that with BeginArray,
 * readFields and EndArray. Every step returns the first non-SUCCESS MetaIoError it meets and skips
 * the rest.
 */
#pragma warning disable 1591
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

namespace game
{
public class ConfAbilityMappingEntry : IMetaStruct
{
	public uint player_level_max;
	public uint new_gem;
	public ConfAbilityMappingEntry()
	{
	}
	/// <summary>
	/// Both the static field and CLASS_ID hold the same number, but CLASS_ID returns its own
	/// literal, so assigning STATIC_CLASS_ID does not change what CLASS_ID reports.
	/// </summary>
	public static uint STATIC_CLASS_ID = 239907285;
	public uint CLASS_ID() { return 239907285; }
	public string CLASS_NAME() { return "ConfAbilityMappingEntry"; }
	public void reset()
	{
		player_level_max = 0;
		new_gem = 0;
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

		// Only values are written, no names, so this order must match readFields exactly or values
		// would land in the wrong fields.
		if ((ret = writer.WriteU32(player_level_max)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

		if ((ret = writer.WriteU32(new_gem)) != MetaIoError.SUCCESS)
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
		// Zeroing first means that after a failed read, any field not yet reached is 0 rather than
		// left over from earlier contents.
		reset(); // for safe

		{
			MetaIoError err = reader.ReadU32(ref player_level_max);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAbilityMappingEntry.player_level_max', " + ret);
				return ret;
			}
		}
		{
			MetaIoError err = reader.ReadU32(ref new_gem);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAbilityMappingEntry.new_gem', " + ret);
				return ret;
			}
		}


		return ret;
	}
	public int getFieldsCount()
	{
   		// Must equal the number of values writeFields emits, here two, because write sends it as
   		// the array header count.
   		return 2;
	}
	public void copyFrom(ConfAbilityMappingEntry other)
	{
		reset(); // for safe
		
		player_level_max = other.player_level_max;
		new_gem = other.new_gem;
	}
};
} // end of namespace game
