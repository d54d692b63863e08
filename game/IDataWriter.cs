namespace game
{
	/// <summary>
	/// Writes the values of records: each record is one array of getFieldsCount() values.
	/// </summary>
	public interface IDataWriter
	{
		MetaIoError BeginArray(int size);
		MetaIoError EndArray();
		MetaIoError WriteU8(byte value);
		MetaIoError WriteI32(int value);
		MetaIoError WriteU32(uint value);
		MetaIoError WriteFloat(float value);
		MetaIoError WriteDouble(double value);
		MetaIoError WriteString(string value);
	}
}
