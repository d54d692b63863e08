using UnityEngine;

namespace game {
	/// <summary>
	/// Formatted debug messages.
	/// </summary>
	public static class D {
		public static void Warn(string fmt, params object[] args) {
			Debug.LogWarning(string.Format(fmt, args));
		}
	}
}
