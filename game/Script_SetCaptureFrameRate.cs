/*
 * Script step carrying one signed 32-bit value after the ScriptBase fields. writeFields emits the
 * base fields and then val, and readFields reads the same pair back after a reset. write and read
 * frame these fields as an array, stopping at the first MetaIoError other than SUCCESS.
 */
namespace game
{
public class Script_SetCaptureFrameRate : ScriptBase, IMetaStruct
{
	/// <summary>
	/// Starts at 0 and reset sets it back to 0, so a read that fails before val leaves it at 0.
	/// </summary>
	public int val;

	public Script_SetCaptureFrameRate() {}

	public static uint STATIC_CLASS_ID = 174474188;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "Script_SetCaptureFrameRate";
	}

	public void reset()
	{
		base.reset();
		val = 0;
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
		// Written as a signed 32-bit integer; readFields uses the matching ReadI32, and both must
		// change together.
		if ((error = writer.WriteI32(val)) != MetaIoError.SUCCESS) return error;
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
		// Reached only when the base fields read successfully.
		temp = reader.ReadI32(ref val);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_SetCaptureFrameRate.val', " + error);
			return error;
		}
		return error;
	}

	public int getFieldsCount()
	{
		return 1;
	}

	/// <summary>
	/// After reset and the base copy, the plain int is assigned directly.
	/// </summary>
	public void copyFrom(Script_SetCaptureFrameRate other)
	{
		reset();
		base.copyFrom(other);
		val = other.val;
	}
}

}
