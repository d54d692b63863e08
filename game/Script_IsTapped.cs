/*
 * Declares no fields of its own, so reset, copyFrom, writeFields and readFields only pass through
 * to ScriptBase. write and read still add array markers, with a declared length of zero taken from
 * getFieldsCount.
 */
using System;
using ptg_msg;
using msgpack;

namespace game
{
public class Script_IsTapped : ScriptBase, IMetaStruct
{
	public Script_IsTapped()
	{
	}
	
	/// <summary>
	/// Must stay equal to the value CLASS_ID returns.
	/// </summary>
	public static UInt32 STATIC_CLASS_ID = 238531773; 
	public UInt32 CLASS_ID() { return 238531773; }
	public string CLASS_NAME() { return "Script_IsTapped"; }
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
		// The base fields are the whole payload here.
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
		// Base defaults are restored before reading, so a failed base read does not leave earlier
		// values behind.
		reset();
		if ((error = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return error;
		}
		return error;
	}
	
	public int getFieldsCount()
	{
		// Zero refers to fields declared in this class; the base fields are still written.
		return 0;
	}
	
	public void copyFrom(Script_IsTapped other)
	{
		reset();
		base.copyFrom(other);
	}
};		

} // namespace game
