using System;

namespace game {
	/// <summary>
	/// Applies a binary patch to a base buffer. Configs.cs names the call but fixes no format, so
	/// this takes the format the name implies, libxdiff's binary delta (xdl_bdiff/xdl_bpatch):
	///   header: base size (uint32 LE), result size (uint32 LE);
	///   then operations up to the end of the patch:
	///     1 INS:  length (1 byte), that many bytes to insert;
	///     2 CPY:  offset (uint32 LE), length (uint32 LE), bytes to copy from the base;
	///     3 INSB: length (uint32 LE), that many bytes to insert.
	/// Bpatch returns 0 on success, or a negative code: -1 bad header or base size, -2 bad
	/// operation, -3 copy outside the base, -4 result size mismatch.
	/// </summary>
	public static class XDiff {
		public const byte BDOP_INS = 1;
		public const byte BDOP_CPY = 2;
		public const byte BDOP_INSB = 3;
		public const int HEADER_SIZE = 8;

		/// <summary>
		/// Writes the result into res, growing it when it is too small, and its length into res_len.
		/// </summary>
		public static int Bpatch(byte[] orig, int orig_len, byte[] patch, int patch_len, ref byte[] res, ref int res_len) {
			res_len = 0;
			if (patch_len < HEADER_SIZE)
				return -1;
			uint base_size = ReadU32(patch, 0);
			uint result_size = ReadU32(patch, 4);
			if (base_size != (uint)orig_len)
				return -1;
			if (res == null || res.Length < result_size)
				res = new byte[result_size];

			int pos = HEADER_SIZE;
			int out_pos = 0;
			while (pos < patch_len) {
				byte op = patch[pos++];
				if (op == BDOP_CPY) {
					if (pos + 8 > patch_len)
						return -2;
					uint off = ReadU32(patch, pos);
					uint len = ReadU32(patch, pos + 4);
					pos += 8;
					if ((ulong)off + len > (ulong)orig_len)
						return -3;
					if ((ulong)out_pos + len > result_size)
						return -4;
					Buffer.BlockCopy(orig, (int)off, res, out_pos, (int)len);
					out_pos += (int)len;
				} else if (op == BDOP_INS || op == BDOP_INSB) {
					uint len;
					if (op == BDOP_INS) {
						if (pos + 1 > patch_len)
							return -2;
						len = patch[pos++];
					} else {
						if (pos + 4 > patch_len)
							return -2;
						len = ReadU32(patch, pos);
						pos += 4;
					}
					if ((ulong)pos + len > (ulong)patch_len)
						return -2;
					if ((ulong)out_pos + len > result_size)
						return -4;
					Buffer.BlockCopy(patch, pos, res, out_pos, (int)len);
					pos += (int)len;
					out_pos += (int)len;
				} else {
					return -2;
				}
			}
			if (out_pos != result_size)
				return -4;
			res_len = out_pos;
			return 0;
		}

		static uint ReadU32(byte[] buf, int pos) {
			return (uint)(buf[pos] | (buf[pos + 1] << 8) | (buf[pos + 2] << 16) | (buf[pos + 3] << 24));
		}
	}
}
