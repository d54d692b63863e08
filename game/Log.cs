using UnityEngine;

namespace game {
	/// <summary>
	/// The game's log, written through the engine's console.
	/// </summary>
	public static class Log {
		public static void Info(string msg) {
			Debug.Log(msg);
		}

		public static void Warning(string msg) {
			Debug.LogWarning(msg);
		}

		public static void Error(string msg) {
			Debug.LogError(msg);
		}
	}
}
