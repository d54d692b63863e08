using System.Text;

namespace game {
	/// <summary>
	/// Short hashes of names: CRC28 is the CRC-32 of the name masked to 28 bits, the way class and
	/// config string ids are made; CRC20 keeps 20 bits, for variable names.
	/// </summary>
	public static class Hash {
		const uint MASK_28_BIT = 0x0FFFFFFF;
		const uint MASK_20_BIT = 0x000FFFFF;

		public static uint CRC28(string s) {
			return CRC28(Encoding.UTF8.GetBytes(s));
		}

		public static uint CRC28(byte[] data) {
			return Crc32.Compute(data, data.Length) & MASK_28_BIT;
		}

		public static uint CRC20(string s) {
			byte[] data = Encoding.UTF8.GetBytes(s);
			return Crc32.Compute(data, data.Length) & MASK_20_BIT;
		}
	}
}
