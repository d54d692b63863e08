namespace game {
	/// <summary>
	/// The "no position given" value of a ConfPosition type, under the name some script nodes use.
	/// </summary>
	public static class EnumPos {
		public const EnumPositionType SELF = EnumPositionType.NotSet;
	}
}
