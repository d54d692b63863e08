/*
 * Holds an EnumAbility and two unsigned 32-bit values, force_reset_cooldown and force_reset_mods,
 * alongside the ScriptBase fields. They are serialized after the base fields in the order ability,
 * force_reset_cooldown, force_reset_mods: the ability as a signed 32-bit integer and the other two
 * through WriteU32 and ReadU32. reset, which readFields and copyFrom call first, sets ability to
 * NONE and both numbers to 0.
 */
using System;
using ptg_msg;
using msgpack;

namespace game
{
public class Script_StopAbility : ScriptBase, IMetaStruct
{
	public EnumAbility ability;
	/// <summary>
	/// Written and read as U32, so the full unsigned range survives a round trip.
	/// </summary>
	public UInt32 force_reset_cooldown;
	public UInt32 force_reset_mods;
	public Script_StopAbility()
	{
	}
	
	/// <summary>
	/// Keep equal to the value CLASS_ID returns.
	/// </summary>
	public static UInt32 STATIC_CLASS_ID = 232906749; 
	public UInt32 CLASS_ID() { return 232906749; }
	public string CLASS_NAME() { return "Script_StopAbility"; }
	public void reset()
	{
		base.reset();
		ability = EnumAbility.NONE;
		force_reset_cooldown = 0;
		force_reset_mods = 0;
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
		// readFields reads these two in the same order, so swapping them here alone would exchange
		// their values on reading.
		if ((error = writer.WriteU32(force_reset_cooldown)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		if ((error = writer.WriteU32(force_reset_mods)) != MetaIoError.SUCCESS)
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
		// The enum is read into a temporary int and cast without a range check.
		int tmp_ability = 0;
		if ((error = reader.ReadI32(ref tmp_ability)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_StopAbility.ability', " + error);
			return error;
		}
		ability = (EnumAbility)tmp_ability;
		// Read straight into the field; on failure the error is logged with the field name, and
		// force_reset_mods keeps the 0 set by reset.
		if ((error = reader.ReadU32(ref force_reset_cooldown)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_StopAbility.force_reset_cooldown', " + error);
			return error;
		}
		if ((error = reader.ReadU32(ref force_reset_mods)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_StopAbility.force_reset_mods', " + error);
			return error;
		}
		return error;
	}
	
	public int getFieldsCount()
	{
		// Three counts ability and the two flags, not the base fields.
		return 3;
	}
	
	public void copyFrom(Script_StopAbility other)
	{
		reset();
		base.copyFrom(other);
		ability = other.ability;
		force_reset_cooldown = other.force_reset_cooldown;
		force_reset_mods = other.force_reset_mods;
	}
};		

} // namespace game
