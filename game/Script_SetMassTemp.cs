/*
 * Adds one float, mass, to ScriptBase and serializes it after the base fields inside a single
 * array. readFields resets mass to 0 before reading, so a failed read leaves 0 rather than an
 * earlier value. copyFrom resets, copies the base, then copies mass.
 */
using MsgPack;
namespace game{
public class Script_SetMassTemp : ScriptBase,IMetaStruct
{
	public float mass;

	public Script_SetMassTemp(){
	}

	public static uint STATIC_CLASS_ID = 116322364;
	public uint CLASS_ID()
	{
		return 116322364;
	}

	public string CLASS_NAME()
	{
		return  "Script_SetMassTemp";
	}

	public void reset()
	{
		base.reset();
		mass = 0f;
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
		// Written last, after every base field; readFields must read it in the same position.
		if ((ret = writer.WriteFloat(mass)) != MetaIoError.SUCCESS)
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
		// A failure here is logged with the qualified field name, and the error code is returned
		// to read, which then returns before EndArray.
		if((ret = reader.ReadFloat(ref this.mass)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_SetMassTemp.mass', " + ret);
			return ret;
		}
		return ret;
	}
	public int getFieldsCount()
	{
		return 1;
	}

	public void copyFrom(Script_SetMassTemp other)
	{
		reset();
		base.copyFrom(other);
		this.mass = other.mass;
	}

}

}
