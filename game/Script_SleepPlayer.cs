/*
 * Script step with no fields of its own, so it serializes only the ScriptBase part. write and read
 * frame the base fields as an array, and readFields resets before the base reads. Any MetaIoError
 * other than SUCCESS is returned unchanged.
 */
namespace game
{
public class Script_SleepPlayer : ScriptBase, IMetaStruct
{
	public Script_SleepPlayer() {}

	public static uint STATIC_CLASS_ID = 233614645;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "Script_SleepPlayer";
	}

	public void reset()
	{
		base.reset();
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

	/// <summary>
	/// Resetting before the base read means a failed read leaves defaults rather than earlier data.
	/// </summary>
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
		return error;
	}

	/// <summary>
	/// Counts only fields declared here, which are none; the base's fields are not counted.
	/// </summary>
	public int getFieldsCount()
	{
		return 0;
	}

	/// <summary>
	/// reset runs before the base copy, so nothing from this object's earlier state is kept.
	/// </summary>
	public void copyFrom(Script_SleepPlayer other)
	{
		reset();
		base.copyFrom(other);
	}
}

}
