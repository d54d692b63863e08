/*
 * Holds a float threshold and a uint is_click on top of ScriptBase and moves them between objects
 * and a writer or reader stream. write opens an array, writes the base fields, then threshold,
 * then is_click, and closes the array. readFields clears stale values with reset, then reads in
 * that same order. Each step stops at the first non-SUCCESS result, so both sides must keep the
 * same order.
 */
using MsgPack;
namespace game{
public class Script_GoldSentinel : ScriptBase,IMetaStruct
{
	public float threshold;
	public uint is_click;

	public Script_GoldSentinel(){
	}

	public static uint STATIC_CLASS_ID = 208604970;
	public uint CLASS_ID()
	{
		return 208604970;
	}

	public string CLASS_NAME()
	{
		return  "Script_GoldSentinel";
	}

	public void reset()
	{
		base.reset();
		threshold = 0f;
		is_click = 0;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError ret;
		ret = writer.BeginArray(getFieldsCount());
		if(ret != MetaIoError.SUCCESS)
			return ret;
		ret = writeFields(writer);
		if(ret != MetaIoError.SUCCESS)
			return ret;
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError ret = MetaIoError.SUCCESS;
		if ((ret = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return ret;
		if ((ret = writer.WriteFloat(threshold)) != MetaIoError.SUCCESS)
			return ret;
		if ((ret = writer.WriteU32(is_click)) != MetaIoError.SUCCESS)
			return ret;

		return ret;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError ret = MetaIoError.SUCCESS;
		ret = reader.BeginArray();
		if(ret != MetaIoError.SUCCESS)
			return ret;
		ret = readFields(reader);
		if(ret != MetaIoError.SUCCESS)
			return ret;
		ret = reader.EndArray();
		if(ret != MetaIoError.SUCCESS)
			return ret;
		return ret;
	}

	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError ret = MetaIoError.SUCCESS;
		reset();
		if((ret = base.readFields(reader)) != MetaIoError.SUCCESS)
			return ret;
		// Reached only after the base fields read cleanly. On failure the error is logged with the
		// field name, and is_click keeps the zero that reset gave it.
		if((ret = reader.ReadFloat(ref this.threshold)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_GoldSentinel.threshold', " + ret);
			return ret;
		}
		if((ret = reader.ReadU32(ref this.is_click)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_GoldSentinel.is_click', " + ret);
			return ret;
		}
		return ret;
	}
	public int getFieldsCount()
	{
		// Counts only threshold and is_click, not the base fields.
		return 2;
	}

	public void copyFrom(Script_GoldSentinel other)
	{
		reset();
		base.copyFrom(other);
		this.threshold = other.threshold;
		this.is_click = other.is_click;
	}

}

}
