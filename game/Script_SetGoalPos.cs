/*
 * Carries a ConfPosition alongside the ScriptBase fields and serializes it as a nested structure
 * after the base fields, through pos.write and pos.read. write and read frame this with array
 * markers and return the first result that is not SUCCESS.
 */
using System;
using ptg_msg;
using msgpack;

namespace game
{
public class Script_SetGoalPos : ScriptBase, IMetaStruct
{
	/// <summary>
	/// reset replaces this with a new ConfPosition on every call instead of resetting it in place.
	/// </summary>
	public ConfPosition pos = new ConfPosition();
	public Script_SetGoalPos()
	{
	}
	
	public static UInt32 STATIC_CLASS_ID = 217081046; 
	public UInt32 CLASS_ID() { return 217081046; }
	public string CLASS_NAME() { return "Script_SetGoalPos"; }
	public void reset()
	{
		base.reset();
		// Because a new instance is created here, any reference to the old pos held elsewhere
		// stops tracking this object after reset, readFields or copyFrom.
		pos = new ConfPosition();
		pos.reset();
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
		if ((error = pos.write(writer)) != MetaIoError.SUCCESS)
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
		// pos reads itself into the fresh instance made by reset; on failure the field name is
		// logged and the error returned.
		if ((error = pos.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_SetGoalPos.pos', " + error);
			return error;
		}
		return error;
	}
	
	public int getFieldsCount()
	{
		// One counts pos, not the base fields.
		return 1;
	}
	
	public void copyFrom(Script_SetGoalPos other)
	{
		reset();
		base.copyFrom(other);
		// Copies into this object's own new pos rather than sharing the other object's instance.
		pos.copyFrom(other.pos);
	}
};		

} // namespace game
