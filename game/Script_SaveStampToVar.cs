/*
 * Serializes a script step with an output variable name, out_var, and a signed 32-bit offset, both
 * placed after the ScriptBase fields. write frames them as one array and read expects that same
 * frame. readFields resets first, then reads base, out_var and offset in the same order
 * writeFields writes them. copyFrom resets and copies base, out_var and offset.
 */
using System;

namespace game {
public class Script_SaveStampToVar : ScriptBase, IMetaStruct
{
	public ConfVarName out_var = new ConfVarName();
	public int offset;

	public Script_SaveStampToVar() {
	}

	public static UInt32 STATIC_CLASS_ID = 124620432u;
	public UInt32 CLASS_ID() { return 124620432u; }
	public String CLASS_NAME() { return "Script_SaveStampToVar"; }

	public void reset()
	{
		base.reset();
		// out_var is rebuilt if null, so the write, read and copyFrom calls on it cannot hit a
		// null reference.
		if (out_var == null) { out_var = new ConfVarName(); }
		out_var.reset();
		// offset defaults to zero after a reset or before a read fills it.
		offset = 0;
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

		// out_var precedes offset. Swapping these two writes without changing readFields would
		// misread the stream.
		if ((error = out_var.write(writer)) != MetaIoError.SUCCESS) { return error; }
		if ((error = writer.WriteI32(offset)) != MetaIoError.SUCCESS) { return error; }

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

		// A failed read logs the field name and stops, so offset keeps its reset value of zero.
		if ((error = out_var.read(reader)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_SaveStampToVar.out_var', " + error); return error; }
		if ((error = reader.ReadI32(ref offset)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_SaveStampToVar.offset', " + error); return error; }

		return error;
	}

	public int getFieldsCount() { return 2; }

	public void copyFrom(Script_SaveStampToVar other)
	{
		reset();
		base.copyFrom(other);
		// out_var is copied into this object's own instance, so other's ConfVarName is never
		// shared.
		out_var.copyFrom(other.out_var);
		offset = other.offset;
	}
}
}
