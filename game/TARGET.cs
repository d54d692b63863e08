namespace game {
	/// <summary>
	/// The "no target given" value of a ConfTarget type.
	/// </summary>
	public static class TARGET {
		public const EnumTargetType NONE = EnumTargetType.NONE;
	}
}
