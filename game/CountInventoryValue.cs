/*
 * A behaviour-tree node stores one inventory value of the agent into its Memory, reading it from
 * an ItemsTracker component that it attaches to the agent in init. ItemsTracker subscribes to the
 * Equipment and Inventory change events in Awake, and each event only raises a flag. LateUpdate
 * then recomputes every EnumInventoryValue and the cached upgradable item for each minimum level
 * registered through GetItem. Cached values can therefore lag changes by up to one frame, and a
 * level first requested through GetItem yields the placeholder item until the next LateUpdate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game {

public class Node_Script_CountInventoryValue : ScriptNode<Script_CountInventoryValue> {
	ItemsTracker tracker;

	public Node_Script_CountInventoryValue() {
	}

	override public void init(UnityEngine.Object agent) {
		tracker = (agent as GameObject).AddComponentOnce<ItemsTracker>();
	}

	override public void deinit(UnityEngine.Object agent) {
		tracker = null;
	}

	override public BHS execute(UnityEngine.Object agent) {
		// The value is written as an int; a cache miss triggers a full synchronous refresh inside
		// GetInventoryValue.
		int val = tracker.GetInventoryValue(conf.value);
		Memory memory = agent.AsComponent<Memory>();
		memory.Set(conf.out_var, val);
		return BHS.SUCCESS;
	}

}

public class ItemsTracker : MonoBehaviour {
	Equipment eq;
	Inventory inv;
	Abilities abs;
	bool refresh_requested = false;
	/// <summary>
	/// Keyed by minimum item level; each entry holds the last FindUpgradableItem result for that
	/// level, or a placeholder until the next refresh.
	/// </summary>
	Dictionary<uint, InventoryItem> upgradable_items = new Dictionary<uint, InventoryItem>();
	/// <summary>
	/// Keyed by the EnumInventoryValue cast to uint and filled for every enum value at once by
	/// RefreshInventoryValues.
	/// </summary>
	Dictionary<uint, int> inventory_values = new Dictionary<uint, int>();

	/// <summary>
	/// Categories scanned for ability upgrades; the one Abilities currently shows is skipped.
	/// </summary>
	static EnumEquipmentCategory[] ability_cats = new EnumEquipmentCategory[] {
		EnumEquipmentCategory.ABILITY_1,
		EnumEquipmentCategory.ICON_1,
		EnumEquipmentCategory.ICON_2,
		EnumEquipmentCategory.ICON_3,
	};

	public bool IsValid() {
		return abs != null && inv != null && eq != null;
	}

	/// <summary>
	/// Returns the first gem of this category's set at or above min_level that can upgrade or has
	/// at least one evolution, otherwise a new InventoryItem.
	/// </summary>
	InventoryItem FindUpgradableAbilityForCategory(EnumEquipmentCategory cat, UInt32 min_level) {
		for (int i = 0; i < Abilities.SET_SIZE; ++i) {
			InventoryItem item = abs.GetAsItem(i, cat);
			ProtoGem gem = item.proto as ProtoGem;
			if (gem == null || item.level < min_level) {
				continue;
			}

			if (item.CanUpgrade() || gem.evolution.Count > 0) {
				return item;
			}
		}
		return new InventoryItem();
	}

	/// <summary>
	/// Equipped abilities or equipment slots are searched before the inventory. Equipment and
	/// inventory items also need EnoughRatingToUpgrade against the current VALUE total, while gems
	/// only need to upgrade or evolve.
	/// </summary>
	public InventoryItem FindUpgradableItem(UInt32 min_level, bool is_ability_upgrade = false) {
		int val = GetInventoryValue(EnumInventoryValue.VALUE);

		if (is_ability_upgrade) {
			for (int i = 0; i < ability_cats.Length; ++i) {
				if (abs.current_category == ability_cats[i]) {
					continue;
				}

				InventoryItem tmp = FindUpgradableAbilityForCategory(ability_cats[i], min_level);
				if (tmp.IsValid()) {
					return tmp;
				}
			}
		} else {
			for (int i = 0; i < eq.slots.Count; ++i) {
				if (eq.slots[i].item.CanUpgrade() && eq.slots[i].item.level >= min_level &&
						EquipUtils.EnoughRatingToUpgrade(eq.slots[i].item, false, val)) {
					return eq.slots[i].item;
				}
			}
		}

		for (int i = 0; i < inv.TOTAL_SLOTS; ++i) {
			InventoryItem item = inv.GetSlot(i);
			ProtoGem gem = item.proto as ProtoGem;
			bool is_ability = gem != null;
			// Only gems pass when is_ability_upgrade is true and only non-gems otherwise, so the
			// two modes never return the same kind of item.
			if (is_ability != is_ability_upgrade || item.level < min_level) {
				continue;
			}

			if (is_ability && (item.CanUpgrade() || gem.evolution.Count > 0)) {
				return item;
			}

			if (!is_ability && item.CanUpgrade()) {
				// True is passed here for inventory items, while the equipment check above passes
				// false.
				if (EquipUtils.EnoughRatingToUpgrade(item, true, val))
					return item;
			}
		}

		return new InventoryItem();
	}


	/// <summary>
	/// Work is deferred to LateUpdate, so several change events in one frame cause a single
	/// recomputation.
	/// </summary>
	void RefreshItems() {
		refresh_requested = true;
	}

	void OnInvChanged(InventoryEvent evt) {
		RefreshItems();
	}

	void OnEqChanged(EquipmentEvent evt) {
		RefreshItems();
	}

	void Awake() {
		eq = gameObject.AsComponent<Equipment>();
		inv = gameObject.AsComponent<Inventory>();
		abs = gameObject.AsComponent<Abilities>();
		eq.OnChange += OnEqChanged;
		inv.OnChange += OnInvChanged;
	}

	void LateUpdate() {
		if (refresh_requested) {
			RefreshInventoryValues();
			// Keys are copied first because assigning into the dictionary while enumerating its
			// Keys would throw. Each level is refreshed with is_ability_upgrade left false, so
			// this cache holds equipment items only.
			List<UInt32> keys = new List<UInt32>(upgradable_items.Keys);
			for (int i = 0; i < keys.Count; ++i) {
				var key = keys[i];
				upgradable_items[key] = FindUpgradableItem(key);
			}
			refresh_requested = false;
		}
	}

	void AddMinLevel(UInt32 val) {
		// A level is registered only once Inventory and Equipment were found; the requested
		// refresh fills its entry in the next LateUpdate.
		if (!upgradable_items.ContainsKey(val) && inv != null && eq != null) {
			upgradable_items[val] = new InventoryItem();
			RefreshItems();
		}
	}

	void RefreshInventoryValue(EnumInventoryValue val) {
		inventory_values[(uint)val] = EquipUtils.CountInventoryValue(inv, val);
	}

	/// <summary>
	/// All enum values are read once, statically, and reused by every refresh.
	/// </summary>
	static EnumInventoryValue[] enum_vals = (EnumInventoryValue[]) Enum.GetValues(
			typeof(EnumInventoryValue));
	void RefreshInventoryValues() {
		for (int i = 0; i < enum_vals.Length; ++i) {
			RefreshInventoryValue(enum_vals[i]);
		}
	}

	public InventoryItem GetItem(UInt32 min_level) {
		this.AddMinLevel(min_level);
		// The key is missing when AddMinLevel refused to register it because inv or eq is null.
		if (upgradable_items.ContainsKey(min_level)) {
			return upgradable_items[min_level];
		}
		return new InventoryItem();
	}

	public int GetInventoryValue(EnumInventoryValue val) {
		// Without an inventory every value reads as 0.
		if (inv == null) {
			return 0;
		}
		if (!inventory_values.ContainsKey((uint)val)) {
			RefreshInventoryValues();
		}
		return inventory_values[(uint)val];
	}
}

} // namespace game
