/*
 * Script step holding one unsigned 32-bit value, 1 by default, after the ScriptBase fields.
 * writeFields emits base fields then val, readFields reads them in the same order after reset, and
 * write and read add the array framing. Each call stops at the first MetaIoError other than
 * SUCCESS.
 */
namespace game
{
public class Script_StopAIUpdate : ScriptBase, IMetaStruct
{
	/// <summary>
	/// Initial value 1, which reset also restores; a read that fails before val leaves it at 1.
	/// </summary>
	public uint val = 1;

	public Script_StopAIUpdate() {}

	public static uint STATIC_CLASS_ID = 170918428;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "Script_StopAIUpdate";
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
		// Written as unsigned 32-bit; readFields reads it back with ReadU32, so the two must
		// agree.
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
		// A base failure is returned without logging and val keeps the 1 from reset.
		MetaIoError temp = base.readFields(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			return error;
		}
		temp = reader.ReadU32(ref val);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_StopAIUpdate.val', " + error);
			return error;
		}
		return error;
	}

	public int getFieldsCount()
	{
		return 1;
	}

	/// <summary>
	/// val is assigned after reset and the base copy, replacing the default 1.
	/// </summary>
	public void copyFrom(Script_StopAIUpdate other)
	{
		reset();
		base.copyFrom(other);
		val = other.val;
	}
}

}
