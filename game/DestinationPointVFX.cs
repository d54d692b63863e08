namespace game {
	/// <summary>
	/// The marker on the ground at an objective the player is sent to.
	/// </summary>
	public static class DestinationPointVFX {
		public static VFX Make() {
			VFX vfx = VFX.Create(Assets.R("effects/destination_point"));
			vfx.CheckIso();
			vfx.Init();
			// It stays until removed, or until a ttl is given to fade it out.
			vfx.ttl = -1;
			return vfx;
		}
	}
}
