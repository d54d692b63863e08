namespace game {
	/// <summary>
	/// CRC-32 (the zlib polynomial), through System.IO.Hashing.
	/// </summary>
	public static class Crc32 {
		public static uint Compute(byte[] data, int length) {
			return System.IO.Hashing.Crc32.HashToUInt32(new System.ReadOnlySpan<byte>(data, 0, length));
		}
	}
}
