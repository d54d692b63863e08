namespace game {
	/// <summary>
	/// The "no position given" value of a ConfPosition type.
	/// </summary>
	public static class PosT {
		public const EnumPositionType None = EnumPositionType.NotSet;
	}
}
