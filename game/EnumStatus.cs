namespace game {
	/// <summary>
	/// Hit outcomes under the name the projectile code uses.
	/// </summary>
	public static class EnumStatus {
		public const DamageStatus INVALID = DamageStatus.INVALID;
	}
}
