/*
 * Holds an EnumAbility and two floats, value and multiply, alongside the ScriptBase fields, and
 * serializes them after the base fields in that order: the ability as a 32-bit integer and each
 * float through WriteFloat. Both floats start at -1, set by the field initializers and again by
 * reset, which readFields and copyFrom call first.
 */
using System;
using ptg_msg;
using msgpack;

namespace game
{
public class Script_SetAbilityCooldown : ScriptBase, IMetaStruct
{
	public EnumAbility ability;
	/// <summary>
	/// The -1 here and the -1 in reset should stay the same, so a new object and a reset object
	/// match.
	/// </summary>
	public float value = -1;
	public float multiply = -1;
	public Script_SetAbilityCooldown()
	{
	}
	
	public static UInt32 STATIC_CLASS_ID = 243226418; 
	public UInt32 CLASS_ID() { return 243226418; }
	public string CLASS_NAME() { return "Script_SetAbilityCooldown"; }
	public void reset()
	{
		base.reset();
		ability = EnumAbility.NONE;
		value = -1;
		multiply = -1;
	}
	
	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		if ((error = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS)
		{
			return error;
		}
		if ((error = writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		return writer.EndArray();
	}
	
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		if ((error = writer.WriteI32((int)ability)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		// value must come before multiply, because readFields reads the two floats in this order.
		if ((error = writer.WriteFloat(value)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		if ((error = writer.WriteFloat(multiply)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		return error;
	}
	
	public MetaIoError read(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		if ((error = reader.BeginArray()) != MetaIoError.SUCCESS)
		{
			return error;
		}
		if ((error = readFields(reader)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		if ((error = reader.EndArray()) != MetaIoError.SUCCESS)
		{
			return error;
		}
		return error;
	}
	
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		reset();
		if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		int tmp_ability = 0;
		// The enum travels as a plain int and is cast afterward, so any 32-bit value is accepted.
		if ((error = reader.ReadI32(ref tmp_ability)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_SetAbilityCooldown.ability', " + error);
			return error;
		}
		ability = (EnumAbility)tmp_ability;
		// ReadFloat writes straight into the field; a failure is logged with the field name and
		// returned, leaving multiply at the -1 that reset set.
		if ((error = reader.ReadFloat(ref value)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_SetAbilityCooldown.value', " + error);
			return error;
		}
		if ((error = reader.ReadFloat(ref multiply)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_SetAbilityCooldown.multiply', " + error);
			return error;
		}
		return error;
	}
	
	public int getFieldsCount()
	{
		// Three counts ability, value and multiply, not the base fields.
		return 3;
	}
	
	public void copyFrom(Script_SetAbilityCooldown other)
	{
		reset();
		base.copyFrom(other);
		ability = other.ability;
		value = other.value;
		multiply = other.multiply;
	}
};		

} // namespace game
