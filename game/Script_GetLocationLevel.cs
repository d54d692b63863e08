/*
 * Serializes a script step whose only own field is the variable name var, stored after the
 * ScriptBase fields. write and read both frame the data as a single array. readFields resets
 * before reading so stale values are cleared, and copyFrom copies the base state first and then
 * var.
 */
using System;

namespace game {
public class Script_GetLocationLevel : ScriptBase, IMetaStruct
{
	public ConfVarName var = new ConfVarName();

	public Script_GetLocationLevel() {
	}

	public static UInt32 STATIC_CLASS_ID = 226703286u;
	public UInt32 CLASS_ID() { return 226703286u; }
	public String CLASS_NAME() { return "Script_GetLocationLevel"; }

	public void reset()
	{
		base.reset();
		// A null var is replaced before its reset, so later reads, writes and copies never
		// dereference null here.
		if (var == null) { var = new ConfVarName(); }
		var.reset();
	}

	public MetaIoError write(IDataWriter writer)
	{
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS) { return error; }
		}

		{
			MetaIoError error = writeFields(writer);
			if (error != MetaIoError.SUCCESS) { return error; }
		}

		{
			MetaIoError error = writer.EndArray();
			if (error != MetaIoError.SUCCESS) { return error; }
		}

		return MetaIoError.SUCCESS;
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError error = MetaIoError.SUCCESS;


		if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS) { return error; }

		// var comes after every base field, and readFields reads it back at the same position.
		if ((error = var.write(writer)) != MetaIoError.SUCCESS) { return error; }

		return error;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;

		{
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
			{
				return error;
			}
			{
				error = readFields(reader);
				if (error != MetaIoError.SUCCESS)
				{
					return error;
				}
			}

			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
			{
				return error;
			}
		}
		return error;
	}

	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;

		reset();

		if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) { return error; }

		// If this read fails, the field name is logged with the error and read returns before
		// reaching EndArray.
		if ((error = var.read(reader)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_GetLocationLevel.var', " + error); return error; }

		return error;
	}

	public int getFieldsCount() { return 1; }

	public void copyFrom(Script_GetLocationLevel other)
	{
		reset();
		base.copyFrom(other);
		var.copyFrom(other.var);
	}
}
}
