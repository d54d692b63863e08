using System.IO;
using System.Text;

namespace game
{
	/// <summary>
	/// Writes msgpack to a Stream, each value in its shortest form. An array's header is written
	/// at BeginArray with the count given, so the values that follow must match that count.
	/// </summary>
	public class MsgPackDataWriter : IDataWriter
	{
		Stream stream;
		readonly byte[] tmp = new byte[9];

		public MsgPackDataWriter(Stream stream)
		{
			this.stream = stream;
		}

		public void reset(Stream stream)
		{
			this.stream = stream;
		}

		// Head byte b followed by the low `count` bytes of value, big-endian.
		MetaIoError Put(int b, ulong value, int count)
		{
			tmp[0] = (byte)b;
			for(int i = count; i > 0; --i, value >>= 8)
				tmp[i] = (byte)value;
			stream.Write(tmp, 0, count + 1);
			return MetaIoError.SUCCESS;
		}

		MetaIoError PutUnsigned(uint v)
		{
			if(v <= 0x7f) return Put((int)v, 0, 0);
			if(v <= 0xff) return Put(0xcc, v, 1);
			if(v <= 0xffff) return Put(0xcd, v, 2);
			return Put(0xce, v, 4);
		}


		public MetaIoError BeginArray(int size)
		{
			if(size < 0)
				return MetaIoError.OTHER;
			if(size < 16) return Put(0x90 | size, 0, 0);
			if(size <= 0xffff) return Put(0xdc, (ulong)size, 2);
			return Put(0xdd, (ulong)size, 4);
		}

		public MetaIoError EndArray()
		{
			return MetaIoError.SUCCESS;
		}

		public MetaIoError WriteU8(byte value)
		{
			return PutUnsigned(value);
		}

		public MetaIoError WriteI32(int value)
		{
			if(value >= 0) return PutUnsigned((uint)value);
			if(value >= -32) return Put(value & 0xff, 0, 0);
			if(value >= sbyte.MinValue) return Put(0xd0, (ulong)value, 1);
			if(value >= short.MinValue) return Put(0xd1, (ulong)value, 2);
			return Put(0xd2, (ulong)value, 4);
		}

		public MetaIoError WriteU32(uint value)
		{
			return PutUnsigned(value);
		}

		public MetaIoError WriteFloat(float value)
		{
			return Put(0xca, (uint)System.BitConverter.SingleToInt32Bits(value), 4);
		}

		public MetaIoError WriteDouble(double value)
		{
			return Put(0xcb, (ulong)System.BitConverter.DoubleToInt64Bits(value), 8);
		}

		/// <summary>Writes a UTF-8 str; null is written as nil.</summary>
		public MetaIoError WriteString(string value)
		{
			if(value == null)
				return Put(0xc0, 0, 0);
			var bytes = Encoding.UTF8.GetBytes(value);
			int len = bytes.Length;
			if(len < 32) Put(0xa0 | len, 0, 0);
			else if(len <= 0xff) Put(0xd9, (ulong)len, 1);
			else if(len <= 0xffff) Put(0xda, (ulong)len, 2);
			else Put(0xdb, (ulong)len, 4);
			stream.Write(bytes, 0, bytes.Length);
			return MetaIoError.SUCCESS;
		}
	}
}
