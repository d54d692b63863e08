/*
 * Keeps the pooled doll of a unit: an ordered list of EquipmentSlot, each holding one item and
 * showing its prefab at a bone. Equip finds the slot named by the item's proto and either adds the
 * item to an equal stack there or replaces the slot's item through Take. An item whose proto lists
 * additional slots also fills those slots as fake copies, and Take and RemoveFromSlots clear those
 * copies again. Every change is reported through OnChange by Fire, and EquipFromInventory and
 * UnequipToInventory move items between the doll and the unit's bag. Purge runs on release, so a
 * reused instance starts with no slots, no default weapon and no listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	/// <summary>
	/// The doll: slots from the unit's proto, the items in them, the default weapon used when no
	/// weapon is equipped, set bonuses and the abilities the items give.
	/// </summary>
	public class Equipment : EntityComponent, IReleasable, IReusable
	{
		/// <summary>
		/// One bonus of a set; CalcSetInfo sets available once enough pieces of the set are worn.
		/// </summary>
		public struct SetBonus
		{
			public bool available;
			public ConfEquipSetBonus conf;
		}

		/// <summary>
		/// Filled only by CalcSetInfo; items_equipped counts the set's protos found in real,
		/// non-empty slots.
		/// </summary>
		public struct SetInfo
		{
			public ProtoEquipSet proto;
			public int items_equipped;
			public int items_total;
			public HList<SetBonus> bonuses;
		}

		public delegate void OnChangeCb(EquipmentEvent e);
		/// <summary>
		/// A single multicast delegate that Fire calls only when it is non-null; Purge drops it, so
		/// a pooled reuse never calls the listeners of the previous owner.
		/// </summary>
		public OnChangeCb OnChange;

		// equipped items are saved as list 1 (InitialData, FriendInfo, DebugUI.EquipSet)
		public static readonly EnumItemList LIST = (EnumItemList)1;

		/// <summary>
		/// The order matters: Save writes slot index + 1, and FindSlot returns the first slot with
		/// a matching name.
		/// </summary>
		public List<EquipmentSlot> slots = new List<EquipmentSlot>();
		public ProtoWeapon default_weapon { get; private set; }
		/// <summary>
		/// When true, Equip loads the item's resources synchronously before it shows the item;
		/// Purge sets it back to true.
		/// </summary>
		public bool auto_load_assets = true;

		/// <summary>
		/// Releases each slot's shown object before the list is dropped, so no pooled child object
		/// is left hanging on the bone.
		/// </summary>
		public void Purge()
		{
			for (int i = 0; i < slots.Count; ++i)
				slots[i].RemoveObject();
			slots.Clear();
			default_weapon = null;
			auto_load_assets = true;
			OnChange = null;
		}

		public override void OnRelease()
		{
			Purge();
		}

		void Fire(EquipmentEventType type, InventoryItem item, bool stacked = false)
		{
			if (OnChange != null)
				OnChange(new EquipmentEvent(type, item, stacked));
		}

		/// <summary>
		/// Drives each slot's timed hide and look-at once per frame.
		/// </summary>
		void Update()
		{
			for (int i = 0; i < slots.Count; ++i)
				slots[i].Update();
		}

		public EquipmentSlot AddSlot(ConfEquipmentSlot conf)
		{
			var slot = new EquipmentSlot(conf, this);
			slots.Add(slot);
			return slot;
		}

		public EquipmentSlot FindSlot(EnumEquipmentSlot name)
		{
			for (int i = 0; i < slots.Count; ++i)
				if (slots[i].conf.name == name)
					return slots[i];
			return null;
		}

		/// <summary>
		/// The new conf gets only its name, so the bone and transform of the slot come from
		/// whatever a fresh ConfEquipmentSlot holds.
		/// </summary>
		public EquipmentSlot EnsureSlot(EnumEquipmentSlot name)
		{
			var slot = FindSlot(name);
			if (slot != null)
				return slot;
			var conf = new ConfEquipmentSlot();
			conf.name = name;
			return AddSlot(conf);
		}

		/// <summary>
		/// The object shown here lasts until the slot's next Reset, which happens on every equip
		/// and unequip of that slot.
		/// </summary>
		public EquipmentSlot SetupSlot(EnumEquipmentSlot name, string prefab)
		{
			var slot = EnsureSlot(name);
			slot.SetObject(prefab);
			return slot;
		}

		public EquipmentSlot GetWeaponSlot()
		{
			return FindSlot(EnumEquipmentSlot.Weapon);
		}

		public EquipmentSlot GetShieldSlot()
		{
			// Fake slots are not skipped here, so a shield that also takes another slot can be
			// found through either slot.
			for (int i = 0; i < slots.Count; ++i)
				if (!slots[i].Empty() && slots[i].item.CategoryIs(EnumEquipmentCategory.Shield))
					return slots[i];
			return null;
		}

		public void SetDefaultWeapon(ProtoWeapon weapon)
		{
			default_weapon = weapon;
		}

		// the equipped weapon, else the default one
		public ProtoWeapon GetWeapon()
		{
			// The first real, non-empty slot whose item is a weapon wins; only when there is none
			// is the default weapon used.
			for (int i = 0; i < slots.Count; ++i)
			{
				var w = slots[i].item.proto as ProtoWeapon;
				if (w != null && !slots[i].is_fake && !slots[i].Empty())
					return w;
			}
			return default_weapon;
		}

		public InventoryItem GetWeaponItem()
		{
			for (int i = 0; i < slots.Count; ++i)
			{
				if (!slots[i].is_fake && !slots[i].Empty() && slots[i].item.proto is ProtoWeapon)
					return slots[i].item;
			}
			// The default weapon becomes a one-piece item only when it has categories; otherwise
			// an empty item is returned.
			if (default_weapon != null && default_weapon.categories.Count > 0)
				return InventoryItem.MakeFromIDless(default_weapon, 1);
			return new InventoryItem();
		}

		/// <summary>
		/// The gem set the weapon class uses; ALL when the weapon names none, NONE with no weapon.
		/// </summary>
		public EnumEquipmentCategory GetWeaponCategory()
		{
			ProtoWeapon w = GetWeapon();
			if (w == null)
				return EnumEquipmentCategory.NONE;
			// Checks run from melee to ranged to magic, so a weapon listed as both melee and
			// ranged counts as melee.
			if (w.categories.Contains(EnumEquipmentCategory.MELEE_WEAPON) || w.categories.Contains(EnumEquipmentCategory.MELEE))
				return EnumEquipmentCategory.MELEE_WEAPON;
			if (w.categories.Contains(EnumEquipmentCategory.RANGED_WEAPON) || w.categories.Contains(EnumEquipmentCategory.RANGED))
				return EnumEquipmentCategory.RANGED_WEAPON;
			if (w.categories.Contains(EnumEquipmentCategory.MAGIC_WEAPON) || w.categories.Contains(EnumEquipmentCategory.MAGIC))
				return EnumEquipmentCategory.MAGIC_WEAPON;
			return EnumEquipmentCategory.ALL;
		}

		public static string WeaponCategoryName(EnumEquipmentCategory cat)
		{
			switch (cat)
			{
				case EnumEquipmentCategory.MELEE_WEAPON: return L.T("melee weapons");
				case EnumEquipmentCategory.RANGED_WEAPON: return L.T("ranged weapons");
				case EnumEquipmentCategory.MAGIC_WEAPON: return L.T("magic weapons");
			}
			return L.T("any weapon");
		}

		public void ForeachArmor(Action<ProtoArmor, InventoryItem> cb)
		{
			for (int i = 0; i < slots.Count; ++i)
			{
				var a = slots[i].item.proto as ProtoArmor;
				if (a != null && !slots[i].is_fake && !slots[i].Empty())
					cb(a, slots[i].item);
			}
		}

		// equipped things other than weapons and armour (rings, amulets, charms)
		public List<InventoryItem> GetArtefacts()
		{
			var res = new List<InventoryItem>();
			for (int i = 0; i < slots.Count; ++i)
			{
				var p = slots[i].item.proto;
				if (p != null && !slots[i].is_fake && !slots[i].Empty() && !(p is ProtoWeapon) && !(p is ProtoArmor))
					res.Add(slots[i].item);
			}
			return res;
		}

		public void EnumAbilities(ref HList<ProtoAbility> abilities)
		{
			for (int i = 0; i < slots.Count; ++i)
			{
				if (!slots[i].is_fake && !slots[i].Empty())
					InventoryItem.EnumAbilities(slots[i].item, ref abilities);
			}
		}

		public uint GetAmount(uint proto_id)
		{
			uint n = 0;
			for (int i = 0; i < slots.Count; ++i)
			{
				if (!slots[i].is_fake && slots[i].item.proto_id == proto_id)
					n += (uint)slots[i].item.amount;
			}
			return n;
		}

		// uses up one of an equipped consumable (a potion)
		public bool ConsumeItem(uint proto_id)
		{
			// Only the first real slot that holds the proto with a positive amount is used. For
			// example, with 3 potions, 2 stay and the event carries the single potion taken.
			for (int i = 0; i < slots.Count; ++i)
			{
				var slot = slots[i];
				if (slot.is_fake || slot.item.proto_id != proto_id || slot.item.amount <= 0)
					continue;
				InventoryItem used = slot.item.Extract(1);
				// Clearing through RemoveFromSlots also clears any fake copies of the used-up
				// stack.
				if (slot.item.IsEmpty())
					RemoveFromSlots(slot);
				Fire(EquipmentEventType.CONSUME, used);
				return true;
			}
			return false;
		}

		public uint TotalRating()
		{
			uint rating = 0;
			for (int i = 0; i < slots.Count; ++i)
			{
				if (!slots[i].is_fake && !slots[i].Empty())
					rating += ItemUpgrades.GetRating(slots[i].item);
			}
			return rating;
		}

		/// <summary>
		/// Ammunition needs its launcher: arrows a bow, quarrels a crossbow, ammo a gun.
		/// </summary>
		public bool CheckWeaponCompat(InventoryItem item, bool show_error = false)
		{
			// An item with no proto is never compatible.
			if (item.proto == null)
				return false;
			EnumEquipmentCategory need;
			if (item.CategoryIs(EnumEquipmentCategory.arrow))
				need = EnumEquipmentCategory.bow;
			else if (item.CategoryIs(EnumEquipmentCategory.quarrel))
				need = EnumEquipmentCategory.crossbow;
			else if (item.CategoryIs(EnumEquipmentCategory.ammo))
				need = EnumEquipmentCategory.gun;
			else
				return true;
			// The default weapon counts too, so a unit with no weapon equipped can still take
			// arrows if its default weapon is a bow.
			ProtoWeapon w = GetWeapon();
			if (w != null && w.categories.Contains(need))
				return true;
			if (show_error)
				UI.ShowError(L.T("Can't equip"), L.T("This needs another weapon"));
			return false;
		}

		public bool CheckCompat(InventoryItem item)
		{
			// The same checks as EquipFromInventory, but it shows no error.
			return item.CanBeEquipped() && FindSlot(item.proto.equipment_slot) != null && CheckWeaponCompat(item);
		}

		/// <summary>
		/// Puts the item on: it joins an equal stack in its slot when the proto allows more, else
		/// it replaces what is there, which is returned. Extra slots the proto takes show it as fake.
		/// </summary>
		public InventoryItem Equip(InventoryItem item)
		{
			if (!item.CanBeEquipped())
				return item;
			var slot = FindSlot(item.proto.equipment_slot);
			if (slot == null)
				return item;
			// The new item joins the existing stack only in a real, non-empty slot holding a
			// compatible item with room. Add returns what did not fit, and cur is stored back into
			// the slot.
			if (!slot.Empty() && !slot.is_fake && slot.item.IsCompatible(item) && slot.item.CanEquipMore(item))
			{
				InventoryItem cur = slot.item;
				InventoryItem left = cur.Add(item);
				slot.item = cur;
				Fire(EquipmentEventType.EQUIP, cur, true);
				return left;
			}
			// The main slot is emptied first, so the fake copies of its old item are gone before
			// the new ones are placed.
			InventoryItem old = Take(slot);
			// Each extra slot is emptied as well. Only one displaced item is returned: the main
			// slot's item, or else the first one found in an extra slot.
			for (int i = 0; i < item.proto.additional_slots.Count; ++i)
			{
				var extra = FindSlot(item.proto.additional_slots[i]);
				if (extra != null && extra != slot)
				{
					InventoryItem other = Take(extra);
					if (!other.IsEmpty() && old.IsEmpty())
						old = other;
					extra.item = item;
					extra.is_fake = true;
					extra.Reset();
				}
			}
			if (auto_load_assets)
				Assets.LoadSyncForResource(item.proto_id);
			slot.item = item;
			slot.is_fake = false;
			// Reset runs after the item is set, so the bone shows the new item's equipment_prefab.
			slot.Reset();
			Fire(EquipmentEventType.EQUIP, item);
			return old;
		}

		// empties a slot (with the fakes of its item) and tells who listens
		InventoryItem Take(EquipmentSlot slot)
		{
			// An empty slot is still cleared, which also drops a stale is_fake flag.
			if (slot.Empty())
			{
				slot.Clear();
				return new InventoryItem();
			}
			// Taking through a fake slot takes the item from the real slot that holds an equal
			// item. If no such slot exists, only the fake copy is cleared.
			if (slot.is_fake)
			{
				for (int i = 0; i < slots.Count; ++i)
					if (!slots[i].is_fake && slots[i].item.IsEqual(slot.item))
						return Take(slots[i]);
				slot.Clear();
				slot.Reset();
				return new InventoryItem();
			}
			InventoryItem item = slot.item;
			RemoveFromSlots(slot);
			Fire(EquipmentEventType.UNEQUIP, item);
			return item;
		}

		void RemoveFromSlots(EquipmentSlot slot)
		{
			// The item is read before anything is cleared, because the fakes are matched against
			// it.
			InventoryItem item = slot.item;
			for (int i = 0; i < slots.Count; ++i)
			{
				if (slots[i].is_fake && slots[i].item.IsCompatible(item))
				{
					slots[i].Clear();
					slots[i].Reset();
				}
			}
			slot.Clear();
			slot.Reset();
		}

		public InventoryItem Unequip(EquipmentSlot slot)
		{
			return Take(slot);
		}

		public InventoryItem Unequip(InventoryItem item)
		{
			for (int i = 0; i < slots.Count; ++i)
				if (!slots[i].is_fake && !slots[i].Empty() && slots[i].item.IsEqual(item))
					return Take(slots[i]);
			return new InventoryItem();
		}

		Inventory GetInventory()
		{
			var unit = GetComponent<Unit>();
			// The inventory of the Unit is preferred; otherwise an Inventory component on the same
			// object is used.
			return unit != null ? unit.inventory : GetComponent<Inventory>();
		}

		/// <summary>
		/// Equips the item of bag slot i; what it replaces goes back to the bag (to that slot
		/// when it is free).
		/// </summary>
		public bool EquipFromInventory(int i)
		{
			Inventory inv = GetInventory();
			InventoryItem item = inv.GetSlot(i);
			// A booster is used up, not worn, so it leaves the equip path here.
			if (item.proto is ProtoBooster)
				return DrinkBooster(inv, i, item);
			// All checks run before the item leaves the bag, so a refused item stays where it was;
			// only the weapon check can show an error.
			if (!item.CanBeEquipped() || FindSlot(item.proto.equipment_slot) == null || !CheckWeaponCompat(item, true))
				return false;
			if (!inv.ConsumeItem(i, item))
				return false;
			InventoryItem old = Equip(item);
			// The replaced item goes first to the freed bag slot i, then to any free space, and
			// whatever is still left is dropped as loot at the unit. EQUIP_FROM_INV is fired after
			// the EQUIP that Equip itself fires.
			if (!old.IsEmpty())
			{
				InventoryItem left = inv.AddItem(old, new Inventory.Index(i));
				if (!left.IsEmpty())
					left = inv.AddItem(left);
				if (!left.IsEmpty())
					Loot.DropFromInventory(transform, left);
			}
			Fire(EquipmentEventType.EQUIP_FROM_INV, item);
			return true;
		}

		// a booster is not worn: one of the stack is used up and starts its timer ("Drink")
		bool DrinkBooster(Inventory inv, int i, InventoryItem item)
		{
			var boosters = GetComponent<Boosters>();
			// A single piece of the stacked item, so only one booster is used up. Without a
			// Boosters component nothing is consumed.
			InventoryItem one = item.GetEmpty();
			one.old_amount = 1;
			if (boosters == null || !inv.ConsumeItem(i, one))
				return false;
			boosters.Apply(one);
			return true;
		}

		/// <summary>
		/// Takes the item off into the bag (slot to_idx, or any free one). With no room it stays on.
		/// </summary>
		public bool UnequipToInventory(InventoryItem item, int to_idx = -1)
		{
			Inventory inv = GetInventory();
			// The target slot must be empty or hold a compatible item; otherwise the window
			// offering a larger inventory opens and the item stays on.
			if (!inv.CanAddItem(item) || (to_idx >= 0 && !inv.GetSlot(to_idx).IsEmpty() && !inv.GetSlot(to_idx).IsCompatible(item)))
			{
				ExpandInventoryUI.Show(ExpandInventoryUI.Type.CANT_UNEQUIP);
				return false;
			}
			// Only a real slot holding an equal item can give it up.
			InventoryItem taken = Unequip(item);
			if (taken.IsEmpty())
				return false;
			InventoryItem left = inv.AddItem(taken, new Inventory.Index(to_idx));
			if (!left.IsEmpty())
				left = inv.AddItem(left);
			Fire(EquipmentEventType.UNEQUIP_TO_INV, taken);
			return true;
		}

		public SetInfo CalcSetInfo(uint set_id)
		{
			// For example, a set of 4 pieces with 2 worn and bonuses needing 2 and 4 gives
			// items_equipped 2, with the first bonus available and the second dimmed.
			var info = new SetInfo();
			info.proto = G.conf.Get<ProtoEquipSet>(set_id);
			info.items_total = info.proto.items.Count;
			for (int i = 0; i < info.proto.items.Count; ++i)
			{
				if (GetEquipped(info.proto.items[i]))
					info.items_equipped++;
			}
			info.bonuses = new HList<SetBonus>();
			for (int i = 0; i < info.proto.bonuses.Count; ++i)
			{
				var b = new SetBonus();
				b.conf = info.proto.bonuses[i];
				b.available = info.items_equipped >= b.conf.items_required;
				info.bonuses.Add(b);
			}
			return info;
		}

		bool GetEquipped(uint proto_id)
		{
			for (int i = 0; i < slots.Count; ++i)
				if (!slots[i].is_fake && !slots[i].Empty() && slots[i].item.proto_id == proto_id)
					return true;
			return false;
		}

		// one entry for each set that has a piece on
		public HList<SetInfo> CalcAllSetsInfo()
		{
			// A set id of 0 means the item belongs to no set. The seen list makes two pieces of
			// one set give a single entry.
			var res = new HList<SetInfo>();
			var seen = new List<uint>();
			for (int i = 0; i < slots.Count; ++i)
			{
				if (slots[i].is_fake || slots[i].Empty())
					continue;
				uint set_id = slots[i].item.GetEquipmentSetId();
				if (set_id == 0 || seen.Contains(set_id))
					continue;
				seen.Add(set_id);
				res.Add(CalcSetInfo(set_id));
			}
			return res;
		}

		/// <summary>
		/// Makes this doll wear what the other wears (a window's working copy synced back).
		/// </summary>
		public void CherryPickFrom(Equipment other)
		{
			// The first pass takes off every real item that differs from the other doll's in
			// identity or amount. The second pass equips the other doll's items into the slots
			// that are now empty, so items that are already equal are left untouched.
			for (int i = 0; i < slots.Count; ++i)
			{
				var mine = slots[i];
				var theirs = other.FindSlot(mine.conf.name);
				if (theirs == null || mine.is_fake || theirs.is_fake)
					continue;
				if (mine.item.IsEqual(theirs.item) && mine.item.amount == theirs.item.amount)
					continue;
				Take(mine);
			}
			for (int i = 0; i < other.slots.Count; ++i)
			{
				var theirs = other.slots[i];
				var mine = FindSlot(theirs.conf.name);
				if (mine == null || theirs.is_fake || theirs.Empty() || !mine.Empty())
					continue;
				Equip(theirs.item);
			}
		}

		// equipped items are saved under their slot: order is the slot index + 1
		public void Save(ref List<DataItem> items)
		{
			// Only items with a committed amount (old_amount above 0) are saved; slot index 0 is
			// written with order 1.
			for (int i = 0; i < slots.Count; ++i)
			{
				if (!slots[i].is_fake && !slots[i].Empty() && slots[i].item.old_amount > 0)
					items.Add(slots[i].item.Save(LIST, i + 1));
			}
		}

		/// <summary>
		/// Every slot is emptied first, and Reset also removes its shown object; then each entry
		/// goes through Equip, so stacking, fake slots and EQUIP events work as they do in play.
		/// </summary>
		public void Load(List<DataItem> items)
		{
			for (int i = 0; i < slots.Count; ++i)
			{
				slots[i].Clear();
				slots[i].Reset();
			}
			for (int i = 0; i < items.Count; ++i)
			{
				// Entries of other lists, with no proto, or with zero amount are skipped.
				if (items[i].list != (uint)LIST || items[i].proto_id == 0 || items[i].amount == 0)
					continue;
				Equip(InventoryItem.Load(items[i]));
			}
		}

		public void CommitNew()
		{
			for (int i = 0; i < slots.Count; ++i)
			{
				// The item is read into a local, changed and stored back. For example, old 2 and
				// new 1 become old 3 and new 0.
				InventoryItem item = slots[i].item;
				item.old_amount += item.new_amount;
				item.new_amount = 0;
				slots[i].item = item;
			}
		}

		public void GetNewItems(List<InventoryItem> new_items)
		{
			for (int i = 0; i < slots.Count; ++i)
			{
				// Fake slots are skipped, so an item that takes several slots is reported only
				// once.
				if (slots[i].is_fake || slots[i].item.proto_id == 0 || slots[i].item.new_amount == 0)
					continue;
				InventoryItem copy = slots[i].item;
				InventoryItem.StackNewItem(new_items, copy.ExtractNew());
			}
		}
	}
}
