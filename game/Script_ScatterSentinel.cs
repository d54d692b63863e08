/*
 * Script_ScatterSentinel is a ScriptBase subclass with no fields of its own, so reset, the field
 * read and write, and copyFrom just call into the base. write and read still frame the base fields
 * as one array, sizing the header with getFieldsCount, which is zero here.
 */
using MsgPack;
namespace game{
public class Script_ScatterSentinel : ScriptBase,IMetaStruct
{
	public Script_ScatterSentinel(){
	}

	public static uint STATIC_CLASS_ID = 168340636;
	public uint CLASS_ID()
	{
		return 168340636;
	}

	public string CLASS_NAME()
	{
		return  "Script_ScatterSentinel";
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
		// Reset comes before the base read so the object starts clean, even though only base
		// fields follow.
		reset();
		if((ret = base.readFields(reader)) != MetaIoError.SUCCESS)
			return ret;
		return ret;
	}
	public int getFieldsCount()
	{
		return 0;
	}

	public void copyFrom(Script_ScatterSentinel other)
	{
		reset();
		base.copyFrom(other);
	}

}

}
