using System;

namespace game {
	/// <summary>
	/// Assertions that stay on in release builds: a failed Verify logs the message and throws, so
	/// the caller's try/catch (or the frame) sees the failure.
	/// </summary>
	public static class Error {
		public static void Verify(bool condition) {
			if (!condition)
				Fail("Verification failed");
		}

		public static void Verify(bool condition, string msg) {
			if (!condition)
				Fail(msg);
		}

		public static void Verify(bool condition, string fmt, params object[] args) {
			if (!condition)
				Fail(string.Format(fmt, args));
		}

		static void Fail(string msg) {
			Log.Error(msg);
			throw new Exception(msg);
		}
	}
}
