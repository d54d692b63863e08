/*
 * Adds a single uint ability to ScriptBase and serializes it after the base fields inside one
 * array. readFields resets the object first, so a read that fails partway leaves ability at 0
 * rather than a value from an earlier read. copyFrom follows the same order: reset, then base,
 * then the field.
 */
using MsgPack;
namespace game{
public class Script_IsAbilityReady : ScriptBase,IMetaStruct
{
	/// <summary>
	/// Stored as a raw uint here, unlike the EnumAbility-typed fields of Script_IsAbilityRunning
	/// and Script_WaitAbilityUsed.
	/// </summary>
	public uint ability;

	public Script_IsAbilityReady(){
	}

	public static uint STATIC_CLASS_ID = 186653466;
	public uint CLASS_ID()
	{
		return 186653466;
	}

	public string CLASS_NAME()
	{
		return  "Script_IsAbilityReady";
	}

	public void reset()
	{
		base.reset();
		ability = 0;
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
		if ((ret = writer.WriteU32(ability)) != MetaIoError.SUCCESS)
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
		// Must follow base.readFields because write emitted the base fields first; reading out of
		// order would misalign every later value.
		if((ret = reader.ReadU32(ref this.ability)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_IsAbilityReady.ability', " + ret);
			return ret;
		}
		return ret;
	}
	public int getFieldsCount()
	{
		return 1;
	}

	public void copyFrom(Script_IsAbilityReady other)
	{
		reset();
		base.copyFrom(other);
		this.ability = other.ability;
	}

}

}
