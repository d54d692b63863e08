using System.Collections.Generic;
using System.IO;
using System.Text;

namespace game
{
	/// <summary>
	/// Reads msgpack from a Stream, one byte at a time where it must, so that the stream's
	/// Position is always right after the last value read (Configs records it and seeks back).
	/// Every value read inside an open array counts as one of its elements; a read past the
	/// array's element count gives DATA_MISSING and reads nothing.
	/// </summary>
	public class MsgPackDataReader : IDataReader
	{
		class Frame
		{
			public int size;
			public int read;
		}

		Stream stream;
		readonly Stack<Frame> frames = new Stack<Frame>();
		readonly byte[] tmp = new byte[8];

		public MsgPackDataReader(Stream stream)
		{
			this.stream = stream;
		}

		public void reset(Stream stream)
		{
			this.stream = stream;
			frames.Clear();
		}

		public void setPos(long pos)
		{
			stream.Position = pos;
			frames.Clear();
		}

		// Counts one element of the open array, if any.
		MetaIoError Take()
		{
			if(frames.Count == 0)
				return MetaIoError.SUCCESS;
			var f = frames.Peek();
			if(f.read >= f.size)
				return MetaIoError.DATA_MISSING;
			f.read++;
			return MetaIoError.SUCCESS;
		}

		bool Fill(byte[] buf, int count)
		{
			int done = 0;
			while(done < count)
			{
				int n = stream.Read(buf, done, count - done);
				if(n <= 0)
					return false;
				done += n;
			}
			return true;
		}

		bool Head(out int b)
		{
			b = stream.ReadByte();
			return b >= 0;
		}

		bool BigEndian(int count, out ulong value)
		{
			value = 0;
			if(!Fill(tmp, count))
				return false;
			for(int i = 0; i < count; ++i)
				value = (value << 8) | tmp[i];
			return true;
		}

		// Any msgpack integer, after its head byte b.
		bool Integer(int b, out long value)
		{
			ulong u;
			value = 0;
			if(b <= 0x7f) { value = b; return true; }
			if(b >= 0xe0) { value = (sbyte)(byte)b; return true; }
			switch(b)
			{
				case 0xcc: if(!BigEndian(1, out u)) return false; value = (long)u; return true;
				case 0xcd: if(!BigEndian(2, out u)) return false; value = (long)u; return true;
				case 0xce: if(!BigEndian(4, out u)) return false; value = (long)u; return true;
				case 0xcf: if(!BigEndian(8, out u)) return false; value = unchecked((long)u); return true;
				case 0xd0: if(!BigEndian(1, out u)) return false; value = (sbyte)u; return true;
				case 0xd1: if(!BigEndian(2, out u)) return false; value = (short)u; return true;
				case 0xd2: if(!BigEndian(4, out u)) return false; value = (int)u; return true;
				case 0xd3: if(!BigEndian(8, out u)) return false; value = unchecked((long)u); return true;
			}
			return false;
		}

		MetaIoError ReadInteger(out long value)
		{
			value = 0;
			var err = Take();
			if(err != MetaIoError.SUCCESS)
				return err;
			int b;
			if(!Head(out b) || !Integer(b, out value))
				return MetaIoError.OTHER;
			return MetaIoError.SUCCESS;
		}

		MetaIoError ReadNumber(out double value)
		{
			value = 0;
			var err = Take();
			if(err != MetaIoError.SUCCESS)
				return err;
			int b;
			ulong u;
			long l;
			if(!Head(out b))
				return MetaIoError.OTHER;
			if(b == 0xca)
			{
				if(!BigEndian(4, out u)) return MetaIoError.OTHER;
				value = System.BitConverter.Int32BitsToSingle((int)u);
				return MetaIoError.SUCCESS;
			}
			if(b == 0xcb)
			{
				if(!BigEndian(8, out u)) return MetaIoError.OTHER;
				value = System.BitConverter.Int64BitsToDouble(unchecked((long)u));
				return MetaIoError.SUCCESS;
			}
			if(!Integer(b, out l))
				return MetaIoError.OTHER;
			value = l;
			return MetaIoError.SUCCESS;
		}

		// The byte length of a str or bin value after its head byte b, or -1 if b is neither.
		int BytesLength(int b)
		{
			ulong u;
			if(b >= 0xa0 && b <= 0xbf) return b - 0xa0;
			switch(b)
			{
				case 0xd9: case 0xc4: return BigEndian(1, out u) ? (int)u : -1;
				case 0xda: case 0xc5: return BigEndian(2, out u) ? (int)u : -1;
				case 0xdb: case 0xc6: return BigEndian(4, out u) && u <= int.MaxValue ? (int)u : -1;
			}
			return -1;
		}

		public MetaIoError BeginArray()
		{
			var err = Take();
			if(err != MetaIoError.SUCCESS)
				return err;
			int b;
			ulong u;
			if(!Head(out b))
				return MetaIoError.OTHER;
			int size;
			if(b >= 0x90 && b <= 0x9f) size = b - 0x90;
			else if(b == 0xdc && BigEndian(2, out u)) size = (int)u;
			else if(b == 0xdd && BigEndian(4, out u) && u <= int.MaxValue) size = (int)u;
			else return MetaIoError.OTHER;
			frames.Push(new Frame { size = size });
			return MetaIoError.SUCCESS;
		}

		/// <summary>Closes the open array, skipping the elements that were not read.</summary>
		public MetaIoError EndArray()
		{
			if(frames.Count == 0)
				return MetaIoError.OTHER;
			var f = frames.Pop();
			for(; f.read < f.size; ++f.read)
			{
				if(!Skip())
					return MetaIoError.OTHER;
			}
			return MetaIoError.SUCCESS;
		}

		// Skips one whole value of any type.
		bool Skip()
		{
			int b;
			ulong u;
			long l;
			if(!Head(out b))
				return false;
			if(b <= 0x7f || b >= 0xe0 || b == 0xc0 || b == 0xc2 || b == 0xc3)
				return true;
			if(b >= 0xcc && b <= 0xd3)
				return Integer(b, out l);
			if(b == 0xca || b == 0xcb)
				return BigEndian(b == 0xca ? 4 : 8, out u);
			long items = -1;
			if(b >= 0x90 && b <= 0x9f) items = b - 0x90;
			else if(b >= 0x80 && b <= 0x8f) items = 2 * (b - 0x80);
			else if(b == 0xdc || b == 0xdd) { if(!BigEndian(b == 0xdc ? 2 : 4, out u)) return false; items = (long)u; }
			else if(b == 0xde || b == 0xdf) { if(!BigEndian(b == 0xde ? 2 : 4, out u)) return false; items = 2 * (long)u; }
			if(items >= 0)
			{
				for(; items > 0; --items)
					if(!Skip())
						return false;
				return true;
			}
			long len;
			if(b >= 0xd4 && b <= 0xd8) len = 1 + (1 << (b - 0xd4));
			else if(b >= 0xc7 && b <= 0xc9) { if(!BigEndian(1 << (b - 0xc7), out u)) return false; len = 1 + (long)u; }
			else len = BytesLength(b);
			if(len < 0)
				return false;
			var buf = new byte[256];
			while(len > 0)
			{
				int n = (int)System.Math.Min(len, buf.Length);
				if(!Fill(buf, n))
					return false;
				len -= n;
			}
			return true;
		}

		/// <summary>The element count of the array opened last.</summary>
		public MetaIoError GetArraySize(ref int size)
		{
			if(frames.Count == 0)
				return MetaIoError.OTHER;
			size = frames.Peek().size;
			return MetaIoError.SUCCESS;
		}

		public MetaIoError ReadU8(ref byte value)
		{
			long v;
			var err = ReadInteger(out v);
			if(err == MetaIoError.SUCCESS)
				value = unchecked((byte)v);
			return err;
		}

		public MetaIoError ReadI32(ref int value)
		{
			long v;
			var err = ReadInteger(out v);
			if(err == MetaIoError.SUCCESS)
				value = unchecked((int)v);
			return err;
		}

		public MetaIoError ReadU32(ref uint value)
		{
			long v;
			var err = ReadInteger(out v);
			if(err == MetaIoError.SUCCESS)
				value = unchecked((uint)v);
			return err;
		}

		public MetaIoError ReadFloat(ref float value)
		{
			double v;
			var err = ReadNumber(out v);
			if(err == MetaIoError.SUCCESS)
				value = (float)v;
			return err;
		}

		public MetaIoError ReadDouble(ref double value)
		{
			double v;
			var err = ReadNumber(out v);
			if(err == MetaIoError.SUCCESS)
				value = v;
			return err;
		}

		/// <summary>Reads a str (or bin) as UTF-8; nil reads as null.</summary>
		public MetaIoError ReadString(ref string value)
		{
			var err = Take();
			if(err != MetaIoError.SUCCESS)
				return err;
			int b;
			if(!Head(out b))
				return MetaIoError.OTHER;
			if(b == 0xc0)
			{
				value = null;
				return MetaIoError.SUCCESS;
			}
			int len = BytesLength(b);
			if(len < 0)
				return MetaIoError.OTHER;
			var buf = new byte[len];
			if(!Fill(buf, len))
				return MetaIoError.OTHER;
			value = Encoding.UTF8.GetString(buf, 0, len);
			return MetaIoError.SUCCESS;
		}

		/// <summary>
		/// Reads one bin or str value's bytes into buf, replacing buf by a larger array when it is
		/// too small; len is set to the byte count.
		/// </summary>
		public MetaIoError ReadRaw(ref byte[] buf, ref int len)
		{
			var err = Take();
			if(err != MetaIoError.SUCCESS)
				return err;
			int b;
			if(!Head(out b))
				return MetaIoError.OTHER;
			int n = BytesLength(b);
			if(n < 0)
				return MetaIoError.OTHER;
			if(buf == null || buf.Length < n)
				buf = new byte[n];
			if(!Fill(buf, n))
				return MetaIoError.OTHER;
			len = n;
			return MetaIoError.SUCCESS;
		}
	}
}
