using System;
using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// A bag of item slots plus the slot-less stock (gold, gems, mana, keys). Slots grow by
	/// SLOTS_PER_UPGRADE up to MAX_SLOTS at a price from the upgrade config. Items that come in
	/// are "new" until committed; only committed amounts are saved.
	/// </summary>
	public class Inventory : EntityComponent, IReleasable, IReusable
	{
		public const uint GEM_ID = 9211505u;
		public const uint PAID_GEM_ID = 51128752u;

		/// <summary>
		/// A place in the inventory: a slot, or (slot false) an entry of the stock list.
		/// </summary>
		public struct Index
		{
			public int i;
			public bool slot;
			public bool valid;

			public Index(int i_, bool slot_ = true)
			{
				i = i_;
				slot = slot_;
				valid = i_ >= 0;
			}
		}

		public class SearchConstraint
		{
			public Func<InventoryItem, bool> match;

			public SearchConstraint(Func<InventoryItem, bool> match_)
			{
				match = match_;
			}
		}

		// the bag and the stock are saved as list 0 (InitialData, OwnedItemsAddStock)
		public static readonly EnumItemList LIST = (EnumItemList)0;

		public delegate void OnChangeCb(InventoryEvent e);
		public OnChangeCb OnChange;

		public int TOTAL_SLOTS { get; private set; }
		public int MAX_SLOTS { get; private set; }
		public int SLOTS_PER_UPGRADE { get; private set; }
		int initial_slots;
		string upgrade_conf_strid;

		List<InventoryItem> slots = new List<InventoryItem>();
		List<InventoryItem> stock = new List<InventoryItem>();

		// copies leave special stock (keys, quest items) where it is
		public static bool SkipSpecials(InventoryItem item)
		{
			return item.stock is ProtoSpecialStock;
		}

		public void Init(int slots_, int max_slots, int slots_per_upgrade, string upgrade_conf_strid_)
		{
			initial_slots = slots_;
			TOTAL_SLOTS = slots_;
			MAX_SLOTS = Math.Max(max_slots, slots_);
			SLOTS_PER_UPGRADE = slots_per_upgrade;
			upgrade_conf_strid = upgrade_conf_strid_;
			Reset();
		}

		public void Reset()
		{
			slots.Clear();
			stock.Clear();
			EnsureSlots();
		}

		public void Purge()
		{
			Reset();
			OnChange = null;
		}

		public override void OnRelease()
		{
			Purge();
		}

		void EnsureSlots()
		{
			while (slots.Count < TOTAL_SLOTS)
				slots.Add(new InventoryItem());
		}

		void Fire(InventoryEvent e)
		{
			if (OnChange != null)
				OnChange(e);
		}

		public InventoryItem GetSlot(int i)
		{
			if (i < 0 || i >= slots.Count)
				return new InventoryItem();
			return slots[i];
		}

		public InventoryItem GetItem(Index idx)
		{
			if (!idx.valid)
				return new InventoryItem();
			if (idx.slot)
				return GetSlot(idx.i);
			return idx.i < stock.Count ? stock[idx.i] : new InventoryItem();
		}

		public void SetItem(Index idx, InventoryItem item)
		{
			if (!idx.valid)
				return;
			if (idx.slot)
			{
				slots[idx.i] = item.IsEmpty() ? new InventoryItem() : item;
			}
			else if (item.IsEmpty())
			{
				stock.RemoveAt(idx.i);
			}
			else
			{
				stock[idx.i] = item;
			}
		}

		// how many of one item a slot takes; 0 means no cap
		static int SlotCap(InventoryItem item)
		{
			ProtoItem p = item.stock as ProtoItem;
			return p == null ? 0 : (int)p.slot_max;
		}

		/// <summary>
		/// Adds the item as new. With a valid index it goes to that slot only; otherwise it first
		/// tops up compatible stacks, then fills empty slots. Returns what did not fit.
		/// </summary>
		public InventoryItem AddItem(InventoryItem item, Index idx = default(Index), bool with_tracking = true)
		{
			if (item.IsEmpty())
				return new InventoryItem();
			// everything that comes in counts as new until committed
			item.new_amount += item.old_amount;
			item.old_amount = 0;

			if (!item.RequiresSlot())
			{
				for (int i = 0; i < stock.Count; ++i)
				{
					if (stock[i].IsCompatible(item))
					{
						InventoryItem cur = stock[i];
						cur.Add(item);
						stock[i] = cur;
						Fire(InventoryEvent.Stacked(cur, item.amount, with_tracking));
						return new InventoryItem();
					}
				}
				stock.Add(item);
				Fire(InventoryEvent.Added(item, item.amount, with_tracking));
				return new InventoryItem();
			}

			if (idx.valid && idx.slot)
				return PutInSlot(idx.i, item, with_tracking);

			for (int i = 0; i < slots.Count && !item.IsEmpty(); ++i)
			{
				if (!slots[i].IsEmpty() && slots[i].IsCompatible(item) && !slots[i].IsFull())
					item = PutInSlot(i, item, with_tracking);
			}
			for (int i = 0; i < slots.Count && !item.IsEmpty(); ++i)
			{
				if (slots[i].IsEmpty())
					item = PutInSlot(i, item, with_tracking);
			}
			return item.IsEmpty() ? new InventoryItem() : item;
		}

		InventoryItem PutInSlot(int i, InventoryItem item, bool with_tracking)
		{
			if (i < 0 || i >= slots.Count)
				return item;
			InventoryItem cur = slots[i];
			if (cur.IsEmpty())
			{
				int cap = SlotCap(item);
				InventoryItem part = item;
				InventoryItem rest = new InventoryItem();
				if (cap > 0 && item.amount > cap)
				{
					rest = item;
					part = rest.Extract(cap);
				}
				slots[i] = part;
				Fire(InventoryEvent.Added(part, part.amount, with_tracking));
				return rest;
			}
			if (!cur.IsCompatible(item))
				return item;
			int before = cur.amount;
			InventoryItem left = cur.Add(item);
			slots[i] = cur;
			if (cur.amount != before)
				Fire(InventoryEvent.Stacked(cur, cur.amount - before, with_tracking));
			return left;
		}

		public bool CanAddItem(InventoryItem item)
		{
			if (item.IsEmpty() || !item.RequiresSlot())
				return true;
			int cap = SlotCap(item);
			if (cap == 0)
				return FindItemIdx(new SearchConstraint(s => s.IsCompatible(item))).valid || CountBusySlots() < TOTAL_SLOTS;
			long room = 0;
			for (int i = 0; i < slots.Count; ++i)
			{
				if (slots[i].IsEmpty())
					room += cap;
				else if (slots[i].IsCompatible(item))
					room += Math.Max(0, cap - slots[i].amount);
			}
			return room >= item.amount;
		}

		bool Matches(InventoryItem have, InventoryItem want)
		{
			return !have.IsEmpty() && have.IsCompatible(want);
		}

		public uint GetTotalAmount(InventoryItem item)
		{
			long total = 0;
			for (int i = 0; i < stock.Count; ++i)
				if (Matches(stock[i], item))
					total += stock[i].amount;
			for (int i = 0; i < slots.Count; ++i)
				if (Matches(slots[i], item))
					total += slots[i].amount;
			return (uint)total;
		}

		public uint GetTotalAmount(uint proto_id)
		{
			long total = 0;
			for (int i = 0; i < stock.Count; ++i)
				if (stock[i].proto_id == proto_id)
					total += stock[i].amount;
			for (int i = 0; i < slots.Count; ++i)
				if (slots[i].proto_id == proto_id)
					total += slots[i].amount;
			return (uint)total;
		}

		public uint GetTotalAmount(EnumStock id)
		{
			return GetTotalAmount((uint)id);
		}

		public uint GetTotalGems()
		{
			return GetTotalAmount(GEM_ID);
		}

		public uint GetPaidGems()
		{
			return GetTotalAmount(PAID_GEM_ID);
		}

		/// <summary>
		/// Takes item.amount of that item from wherever it lies, or nothing and false when there
		/// is not enough.
		/// </summary>
		public bool ConsumeItem(InventoryItem item)
		{
			if (item.amount < 0)
				return false;
			if (item.amount == 0)
				return true;
			if (GetTotalAmount(item) < item.amount)
				return false;
			int left = item.amount;
			for (int i = stock.Count - 1; i >= 0 && left > 0; --i)
			{
				if (Matches(stock[i], item))
					left -= Take(new Index(i, false), left);
			}
			for (int i = slots.Count - 1; i >= 0 && left > 0; --i)
			{
				if (Matches(slots[i], item))
					left -= Take(new Index(i), left);
			}
			Fire(InventoryEvent.Consume(item));
			return true;
		}

		public bool ConsumeItem(int i, InventoryItem item)
		{
			return ConsumeItem(new Index(i), item);
		}

		public bool ConsumeItem(Index idx, InventoryItem item)
		{
			InventoryItem have = GetItem(idx);
			if (item.amount < 0 || !Matches(have, item) || have.amount < item.amount)
				return false;
			Take(idx, item.amount);
			Fire(InventoryEvent.Consume(item));
			return true;
		}

		// takes up to n from one place, the new part first; returns how many were taken
		int Take(Index idx, int n)
		{
			InventoryItem cur = GetItem(idx);
			int take = Math.Min(n, cur.amount);
			cur.amount = cur.amount - take;
			SetItem(idx, cur);
			return take;
		}

		public int CountBusySlots()
		{
			int n = 0;
			for (int i = 0; i < slots.Count; ++i)
				if (!slots[i].IsEmpty())
					n++;
			return n;
		}

		public Index FindItemIdx(SearchConstraint c)
		{
			for (int i = 0; i < slots.Count; ++i)
				if (!slots[i].IsEmpty() && c.match(slots[i]))
					return new Index(i);
			for (int i = 0; i < stock.Count; ++i)
				if (!stock[i].IsEmpty() && c.match(stock[i]))
					return new Index(i, false);
			return new Index(-1);
		}

		public Index FindUnfilledItemIdx(uint proto_id)
		{
			return FindItemIdx(new SearchConstraint(s => s.proto_id == proto_id && !s.IsFull()));
		}

		/// <summary>
		/// Calls cb for each item until it returns false; the stock list is walked from its end
		/// so cb may consume what it is given.
		/// </summary>
		public void ForeachItem(Func<Index, bool> cb)
		{
			for (int i = 0; i < slots.Count; ++i)
			{
				if (!slots[i].IsEmpty() && !cb(new Index(i)))
					return;
			}
			for (int i = stock.Count - 1; i >= 0; --i)
			{
				if (i < stock.Count && !stock[i].IsEmpty() && !cb(new Index(i, false)))
					return;
			}
		}

		public void Swap(int i, int j)
		{
			Swap(this, i, this, j);
		}

		public static void Swap(Inventory a, int i, Inventory b, int j)
		{
			InventoryItem x = a.GetSlot(i);
			InventoryItem y = b.GetSlot(j);
			a.SetItem(new Index(i), y);
			b.SetItem(new Index(j), x);
			a.Fire(InventoryEvent.Stacked(y, 0, false));
			if (b != a)
				b.Fire(InventoryEvent.Stacked(x, 0, false));
		}

		public void SwapOrStack(int to, int from)
		{
			SwapOrStack(this, to, this, from);
		}

		/// <summary>
		/// Moves the item at from onto the slot to: it joins a compatible stack there (the rest
		/// stays at from), else the two trade places.
		/// </summary>
		public static void SwapOrStack(Inventory to_inv, int to, Inventory from_inv, int from)
		{
			if (to_inv == from_inv && to == from)
				return;
			InventoryItem dst = to_inv.GetSlot(to);
			InventoryItem src = from_inv.GetSlot(from);
			if (!dst.IsEmpty() && !src.IsEmpty() && dst.IsCompatible(src) && !dst.IsFull())
			{
				InventoryItem left = dst.Add(src);
				to_inv.SetItem(new Index(to), dst);
				from_inv.SetItem(new Index(from), left);
				to_inv.Fire(InventoryEvent.Stacked(dst, src.amount - left.amount, false));
				if (from_inv != to_inv)
					from_inv.Fire(InventoryEvent.Consume(src.Extract(src.amount - left.amount)));
				return;
			}
			Swap(to_inv, to, from_inv, from);
		}

		public int UpgradeSlotsCount()
		{
			if (SLOTS_PER_UPGRADE <= 0)
				return 0;
			return (MAX_SLOTS - TOTAL_SLOTS + SLOTS_PER_UPGRADE - 1) / SLOTS_PER_UPGRADE;
		}

		public void UpgradeSlots()
		{
			if (UpgradeSlotsCount() <= 0)
				return;
			TOTAL_SLOTS = Math.Min(MAX_SLOTS, TOTAL_SLOTS + SLOTS_PER_UPGRADE);
			EnsureSlots();
			Fire(InventoryEvent.UpgradeSlots(TOTAL_SLOTS));
		}

		/// <summary>
		/// The price of the next upgrade: the config entry for that upgrade number, else the
		/// last entry below it.
		/// </summary>
		public uint GetUpgradeCost()
		{
			if (string.IsNullOrEmpty(upgrade_conf_strid) || SLOTS_PER_UPGRADE <= 0)
				return 0;
			var conf = G.conf.Find<ConfInventoryUpgrades>(upgrade_conf_strid);
			if (conf == null)
				return 0;
			uint next = (uint)((TOTAL_SLOTS - initial_slots) / SLOTS_PER_UPGRADE + 1);
			uint price = 0;
			uint best = 0;
			for (int i = 0; i < conf.prices.Count; ++i)
			{
				var p = conf.prices[i];
				if (p.upgrade_number == next)
					return p.price;
				if (p.upgrade_number < next && p.upgrade_number >= best)
				{
					best = p.upgrade_number;
					price = p.price;
				}
			}
			return price;
		}

		/// <summary>
		/// Writes committed amounts only: slot i under order i + 1, stock under order 0; the
		/// slot count goes to infos under the list's id.
		/// </summary>
		public void Save(List<DataItem> items, List<DataInventoryInfo> infos, EnumItemList? list_ = null)
		{
			EnumItemList list = list_ ?? LIST;
			for (int i = 0; i < slots.Count; ++i)
			{
				if (slots[i].proto_id != 0 && slots[i].old_amount > 0)
					items.Add(slots[i].Save(list, i + 1));
			}
			for (int i = 0; i < stock.Count; ++i)
			{
				if (stock[i].proto_id != 0 && stock[i].old_amount > 0)
					items.Add(stock[i].Save(list, 0));
			}
			if (infos != null)
			{
				var info = new DataInventoryInfo();
				info.player_id = G.self.PLAYER_ID;
				info.id = (uint)list;
				info.total_slots = (uint)TOTAL_SLOTS;
				infos.Add(info);
			}
		}

		public void Load(List<DataItem> items, List<DataInventoryInfo> infos, EnumItemList? list_ = null)
		{
			EnumItemList list = list_ ?? LIST;
			if (infos != null)
			{
				for (int i = 0; i < infos.Count; ++i)
				{
					if (infos[i].id == (uint)list && infos[i].total_slots > 0)
						TOTAL_SLOTS = Math.Min(MAX_SLOTS, Math.Max(initial_slots, (int)infos[i].total_slots));
				}
			}
			LoadList(items, list);
		}

		/// <summary>
		/// Loads one list into a set of n slots (the ability gem sets).
		/// </summary>
		public void LoadNew(List<DataItem> items, EnumItemList list, uint n)
		{
			TOTAL_SLOTS = (int)n;
			MAX_SLOTS = Math.Max(MAX_SLOTS, TOTAL_SLOTS);
			LoadList(items, list);
		}

		void LoadList(List<DataItem> items, EnumItemList list)
		{
			Reset();
			var unplaced = new List<InventoryItem>();
			for (int k = 0; k < items.Count; ++k)
			{
				DataItem d = items[k];
				if (d.list != (uint)list || d.proto_id == 0 || d.amount == 0)
					continue;
				InventoryItem item = InventoryItem.Load(d);
				if (!item.RequiresSlot())
				{
					AddStock(item);
					continue;
				}
				int order = (int)(d.id - InventoryItem.Uid(list, 0));
				int i = order - 1;
				if (i >= 0 && i < slots.Count && slots[i].IsEmpty())
					slots[i] = item;
				else
					unplaced.Add(item);
			}
			for (int k = 0; k < unplaced.Count; ++k)
			{
				for (int i = 0; i < slots.Count; ++i)
				{
					if (slots[i].IsEmpty())
					{
						slots[i] = unplaced[k];
						break;
					}
				}
			}
		}

		void AddStock(InventoryItem item)
		{
			for (int i = 0; i < stock.Count; ++i)
			{
				if (stock[i].IsCompatible(item))
				{
					InventoryItem cur = stock[i];
					cur.Add(item);
					stock[i] = cur;
					return;
				}
			}
			stock.Add(item);
		}

		// new amounts become owned
		public void CommitNew()
		{
			for (int i = 0; i < slots.Count; ++i)
				slots[i] = Committed(slots[i]);
			for (int i = 0; i < stock.Count; ++i)
				stock[i] = Committed(stock[i]);
		}

		static InventoryItem Committed(InventoryItem item)
		{
			item.old_amount += item.new_amount;
			item.new_amount = 0;
			return item;
		}

		// commits up to item.amount of the new part of that item
		public void Commit(InventoryItem item)
		{
			int left = item.amount;
			for (int i = 0; i < stock.Count && left > 0; ++i)
				stock[i] = CommitPart(stock[i], item, ref left);
			for (int i = 0; i < slots.Count && left > 0; ++i)
				slots[i] = CommitPart(slots[i], item, ref left);
		}

		static InventoryItem CommitPart(InventoryItem have, InventoryItem want, ref int left)
		{
			if (have.IsEmpty() || !have.IsCompatible(want))
				return have;
			uint n = Math.Min((uint)have.new_amount, (uint)left);
			have.new_amount -= n;
			have.old_amount += n;
			left -= (int)n;
			return have;
		}

		public void GetNewItems(List<InventoryItem> new_items)
		{
			for (int i = 0; i < slots.Count; ++i)
				AddNew(new_items, slots[i]);
			for (int i = 0; i < stock.Count; ++i)
				AddNew(new_items, stock[i]);
		}

		static void AddNew(List<InventoryItem> new_items, InventoryItem item)
		{
			if (item.proto_id == 0 || item.new_amount == 0)
				return;
			InventoryItem copy = item;
			InventoryItem.StackNewItem(new_items, copy.ExtractNew());
		}

		/// <summary>
		/// Takes the other inventory's slots and stock; entries for which skip is true stay as
		/// they were here.
		/// </summary>
		public void CopyFrom(Inventory other, Func<InventoryItem, bool> skip = null)
		{
			initial_slots = other.initial_slots;
			TOTAL_SLOTS = other.TOTAL_SLOTS;
			MAX_SLOTS = other.MAX_SLOTS;
			SLOTS_PER_UPGRADE = other.SLOTS_PER_UPGRADE;
			upgrade_conf_strid = other.upgrade_conf_strid;
			slots = new List<InventoryItem>(other.slots);
			var kept = new List<InventoryItem>();
			if (skip != null)
			{
				for (int i = 0; i < stock.Count; ++i)
					if (skip(stock[i]))
						kept.Add(stock[i]);
			}
			for (int i = 0; i < other.stock.Count; ++i)
				if (skip == null || !skip(other.stock[i]))
					kept.Add(other.stock[i]);
			stock = kept;
		}

		/// <summary>
		/// Display order: better quality first, then higher level, then by name.
		/// </summary>
		public static void HumanSort(List<InventoryItem> items)
		{
			items.Sort((a, b) =>
			{
				ProtoItem pa = a.proto;
				ProtoItem pb = b.proto;
				int qa = pa != null ? (int)pa.quality : -1;
				int qb = pb != null ? (int)pb.quality : -1;
				if (qa != qb)
					return qb.CompareTo(qa);
				if ((int)a.level != (int)b.level)
					return ((int)b.level).CompareTo((int)a.level);
				string na = a.stock != null ? a.stock.strid : string.Empty;
				string nb = b.stock != null ? b.stock.strid : string.Empty;
				return string.CompareOrdinal(na, nb);
			});
		}
	}
}
