namespace game {
	/// <summary>
	/// The marker on the ground at an objective the player is sent to.
	/// </summary>
	public static class DestinationPointVFX {
		public static VFX Make() {
			VFX vfx = VFX.Create(Assets.R("effects/destination_point"));
			vfx.CheckIso();
			vfx.Init();
			return vfx;
		}
	}
}
