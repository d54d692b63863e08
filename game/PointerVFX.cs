namespace game {
	/// <summary>
	/// The arrow on the ground that points the player towards an objective.
	/// </summary>
	public static class PointerVFX {
		public static VFX Make() {
			VFX vfx = VFX.Create(Assets.R("effects/pointer"));
			vfx.CheckIso();
			vfx.Init();
			// It stays until removed, or until a ttl is given to fade it out.
			vfx.ttl = -1;
			return vfx;
		}
	}
}
