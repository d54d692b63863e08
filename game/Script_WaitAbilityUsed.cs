/*
 * Adds a uint ability_id and an EnumAbility ability to ScriptBase and serializes them after the
 * base fields in one array, ability_id first. The enum travels as a signed 32-bit integer and is
 * cast back after reading. readFields first resets the two fields to 0 and EnumAbility.NONE, so a
 * failure before the second field leaves ability at NONE.
 */
using MsgPack;
namespace game{
public class Script_WaitAbilityUsed : ScriptBase,IMetaStruct
{
	public uint ability_id;
	public EnumAbility ability;

	public Script_WaitAbilityUsed(){
	}

	public static uint STATIC_CLASS_ID = 254136149;
	public uint CLASS_ID()
	{
		return 254136149;
	}

	public string CLASS_NAME()
	{
		return  "Script_WaitAbilityUsed";
	}

	public void reset()
	{
		base.reset();
		ability_id = 0;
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
		if ((ret = writer.WriteU32(ability_id)) != MetaIoError.SUCCESS)
			return ret;
		// Written as its integer value, so renumbering EnumAbility members changes what stored
		// data decodes to.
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
		if((ret = reader.ReadU32(ref this.ability_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_WaitAbilityUsed.ability_id', " + ret);
			return ret;
		}
		// Read into an int first because ReadI32 takes an int by reference, not the enum. The cast
		// below accepts any value, whether or not the enum names it.
		int temp_ability = 0;
		if((ret = reader.ReadI32(ref temp_ability)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_WaitAbilityUsed.ability', " + ret);
			return ret;
		}
		this.ability = (EnumAbility)temp_ability;
		return ret;
	}
	public int getFieldsCount()
	{
		return 2;
	}

	public void copyFrom(Script_WaitAbilityUsed other)
	{
		reset();
		base.copyFrom(other);
		this.ability_id = other.ability_id;
		this.ability = other.ability;
	}

}

}
