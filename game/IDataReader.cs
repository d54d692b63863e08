namespace game
{
	/// <summary>
	/// Reads the values of records in the order they were written. The `out` forms are the
	/// extension methods in MetaIoExtensions.
	/// </summary>
	public interface IDataReader
	{
		MetaIoError BeginArray();
		MetaIoError EndArray();
		MetaIoError GetArraySize(ref int size);
		MetaIoError ReadU8(ref byte value);
		MetaIoError ReadI32(ref int value);
		MetaIoError ReadU32(ref uint value);
		MetaIoError ReadFloat(ref float value);
		MetaIoError ReadDouble(ref double value);
		MetaIoError ReadString(ref string value);
	}
}
