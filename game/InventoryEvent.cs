/*
 * Builds InventoryEvent values through one static factory per event kind. Each factory sets the
 * type and only the fields that kind uses, and the rest keep their defaults, so user_arg is always
 * 0 from a factory.
 */
namespace game
{
	public enum InventoryEventType
	{
		ADDED,
		STACKED,
		CONSUME,
		UPGRADE_SLOTS,
	}

	/// <summary>
	/// What changed in an Inventory; user_arg is free for the receiver (1 asks an open window to sync at once).
	/// </summary>
	public struct InventoryEvent
	{
		public InventoryEventType type;
		public InventoryItem item;
		public int amount;
		public bool with_tracking;
		public bool crate;
		public int user_arg;

		public static InventoryEvent Added(InventoryItem item, int amount, bool with_tracking = true, bool crate = false)
		{
			return new InventoryEvent { type = InventoryEventType.ADDED, item = item, amount = amount, with_tracking = with_tracking, crate = crate };
		}

		public static InventoryEvent Stacked(InventoryItem item, int amount, bool with_tracking = true)
		{
			return new InventoryEvent { type = InventoryEventType.STACKED, item = item, amount = amount, with_tracking = with_tracking };
		}

		public static InventoryEvent Consume(InventoryItem item)
		{
			// Amount is the item's whole amount at the moment of the call.
			return new InventoryEvent { type = InventoryEventType.CONSUME, item = item, amount = item.amount };
		}

		public static InventoryEvent UpgradeSlots(int slots)
		{
			// No item here: amount carries the slot count.
			return new InventoryEvent { type = InventoryEventType.UPGRADE_SLOTS, amount = slots };
		}
	}
}
