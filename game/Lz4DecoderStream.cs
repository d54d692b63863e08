using System;
using System.IO;
using K4os.Compression.LZ4;

namespace game {
	/// <summary>
	/// Reads the plain LZ4 block format (sequences of tokens, literals and matches, no frame header)
	/// from an input stream as a stream of decoded bytes. The decoding is handed on to
	/// K4os.Compression.LZ4. At most input_length bytes of the input are read; long.MaxValue reads to
	/// its end. Reset points a reused decoder at a new input.
	/// </summary>
	public class Lz4DecoderStream : Stream {
		Stream input;
		long input_length;
		byte[] decoded;
		int decoded_length;
		int position;

		public Lz4DecoderStream() {
		}

		public Lz4DecoderStream(Stream input, long input_length = long.MaxValue) {
			Reset(input, input_length);
		}

		public void Reset(Stream input, long input_length = long.MaxValue) {
			this.input = input;
			this.input_length = input_length;
			decoded = null;
			decoded_length = 0;
			position = 0;
		}

		void Decode() {
			var compressed = new MemoryStream();
			byte[] buf = new byte[8192];
			long left = input_length;
			while (left > 0) {
				int n = input.Read(buf, 0, (int)Math.Min(buf.Length, left));
				if (n <= 0)
					break;
				compressed.Write(buf, 0, n);
				left -= n;
			}
			byte[] src = compressed.GetBuffer();
			int src_len = (int)compressed.Length;

			// The block does not store its decoded size: the target grows until it fits. LZ4 expands
			// at most about 255 times.
			int size = Math.Max(src_len * 4, 64);
			long max_size = (long)src_len * 256 + 64;
			while (true) {
				decoded = new byte[size];
				decoded_length = LZ4Codec.Decode(src, 0, src_len, decoded, 0, size);
				if (decoded_length >= 0)
					return;
				if (size >= max_size)
					throw new InvalidDataException("Malformed LZ4 data");
				size = (int)Math.Min(max_size, (long)size * 2);
			}
		}

		public override int Read(byte[] buffer, int offset, int count) {
			if (decoded == null)
				Decode();
			int n = Math.Min(count, decoded_length - position);
			if (n <= 0)
				return 0;
			Buffer.BlockCopy(decoded, position, buffer, offset, n);
			position += n;
			return n;
		}

		public override bool CanRead { get { return true; } }
		public override bool CanSeek { get { return false; } }
		public override bool CanWrite { get { return false; } }
		public override long Length { get { throw new NotSupportedException(); } }
		public override long Position {
			get { return position; }
			set { throw new NotSupportedException(); }
		}
		public override void Flush() {
		}
		public override long Seek(long offset, SeekOrigin origin) {
			throw new NotSupportedException();
		}
		public override void SetLength(long value) {
			throw new NotSupportedException();
		}
		public override void Write(byte[] buffer, int offset, int count) {
			throw new NotSupportedException();
		}
	}
}
