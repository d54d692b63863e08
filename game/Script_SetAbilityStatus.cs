using System;
using ptg_msg;
using msgpack;

namespace game
{
/// <summary>
/// Holds an EnumAbility and an EnumAbilityStatus alongside the ScriptBase fields and writes them
/// after the base fields, ability first and then status, each as a 32-bit integer. read and write
/// frame this with array markers and return at the first error. reset, which readFields and
/// copyFrom call first, sets ability NONE and status PREPARE.
/// </summary>
public class Script_SetAbilityStatus : ScriptBase, IMetaStruct
{
	public EnumAbility ability;
	public EnumAbilityStatus status;
	public Script_SetAbilityStatus()
	{
	}
	
	/// <summary>
	/// Must equal the number CLASS_ID returns.
	/// </summary>
	public static UInt32 STATIC_CLASS_ID = 232875146; 
	public UInt32 CLASS_ID() { return 232875146; }
	public string CLASS_NAME() { return "Script_SetAbilityStatus"; }
	public void reset()
	{
		base.reset();
		ability = EnumAbility.NONE;
		status = EnumAbilityStatus.PREPARE;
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
		// readFields expects status directly after ability, so keep both methods in the same
		// order.
		if ((error = writer.WriteI32((int)status)) != MetaIoError.SUCCESS)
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
		// Clearing first makes a partial read leave the unread fields at their defaults.
		reset();
		if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		int tmp_ability = 0;
		if ((error = reader.ReadI32(ref tmp_ability)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_SetAbilityStatus.ability', " + error);
			return error;
		}
		ability = (EnumAbility)tmp_ability;
		int tmp_status = 0;
		if ((error = reader.ReadI32(ref tmp_status)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_SetAbilityStatus.status', " + error);
			// On failure the field name is logged and the error returned; status remains PREPARE
			// from reset.
			return error;
		}
		// The cast does not check the value against the defined EnumAbilityStatus members.
		status = (EnumAbilityStatus)tmp_status;
		return error;
	}
	
	public int getFieldsCount()
	{
		// Two counts ability and status only.
		return 2;
	}
	
	public void copyFrom(Script_SetAbilityStatus other)
	{
		reset();
		base.copyFrom(other);
		ability = other.ability;
		status = other.status;
	}
};		

} // namespace game
