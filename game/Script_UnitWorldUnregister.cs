/*
 * Script_UnitWorldUnregister carries no data of its own; all of its state is in ScriptBase, which
 * reset, the field reads and writes, and copyFrom call directly. write and read wrap the base
 * fields in one array whose header count is zero from getFieldsCount. readFields resets before the
 * base read.
 */
using MsgPack;
namespace game{
public class Script_UnitWorldUnregister : ScriptBase,IMetaStruct
{
	public Script_UnitWorldUnregister(){
	}

	public static uint STATIC_CLASS_ID = 160956457;
	public uint CLASS_ID()
	{
		return 160956457;
	}

	public string CLASS_NAME()
	{
		return  "Script_UnitWorldUnregister";
	}

	public void reset()
	{
		base.reset();
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError ret;
		// The header is sized by getFieldsCount, zero here, and must be balanced by the EndArray
		// below.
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

	public void copyFrom(Script_UnitWorldUnregister other)
	{
		reset();
		base.copyFrom(other);
	}

}

}
