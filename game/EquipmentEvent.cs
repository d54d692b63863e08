namespace game
{
	public enum EquipmentEventType
	{
		EQUIP,
		UNEQUIP,
		CONSUME,
		EQUIP_FROM_INV,
		UNEQUIP_TO_INV,
	}

	/// <summary>
	/// What changed on the doll; stacked is true when the item joined a stack already equipped.
	/// </summary>
	public struct EquipmentEvent
	{
		public EquipmentEventType type;
		public InventoryItem item;
		public bool stacked;

		public EquipmentEvent(EquipmentEventType type_, InventoryItem item_, bool stacked_ = false)
		{
			type = type_;
			item = item_;
			stacked = stacked_;
		}
	}
}
