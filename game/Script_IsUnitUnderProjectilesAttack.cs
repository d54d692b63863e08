/*
 * Serializes a script node that declares no fields of its own, delegating field I/O to ScriptBase.
 * write wraps the base output in one array, and read unwraps it and calls readFields, which resets
 * before the base reads. copyFrom resets, then copies from the base.
 */
using System;

namespace game {
public class Script_IsUnitUnderProjectilesAttack : ScriptBase, IMetaStruct
{
	public Script_IsUnitUnderProjectilesAttack() {
	}

	/// <summary>
	/// This value is duplicated as a literal in CLASS_ID, so a change must be made in both places.
	/// </summary>
	public static UInt32 STATIC_CLASS_ID = 6788161u;
	public UInt32 CLASS_ID() { return 6788161u; }
	public String CLASS_NAME() { return "Script_IsUnitUnderProjectilesAttack"; }

	public void reset()
	{
		base.reset();
	}

	public MetaIoError write(IDataWriter writer)
	{
		{
			// The count here is zero because only fields declared in this class are counted, even
			// though base fields follow.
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

		// Without this reset, the base state from a previous use could remain if base.readFields
		// stops early.
		reset();

		if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) { return error; }

		return error;
	}

	public int getFieldsCount() { return 0; }

	public void copyFrom(Script_IsUnitUnderProjectilesAttack other)
	{
		reset();
		base.copyFrom(other);
	}
}
}
