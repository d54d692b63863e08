using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace game {
	/// <summary>
	/// AES-256-CBC for save files. The key is the SHA-256 of the secret; each file starts with its
	/// own random 16-byte IV, followed by the PKCS7-padded cipher text.
	/// </summary>
	public static class AES {
		const int IV_SIZE = 16;

		static byte[] Key(string sekret) {
			return SHA256.HashData(Encoding.UTF8.GetBytes(sekret));
		}

		/// <summary>
		/// Encrypts the rest of src into dst; returns the number of plain bytes encrypted.
		/// </summary>
		public static int Encrypt(Stream src, Stream dst, string sekret) {
			using (Aes aes = Aes.Create()) {
				aes.Key = Key(sekret);
				aes.GenerateIV();
				dst.Write(aes.IV, 0, IV_SIZE);
				int total = 0;
				using (var cs = new CryptoStream(dst, aes.CreateEncryptor(), CryptoStreamMode.Write, true)) {
					byte[] buf = new byte[8192];
					int n;
					while ((n = src.Read(buf, 0, buf.Length)) > 0) {
						cs.Write(buf, 0, n);
						total += n;
					}
				}
				return total;
			}
		}

		/// <summary>
		/// Decrypts src, as Encrypt wrote it, into dst; a wrong secret or damaged data throws.
		/// </summary>
		public static void Decrypt(Stream src, Stream dst, string sekret) {
			byte[] iv = new byte[IV_SIZE];
			int got = 0;
			while (got < IV_SIZE) {
				int n = src.Read(iv, got, IV_SIZE - got);
				if (n <= 0)
					throw new CryptographicException("Encrypted data is too short");
				got += n;
			}
			using (Aes aes = Aes.Create()) {
				aes.Key = Key(sekret);
				aes.IV = iv;
				using (var cs = new CryptoStream(src, aes.CreateDecryptor(), CryptoStreamMode.Read, true))
					cs.CopyTo(dst);
			}
		}
	}
}
