/*
 * Holds a string key paired with a 32-bit integer and moves it through IDataWriter and IDataReader
 * as an array. write and read add the array framing, while writeFields and readFields handle id
 * and then val in that fixed order, so both sides must change together. Every step returns the
 * first MetaIoError other than SUCCESS and skips the steps after it.
 */
namespace game
{
public struct DataIntParam : IMetaStruct
{
	public string id;
	public int val;

	public static uint STATIC_CLASS_ID = 60929572;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "DataIntParam";
	}

	public void reset()
	{
		id = string.Empty;
		val = 0;
	}

	/// <summary>
	/// The array header takes its length from getFieldsCount, so a new field means changing
	/// writeFields, readFields and that count together.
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
		// Clearing first means that if the read fails partway, id is empty and val is 0, not left
		// over from before.
		reset();
		if ((error = reader.ReadString(ref id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataIntParam.id', " + error);
			return error;
		}
		if ((error = reader.ReadI32(ref val)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataIntParam.val', " + error);
			return error;
		}
		return error;
	}

	public int getFieldsCount()
	{
		return 2;
	}

	/// <summary>
	/// reset runs first, then both fields are assigned; the string is shared by reference, which is
	/// harmless because strings are immutable.
	/// </summary>
	public void copyFrom(DataIntParam other)
	{
		reset();
		id = other.id;
		val = other.val;
	}
}

}
