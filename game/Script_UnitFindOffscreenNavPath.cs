/*
 * Adds one float, screen_offset, to ScriptBase and serializes it after the base fields in one
 * array. Unlike Script_UnitFindAvoidPointNavPath, it carries no position, only the offset.
 * readFields resets before reading and stops at the first non-SUCCESS code, logging the field name
 * if the offset fails to read.
 */
using MsgPack;
namespace game{
public class Script_UnitFindOffscreenNavPath : ScriptBase,IMetaStruct
{
	public float screen_offset;

	public Script_UnitFindOffscreenNavPath(){
	}

	public static uint STATIC_CLASS_ID = 167295827;
	public uint CLASS_ID()
	{
		return 167295827;
	}

	public string CLASS_NAME()
	{
		return  "Script_UnitFindOffscreenNavPath";
	}

	public void reset()
	{
		base.reset();
		// 0 is the value a new or reset object holds until read or copyFrom sets it.
		screen_offset = 0f;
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
		if ((ret = writer.WriteFloat(screen_offset)) != MetaIoError.SUCCESS)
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
		// The base fields must already be consumed, since write placed screen_offset after them.
		if((ret = reader.ReadFloat(ref this.screen_offset)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_UnitFindOffscreenNavPath.screen_offset', " + ret);
			return ret;
		}
		return ret;
	}
	public int getFieldsCount()
	{
		// One: counts only screen_offset.
		return 1;
	}

	public void copyFrom(Script_UnitFindOffscreenNavPath other)
	{
		reset();
		base.copyFrom(other);
		this.screen_offset = other.screen_offset;
	}

}

}
