/*
 * Script_MarkNonTargetTemp adds no fields to ScriptBase, so every method forwards to the base
 * class. write and read still wrap the base fields in their own array, with a header count of zero
 * from getFieldsCount. readFields resets before the base read so no stale state is kept.
 */
using MsgPack;
namespace game{
public class Script_MarkNonTargetTemp : ScriptBase,IMetaStruct
{
	public Script_MarkNonTargetTemp(){
	}

	public static uint STATIC_CLASS_ID = 214747621;
	public uint CLASS_ID()
	{
		return 214747621;
	}

	public string CLASS_NAME()
	{
		return  "Script_MarkNonTargetTemp";
	}

	public void reset()
	{
		base.reset();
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
		return ret;
	}
	public int getFieldsCount()
	{
		return 0;
	}

	public void copyFrom(Script_MarkNonTargetTemp other)
	{
		// Resets first, then lets ScriptBase copy everything, since this class has nothing of its
		// own to copy.
		reset();
		base.copyFrom(other);
	}

}

}
