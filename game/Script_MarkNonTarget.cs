/*
 * Adds one uint field named set to ScriptBase and serializes it after the base fields inside one
 * array. readFields resets before reading, so no earlier value survives. Each read or write step
 * returns the first non-SUCCESS code it meets.
 */
using MsgPack;
namespace game{
public class Script_MarkNonTarget : ScriptBase,IMetaStruct
{
	public uint set;

	public Script_MarkNonTarget(){
	}

	public static uint STATIC_CLASS_ID = 60984592;
	public uint CLASS_ID()
	{
		return 60984592;
	}

	public string CLASS_NAME()
	{
		return  "Script_MarkNonTarget";
	}

	public void reset()
	{
		base.reset();
		// Zero is the state a new or reset instance carries until read or copyFrom assigns set.
		set = 0;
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
		if ((ret = writer.WriteU32(set)) != MetaIoError.SUCCESS)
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
		// On failure the error is logged with the field name, and set stays 0 from the reset
		// above.
		if((ret = reader.ReadU32(ref this.set)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_MarkNonTarget.set', " + ret);
			return ret;
		}
		return ret;
	}
	public int getFieldsCount()
	{
		// One: only set is counted.
		return 1;
	}

	public void copyFrom(Script_MarkNonTarget other)
	{
		reset();
		base.copyFrom(other);
		this.set = other.set;
	}

}

}
