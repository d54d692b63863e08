namespace game {
	/// <summary>
	/// Rotation types under the name some script nodes use; BrokenDontUseIt is "no rotation given",
	/// the zero value a ConfRotation is reset to.
	/// </summary>
	public static class ConfRot {
		public static class EType {
			public const EnumRotationType BrokenDontUseIt = EnumRotationType.NONE;
		}
	}
}
