/*
 * Adds one EnumAbility field to ScriptBase and carries it through the stream as a signed 32-bit
 * integer. write emits the base fields, then the enum's integer value, in one array. readFields
 * resets ability to EnumAbility.NONE, reads the base fields, then reads an int and casts it back.
 */
using MsgPack;
namespace game{
public class Script_IsAbilityRunning : ScriptBase,IMetaStruct
{
	public EnumAbility ability;

	public Script_IsAbilityRunning(){
	}

	public static uint STATIC_CLASS_ID = 19197540;
	public uint CLASS_ID()
	{
		return 19197540;
	}

	public string CLASS_NAME()
	{
		return  "Script_IsAbilityRunning";
	}

	public void reset()
	{
		base.reset();
		ability = EnumAbility.NONE;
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
		// The enum goes on the wire as its underlying integer, so reordering or renumbering
		// EnumAbility members changes what stored data decodes to.
		if ((ret = writer.WriteI32((int)ability)) != MetaIoError.SUCCESS)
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
		int temp_ability = 0;
		if((ret = reader.ReadI32(ref temp_ability)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_IsAbilityRunning.ability', " + ret);
			return ret;
		}
		// The cast accepts any int, so a number with no named EnumAbility member is stored as-is
		// without error.
		this.ability = (EnumAbility)temp_ability;
		return ret;
	}
	public int getFieldsCount()
	{
		return 1;
	}

	public void copyFrom(Script_IsAbilityRunning other)
	{
		reset();
		base.copyFrom(other);
		this.ability = other.ability;
	}

}

}
