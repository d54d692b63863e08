/*
 * Holds a ConfTarget, an EnumAbility and a byte named hold alongside the ScriptBase fields.
 * Serialization writes the base fields, then target as a nested structure, then ability as a
 * 32-bit integer, then hold as an unsigned byte, and readFields reads them back in exactly that
 * order. reset, readFields and copyFrom each begin by clearing to a fresh ConfTarget, ability NONE
 * and hold 0.
 */
using System;
using ptg_msg;
using msgpack;

namespace game
{
public class Script_HoldAbility : ScriptBase, IMetaStruct
{
	public EnumAbility ability;
	public byte hold;
	/// <summary>
	/// The wire order is target, ability, hold, which differs from the order the fields are
	/// declared in; follow writeFields, not this listing, when changing the format.
	/// </summary>
	public ConfTarget target = new ConfTarget();
	public Script_HoldAbility()
	{
	}
	
	public static UInt32 STATIC_CLASS_ID = 235201913; 
	public UInt32 CLASS_ID() { return 235201913; }
	public string CLASS_NAME() { return "Script_HoldAbility"; }
	public void reset()
	{
		base.reset();
		// Every reset replaces target with a new ConfTarget, so a reference held elsewhere to the
		// previous target no longer tracks this object.
		target = new ConfTarget();
		target.reset();
		ability = EnumAbility.NONE;
		hold = 0;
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
		// target goes first after the base fields, and readFields must read it first as well.
		if ((error = target.write(writer)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		if ((error = writer.WriteI32((int)ability)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		if ((error = writer.WriteU8(hold)) != MetaIoError.SUCCESS)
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
		if ((error = target.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_HoldAbility.target', " + error);
			return error;
		}
		int tmp_ability = 0;
		if ((error = reader.ReadI32(ref tmp_ability)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_HoldAbility.ability', " + error);
			return error;
		}
		ability = (EnumAbility)tmp_ability;
		// The byte is read straight into the field; on failure the error is logged and returned.
		if ((error = reader.ReadU8(ref hold)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_HoldAbility.hold', " + error);
			return error;
		}
		return error;
	}
	
	public int getFieldsCount()
	{
		// Three counts target, ability and hold, not the base fields.
		return 3;
	}
	
	public void copyFrom(Script_HoldAbility other)
	{
		reset();
		base.copyFrom(other);
		// Fills the fresh target that reset created from the other object's target, rather than
		// sharing that instance.
		target.copyFrom(other.target);
		ability = other.ability;
		hold = other.hold;
	}
};		

} // namespace game
