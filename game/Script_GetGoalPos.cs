/*
 * Carries one ConfVarName alongside the ScriptBase fields and serializes it as a nested structure,
 * using the ConfVarName's own write and read after the base fields. write and read add array
 * markers around writeFields and readFields and return the first failing result.
 */
using System;
using ptg_msg;
using msgpack;

namespace game
{
public class Script_GetGoalPos : ScriptBase, IMetaStruct
{
	/// <summary>
	/// Created at construction; reset builds a new one only when this field has been set to null,
	/// and otherwise resets the same instance in place.
	/// </summary>
	public ConfVarName var = new ConfVarName();
	public Script_GetGoalPos()
	{
	}
	
	public static UInt32 STATIC_CLASS_ID = 45434180; 
	public UInt32 CLASS_ID() { return 45434180; }
	public string CLASS_NAME() { return "Script_GetGoalPos"; }
	public void reset()
	{
		base.reset();
		// This guard lets reset recover a nulled field before var.reset dereferences it.
		if (var == null)
			var = new ConfVarName();
		var.reset();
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
		if ((error = var.write(writer)) != MetaIoError.SUCCESS)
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
		// var reads itself after reset has cleared it; on failure the error is logged with the
		// field name and returned.
		if ((error = var.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_GetGoalPos.var', " + error);
			return error;
		}
		return error;
	}
	
	public int getFieldsCount()
	{
		// One counts only var; the base fields are not included.
		return 1;
	}
	
	public void copyFrom(Script_GetGoalPos other)
	{
		reset();
		base.copyFrom(other);
		// Copies into this object's own var instance, so the two objects do not share it
		// afterwards.
		var.copyFrom(other.var);
	}
};		

} // namespace game
