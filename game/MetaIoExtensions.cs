/*
 * Each out form zeroes its value, hands it by ref to the reader's own read and returns that error
 * unchanged. MsgPackDataReader writes the ref only on success, so a failed read leaves the caller
 * 0 or an empty string.
 */
namespace game
{
	/// <summary>
	/// The `out` forms of the IDataReader reads, and BeginArray with a uint count, as callers use them.
	/// </summary>
	public static class MetaIoExtensions
	{
		public static MetaIoError GetArraySize(this IDataReader reader, out int size)
		{
			size = 0;
			return reader.GetArraySize(ref size);
		}

		public static MetaIoError ReadU8(this IDataReader reader, out byte value)
		{
			value = 0;
			return reader.ReadU8(ref value);
		}

		public static MetaIoError ReadI32(this IDataReader reader, out int value)
		{
			value = 0;
			return reader.ReadI32(ref value);
		}

		public static MetaIoError ReadU32(this IDataReader reader, out uint value)
		{
			value = 0;
			return reader.ReadU32(ref value);
		}

		public static MetaIoError ReadFloat(this IDataReader reader, out float value)
		{
			value = 0;
			return reader.ReadFloat(ref value);
		}

		public static MetaIoError ReadString(this IDataReader reader, out string value)
		{
			// With MsgPackDataReader a nil string still comes back null, since the reader sets it.
			value = string.Empty;
			return reader.ReadString(ref value);
		}

		public static MetaIoError BeginArray(this IDataWriter writer, uint size)
		{
			return writer.BeginArray((int)size);
		}
	}
}
