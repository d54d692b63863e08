/*
 * Script_CustomAttack is a script node that adds no fields of its own to ScriptBase, so its
 * serialization, reset and copy all delegate to the base class. write wraps the base fields in an
 * array whose header count comes from getFieldsCount, here zero. read unwraps the same layout, and
 * readFields resets the object before it reads.
 */
using MsgPack;
namespace game{
public class Script_CustomAttack : ScriptBase,IMetaStruct
{
	public Script_CustomAttack(){
	}

	public static uint STATIC_CLASS_ID = 255030754;
	public uint CLASS_ID()
	{
		return 255030754;
	}

	public string CLASS_NAME()
	{
		return  "Script_CustomAttack";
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
		// Zero because the class declares no fields; write uses this value to size the array
		// header.
		return 0;
	}

	public void copyFrom(Script_CustomAttack other)
	{
		reset();
		base.copyFrom(other);
	}

}

}
