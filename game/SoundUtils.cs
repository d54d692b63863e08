using UnityEngine;

namespace game {
	public static class SoundUtils {
		/// <summary>
		/// The object a sound of that source plays on: the agent itself, the location's audio object
		/// for world sounds, or the game's own object for global ones.
		/// </summary>
		public static GameObject ResolveSource(EnumClipSource source, Object agent) {
			switch (source) {
			case EnumClipSource.SELF: {
				var go = agent as GameObject;
				if (go != null)
					return go;
				var c = agent as Component;
				return c != null ? c.gameObject : null;
			}
			case EnumClipSource.World:
				return G.self != null && G.self.curr_loc != null ? G.self.curr_loc.audio_source : null;
			case EnumClipSource.GLOB:
				return G.self != null ? G.self.gameObject : null;
			}
			return null;
		}
	}
}
