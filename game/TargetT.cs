namespace game {
	/// <summary>
	/// The "no target given" value of a ConfTarget type.
	/// </summary>
	public static class TargetT {
		public const EnumTargetType None = EnumTargetType.NONE;
	}
}
