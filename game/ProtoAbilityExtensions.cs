namespace game
{
	/// <summary>
	/// How an ability runs, read from its proto's flags and scripts.
	/// </summary>
	public static class ProtoAbilityExtensions
	{
		// the primary script takes over the unit's behaviour while it runs
		public static bool OverridesMainBehavior(this ProtoAbility p)
		{
			return p.prim_overrides_main_bhv != 0;
		}

		public static bool CanBePrimary(this ProtoAbility p)
		{
			return p.prim_script.Count > 0;
		}

		// only a background script: it runs beside whatever the unit does
		public static bool CanBeBackground(this ProtoAbility p)
		{
			return p.bkg_script.Count > 0 && p.prim_script.Count == 0;
		}

		public static bool CanBeInterruptedBy(this ProtoAbility p, ProtoAbility other)
		{
			return p.prim_is_interruptable != 0 && other != null && other != p;
		}

		public static bool CanBeInterruptedByChangeTarget(this ProtoAbility p)
		{
			return p.interruptable_by_target_changing != 0;
		}
	}
}
