/*
 * Serializes a script step with one unsigned 32-bit slots value placed after the ScriptBase
 * fields. write frames base and slots as one array, and read consumes that frame through
 * readFields, which resets before reading. copyFrom resets, then copies the base state and slots.
 */
using System;

namespace game {
public class Script_UpgradeInventory : ScriptBase, IMetaStruct
{
	public UInt32 slots;

	public Script_UpgradeInventory() {
	}

	public static UInt32 STATIC_CLASS_ID = 8069150u;
	public UInt32 CLASS_ID() { return 8069150u; }
	public String CLASS_NAME() { return "Script_UpgradeInventory"; }

	public void reset()
	{
		base.reset();
		// slots starts at 0 on reset, which is also what remains if reading it fails.
		slots = 0;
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

		// Unsigned 32 bits, read back with ReadU32 at the same position in readFields.
		if ((error = writer.WriteU32(slots)) != MetaIoError.SUCCESS) { return error; }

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

		// A failure logs the field name with the error and is returned up through read.
		if ((error = reader.ReadU32(ref slots)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_UpgradeInventory.slots', " + error); return error; }

		return error;
	}

	/// <summary>
	/// One own field, slots. The base fields written in the same array are not counted.
	/// </summary>
	public int getFieldsCount() { return 1; }

	public void copyFrom(Script_UpgradeInventory other)
	{
		reset();
		base.copyFrom(other);
		slots = other.slots;
	}
}
}
