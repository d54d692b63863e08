namespace game
{
	/// <summary>
	/// One slot of the ability bar: the ability and its cooldown.
	/// </summary>
	public class Ability
	{
		public ProtoAbility proto;
		public int index = -1;
		public uint cooldown_ms;
		public uint cooldown_total_ms;
		public bool is_holded;
		public bool required_items_equipped = true;

		public bool is_cooling
		{
			get { return cooldown_ms > 0; }
		}

		// the ability uses up an item (a potion) on each use
		public bool is_consumable
		{
			get { return proto != null && proto.consumes != 0; }
		}

		public bool is_healing
		{
			get { return proto != null && proto.takes_healing_slot != 0; }
		}

		// 1 right after use, 0 when ready
		public float GetCooldownPercent()
		{
			if (cooldown_total_ms == 0)
				return 0f;
			return System.Math.Min(1f, (float)cooldown_ms / cooldown_total_ms);
		}
	}
}
