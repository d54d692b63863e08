namespace game {
	/// <summary>
	/// Position types under the name some script nodes use; BrokenDontUseIt is "no position given".
	/// </summary>
	public static class ConfPos {
		public static class EType {
			public const EnumPositionType BrokenDontUseIt = EnumPositionType.NotSet;
		}
	}
}
