namespace game {
	/// <summary>
	/// The "no target given" value of a ConfTarget type.
	/// </summary>
	public static class TargetType {
		public const EnumTargetType NONE = EnumTargetType.NONE;
	}
}
