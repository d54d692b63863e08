/*
 * Script step with one unsigned 32-bit value after the ScriptBase fields, defaulting to 1.
 * writeFields emits base fields then val, and readFields consumes them in that order after reset.
 * write and read add the array framing, returning the first MetaIoError other than SUCCESS.
 */
namespace game
{
public class Script_SetIsBot : ScriptBase, IMetaStruct
{
	/// <summary>
	/// Defaults to 1 rather than 0, and reset restores 1, so a failed read leaves it at 1.
	/// </summary>
	public uint val = 1;

	public Script_SetIsBot() {}

	public static uint STATIC_CLASS_ID = 56440743;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "Script_SetIsBot";
	}

	public void reset()
	{
		base.reset();
		val = 1;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError error = writer.BeginArray(getFieldsCount());
		if (error != MetaIoError.SUCCESS)
		{
			return error;
		}
		error = writeFields(writer);
		if (error != MetaIoError.SUCCESS)
		{
			return error;
		}
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS) return error;
		// Unsigned 32-bit on the wire, matched by ReadU32 in readFields.
		if ((error = writer.WriteU32(val)) != MetaIoError.SUCCESS) return error;
		return error;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		error = reader.BeginArray();
		if (error != MetaIoError.SUCCESS)
		{
			return error;
		}
		error = readFields(reader);
		if (error != MetaIoError.SUCCESS)
		{
			return error;
		}
		error = reader.EndArray();
		if (error != MetaIoError.SUCCESS)
		{
			return error;
		}
		return error;
	}

	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		reset();
		MetaIoError temp = base.readFields(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			return error;
		}
		// Overwrites the 1 that reset set, only if the base fields were read first.
		temp = reader.ReadU32(ref val);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_SetIsBot.val', " + error);
			return error;
		}
		return error;
	}

	public int getFieldsCount()
	{
		return 1;
	}

	/// <summary>
	/// reset sets val to 1 before the copy, which then replaces it with other.val.
	/// </summary>
	public void copyFrom(Script_SetIsBot other)
	{
		reset();
		base.copyFrom(other);
		val = other.val;
	}
}

}
