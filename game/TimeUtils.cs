/*
 * SECONDS_IN_24HRS is 24 × 60 × 60 = 86400, worked out at compile time as a uint.
 */
namespace game {
	public static class TimeUtils {
		public const uint SECONDS_IN_24HRS = 24 * 60 * 60;
	}
}
