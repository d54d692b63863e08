/*
 * Holds a pair of strings, a key and a value, and serializes it as an array through IDataWriter
 * and IDataReader. write and read frame the array around writeFields and readFields, which handle
 * id then val in the same order. Each call stops at the first MetaIoError other than SUCCESS, and
 * readFields logs which field failed.
 */
namespace game
{
public struct DataStrParam : IMetaStruct
{
	public string id;
	public string val;

	public static uint STATIC_CLASS_ID = 187546458;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "DataStrParam";
	}

	public void reset()
	{
		id = string.Empty;
		val = string.Empty;
	}

	/// <summary>
	/// Element count comes from getFieldsCount, which must match the two strings writeFields emits.
	/// </summary>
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
		if ((error = writer.WriteString(id)) != MetaIoError.SUCCESS) return error;
		if ((error = writer.WriteString(val)) != MetaIoError.SUCCESS) return error;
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
		// Reset first so that a failure on val leaves it empty rather than holding a previous
		// value; a failure on id leaves both empty.
		reset();
		if ((error = reader.ReadString(ref id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataStrParam.id', " + error);
			return error;
		}
		if ((error = reader.ReadString(ref val)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataStrParam.val', " + error);
			return error;
		}
		return error;
	}

	public int getFieldsCount()
	{
		return 2;
	}

	/// <summary>
	/// Both strings are assigned by reference after reset; since strings are immutable, the two
	/// instances do not affect each other.
	/// </summary>
	public void copyFrom(DataStrParam other)
	{
		reset();
		id = other.id;
		val = other.val;
	}
}

}
