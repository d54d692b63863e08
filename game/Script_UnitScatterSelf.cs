/*
 * Script_UnitScatterSelf has no fields beyond ScriptBase, so reset, writeFields, readFields and
 * copyFrom delegate wholly to the base. write and read still frame the base fields as their own
 * array, with a header count of zero from getFieldsCount. Each step returns the first non-SUCCESS
 * code.
 */
using MsgPack;
namespace game{
public class Script_UnitScatterSelf : ScriptBase,IMetaStruct
{
	public Script_UnitScatterSelf(){
	}

	public static uint STATIC_CLASS_ID = 129373146;
	public uint CLASS_ID()
	{
		return 129373146;
	}

	public string CLASS_NAME()
	{
		return  "Script_UnitScatterSelf";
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
		// Closes the array opened above; reached only if the base fields read without error.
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

	public void copyFrom(Script_UnitScatterSelf other)
	{
		reset();
		base.copyFrom(other);
	}

}

}
