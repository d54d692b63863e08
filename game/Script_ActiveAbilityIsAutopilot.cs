/*
 * Holds one EnumAbility alongside the ScriptBase fields and moves it through an IDataWriter or
 * IDataReader. write and read wrap writeFields and readFields in array begin and end markers.
 * Reading, resetting and copying each start from reset, so any field not yet set falls back to
 * ability NONE.
 */
using System;
using ptg_msg;
using msgpack;

namespace game
{
public class Script_ActiveAbilityIsAutopilot : ScriptBase, IMetaStruct
{
	public EnumAbility ability;
	public Script_ActiveAbilityIsAutopilot()
	{
	}
	
	/// <summary>
	/// Kept equal to the number CLASS_ID returns, so change both together.
	/// </summary>
	public static UInt32 STATIC_CLASS_ID = 171889551; 
	public UInt32 CLASS_ID() { return 171889551; }
	public string CLASS_NAME() { return "Script_ActiveAbilityIsAutopilot"; }
	public void reset()
	{
		base.reset();
		ability = EnumAbility.NONE;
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
		// The enum goes out as its 32-bit integer value after the base fields, and readFields must
		// take it back in this same position.
		if ((error = writer.WriteI32((int)ability)) != MetaIoError.SUCCESS)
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
		// Clearing first means a read that fails partway leaves the remaining fields at their
		// defaults rather than at stale values.
		reset();
		if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		int tmp_ability = 0;
		if ((error = reader.ReadI32(ref tmp_ability)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_ActiveAbilityIsAutopilot.ability', " + error);
			return error;
		}
		// The cast accepts any 32-bit value, including one with no matching EnumAbility member.
		ability = (EnumAbility)tmp_ability;
		return error;
	}
	
	public int getFieldsCount()
	{
		// Counts only the field declared here; the base fields written by base.writeFields are not
		// part of this number.
		return 1;
	}
	
	public void copyFrom(Script_ActiveAbilityIsAutopilot other)
	{
		reset();
		base.copyFrom(other);
		ability = other.ability;
	}
};		

} // namespace game
