/*
 * Declares no fields of its own, so serialization, reset and copying all pass straight through to
 * ScriptBase. write still frames the output as an array whose declared length comes from
 * getFieldsCount, which is zero here.
 */
using System;
using ptg_msg;
using msgpack;

namespace game
{
public class Script_HasGoalPos : ScriptBase, IMetaStruct
{
	public Script_HasGoalPos()
	{
	}
	
	/// <summary>
	/// Keep STATIC_CLASS_ID and the value CLASS_ID returns equal.
	/// </summary>
	public static UInt32 STATIC_CLASS_ID = 77022940; 
	public UInt32 CLASS_ID() { return 77022940; }
	public string CLASS_NAME() { return "Script_HasGoalPos"; }
	public void reset()
	{
		base.reset();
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
		// Only the base fields are written; nothing follows them.
		if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS)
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
		// reset runs before the base read, so a failed read leaves the base defaults.
		reset();
		if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		return error;
	}
	
	public int getFieldsCount()
	{
		// Zero counts only the fields declared in this class.
		return 0;
	}
	
	public void copyFrom(Script_HasGoalPos other)
	{
		reset();
		base.copyFrom(other);
	}
};		

} // namespace game
