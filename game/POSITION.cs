namespace game {
	/// <summary>
	/// The "no position given" value of a ConfPosition type.
	/// </summary>
	public static class POSITION {
		public const EnumPositionType NONE = EnumPositionType.NotSet;
	}
}
