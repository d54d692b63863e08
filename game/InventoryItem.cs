/*
 * Represents a stack of one config prototype in the inventory. Its count is split into old_amount
 * and new_amount, and it also carries a level, a loot level, two extra values, 3 gem sockets and 5
 * affix sockets. Items come from Make or from a saved DataItem via Load, and ToData or Save turn
 * them back into a DataItem. At creation, InitUpgrades raises the level to the prototype's upgrade
 * level and fills gem sockets from a weighted random gem set. Decreases through the amount setter
 * and Extract take from new_amount before old_amount. Because this is a struct, mutating calls
 * change only the copy they run on, so list entries must be written back, as StackNewItem does.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;


namespace game
{
	public struct InventoryItem
	{
		// effectiveness amount is the sum of old_amount and new_amount, new items in inventory
		// don't have this relation
		public uint proto_id;
		public ObscuredUInt old_amount;
		public ObscuredUInt new_amount;

		public ObscuredInt extra_value_1;
		public ObscuredInt extra_value_2;

		public ObscuredInt level; // current level, 0 is lowest tier
		public ObscuredInt loot_level; // item level, 0 is lowest tier
		/// <summary>
		/// Every factory sizes these to 3 gem and 5 affix sockets, which matches the fixed socket
		/// fields that Load and ToData map one to one.
		/// </summary>
		public SocketsInfo gem_sockets;
		public SocketsInfo affix_sockets;

		/// <summary>
		/// Cache for the conf getter. It is reused only while its id equals proto_id, so changing
		/// proto_id forces a fresh lookup.
		/// </summary>
		private ConfBase _conf;

		/// <summary>
		/// Uid packs list and order id as list * 10000000 + order_id. List 2 with order 15 gives
		/// 20000015, so order ids must stay below 10000000 to keep lists apart.
		/// </summary>
		public static readonly int ITEM_LIST_CODE_OFFSET = 10000000;

		// applies to items
		private InventoryItem(uint proto_id_, uint old_amount_, uint new_amount_)
		{
			_conf = null;
			proto_id = proto_id_;
			old_amount = old_amount_;
			new_amount = new_amount_;
			extra_value_1 = 0;
			extra_value_2 = 0;

			level = 0;
			loot_level = 0;
			gem_sockets = new SocketsInfo(3);
			affix_sockets = new SocketsInfo(5);
			InitUpgrades();
		}

		/// <summary>
		/// Runs last in each factory because it writes into gem_sockets, which must already exist.
		/// Items whose conf is not a ProtoItem, including proto_id 0, are left untouched. The level
		/// is only raised, never lowered.
		/// </summary>
		void InitUpgrades()
		{
			if (proto == null) return;

			// check if we need update item lvl
			if (proto.upgrade_level > level)
				level = ((int)proto.upgrade_level);

			// check if should unlock gems (confset equipment)
			List<ConfGemstoneSocket> gem_list = SelectGemstoneSet();
			for (int i = 0; gem_list != null && i < gem_list.Count; ++i)
				gem_sockets[i] = new ItemSocket(gem_list[i].stone, gem_list[i].stone_upgrade_level, 0f);
		}

		/// <summary>
		/// Shared by all items and filled lazily by BuildItem2SetMap when empty. If no equipment
		/// sets exist, it stays empty and is rebuilt on every GetEquipmentSetId call.
		/// </summary>
		private static Dictionary<uint, uint> item2set = new Dictionary<uint, uint>();

		/// <summary>
		/// Reached only from InitUpgrades after proto was checked non-null. A null result, meaning
		/// the prototype has no gem sets, unlocks no gems.
		/// </summary>
		List<ConfGemstoneSocket> SelectGemstoneSet()
		{
			int items_count = proto.gem_sockets.Count;
			if (items_count < 1)
				return null;
			int sum_p = 0;
			for (int i = 0; i < items_count; ++i)
				sum_p += (int)proto.gem_sockets[i].p;
			// Weighted pick among the gem sets, each weighted by its p. Range(0, sum_p) returns
			// 0..sum_p-1. With weights 2 and 3, rolls 0..1 pick the first set and rolls 2..4 pick
			// the second. If every weight is 0, the roll is 0 and the last set is picked.
			int secret = UnityEngine.Random.Range(0, sum_p);
			for (int i = 0; i < items_count; ++i)
			{
				secret -= (int)proto.gem_sockets[i].p;
				if (secret < 0)
					return proto.gem_sockets[i].gems;
			}
			// Reached only if the subtractions never bring secret below 0. The last set then
			// wins.
			return proto.gem_sockets[items_count-1].gems;
		}

		/// <summary>
		/// The whole amount goes to old_amount and new_amount is 0, so a freshly made item is not
		/// counted as new. The conf is resolved later from proto_id.
		/// </summary>
		public static InventoryItem Make(uint proto_id_, uint amount_ = 1)
		{
			InventoryItem this_ = new InventoryItem();
			this_.proto_id = proto_id_;
			this_.new_amount = 0;
			this_.old_amount = amount_;
			this_.level = 0;
			this_.loot_level = 0;

			this_._conf = null;
			this_.gem_sockets = new SocketsInfo(3);
			this_.affix_sockets = new SocketsInfo(5);
			this_.InitUpgrades();

			return this_;
		}

		/// <summary>
		/// Seeds _conf with the given conf, so the conf getter skips the lookup while the id still
		/// matches.
		/// </summary>
		public static InventoryItem Make(ConfBase conf, uint amount_)
		{
			InventoryItem this_ = new InventoryItem();
			this_.proto_id = conf.id;
			this_.new_amount = 0;
			this_.old_amount = amount_;
			this_.level = 0;
			this_.loot_level = 0;

			this_._conf = conf;
			this_.gem_sockets = new SocketsInfo(3);
			this_.affix_sockets = new SocketsInfo(5);
			this_.InitUpgrades();

			return this_;
		}

		public static InventoryItem MakeFromIDless(ConfBase conf, uint amount_)
		{
			// Make reads conf.id as proto_id, so it is passed through EnsureID first.
			conf = G.conf.EnsureID(conf);
			return Make(conf, amount_);
		}

		/// <summary>
		/// A stored amount of 0 becomes 1 unless the flag is false. Make runs InitUpgrades, then
		/// the saved fields are applied over it.
		/// </summary>
		public static InventoryItem Load(DataItem data, bool force_amount_at_least_one = true)
		{
			uint dataItemAmount = data.amount;
			if (force_amount_at_least_one && dataItemAmount == 0)
				dataItemAmount = 1;

			InventoryItem item = Make(data.proto_id, dataItemAmount);
			// The saved level wins only when higher, so the prototype's upgrade level set by
			// InitUpgrades acts as a floor.
			if (data.level > item.level)
				item.level = (int)data.level;
			item.loot_level = (int)data.loot_level;
			item.extra_value_1 = data.extra_1;
			item.extra_value_2 = data.extra_2;

			// The saved sockets overwrite any gems InitUpgrades rolled, including with empty
			// entries whose proto_id is 0.
			item.gem_sockets[0] = new ItemSocket {proto_id = data.socket1, level = data.socket1_level};
			item.gem_sockets[1] = new ItemSocket {proto_id = data.socket2, level = data.socket2_level};
			item.gem_sockets[2] = new ItemSocket {proto_id = data.socket3, level = data.socket3_level};

			item.affix_sockets[0] = new ItemSocket { proto_id = data.affix1, level = data.affix1_level, value = data.affix1_value };
			item.affix_sockets[1] = new ItemSocket { proto_id = data.affix2, level = data.affix2_level, value = data.affix2_value };
			item.affix_sockets[2] = new ItemSocket { proto_id = data.affix3, level = data.affix3_level, value = data.affix3_value };
			item.affix_sockets[3] = new ItemSocket { proto_id = data.affix4, level = data.affix4_level, value = data.affix4_value };
			item.affix_sockets[4] = new ItemSocket { proto_id = data.affix5, level = data.affix5_level, value = data.affix5_value };

			return item;
		}

		public static uint Uid(EnumItemList list, int order_id)
		{
			// Example: list value 3 and order 7 give 30000007, stored as uint.
			int item_key = (int)list * ITEM_LIST_CODE_OFFSET + order_id;
			return (uint)item_key;
		}

		public DataItem Save(EnumItemList list, int order_id)
		{
			DataItem data = ToData();
			data.id = Uid(list, order_id);
			data.list = (uint)list;
			return data;
		}

		/// <summary>
		/// data.amount holds old_amount only, and new_amount is not part of the record. The Verify
		/// calls guard the casts of level and loot level to uint. Socket and affix levels are
		/// narrowed to byte, so only values 0..255 survive a round trip unchanged.
		/// </summary>
		public DataItem ToData()
		{
			Error.Verify((int)level >= 0);
			Error.Verify((int)loot_level >= 0);
			DataItem data = new DataItem();
			data.player_id = G.self.PLAYER_ID;
			data.proto_id = proto_id;
			data.amount = old_amount;
			data.level = (uint)(int)level;
			data.loot_level = (uint)(int)loot_level;
			data.extra_1 = extra_value_1;
			data.extra_2 = extra_value_2;
			data.socket1 = gem_sockets[0].proto_id;
			data.socket1_level = (byte)gem_sockets[0].level;
			data.socket2 = gem_sockets[1].proto_id;
			data.socket2_level = (byte)gem_sockets[1].level;
			data.socket3 = gem_sockets[2].proto_id;
			data.socket3_level = (byte)gem_sockets[2].level;
			data.affix1 = affix_sockets[0].proto_id;
			data.affix1_level = (byte)affix_sockets[0].level;
			data.affix1_value = affix_sockets[0].value;

			data.affix2 = affix_sockets[1].proto_id;
			data.affix2_level = (byte)affix_sockets[1].level;
			data.affix2_value = affix_sockets[1].value;

			data.affix3 = affix_sockets[2].proto_id;
			data.affix3_level = (byte)affix_sockets[2].level;
			data.affix3_value = affix_sockets[2].value;

			data.affix4 = affix_sockets[3].proto_id;
			data.affix4_level = (byte)affix_sockets[3].level;
			data.affix4_value = affix_sockets[3].value;

			data.affix5 = affix_sockets[4].proto_id;
			data.affix5_level = (byte)affix_sockets[4].level;
			data.affix5_value = affix_sockets[4].value;

			return data;
		}

		/// <summary>
		/// Reads as the sum of both parts. Setting a larger total puts the whole increase into
		/// new_amount. Setting a smaller one drains new_amount first, then old_amount. Example: old
		/// 5, new 3, set to 4 gives v = 4 &gt; 3, so new becomes 0 and old becomes 4.
		/// </summary>
		public int amount
		{
			set
			{
				int v = value - this.amount;
				if (v == 0) return;
				if (v > 0)
				{
					new_amount += (uint)v;
					return;
				}
				v = -v;
				if ((uint)new_amount >= (uint)v)
				{
					new_amount -= (uint)v;
				}
				else
				{
					v -= (int)(uint)new_amount;
					new_amount = 0;
					old_amount -= (uint)v;
				}
			}
			get { return (int)((uint)old_amount + (uint)new_amount); }
		}

		// returns remainder that didn't fit
		public InventoryItem Add(InventoryItem other)
		{
			proto_id = other.proto_id;
			gem_sockets = other.gem_sockets;
			affix_sockets = other.affix_sockets;
			level = other.level;
			loot_level = other.loot_level;
			extra_value_1 = other.extra_value_1;
			extra_value_2 = other.extra_value_2;

			ProtoItem proto = other.stock as ProtoItem;
			if (proto != null && proto.slot_max > 0 && (uint)((int)proto.slot_max - amount) < other.amount)
			{
				int max_to_add = (int)proto.slot_max - amount;
				if (max_to_add > 0)
				{
					// other is a by-value parameter, so Extract reduces this local copy, which is
					// what gets returned as the remainder.
					InventoryItem add_part = other.Extract(max_to_add);
					old_amount += add_part.old_amount;
					new_amount += add_part.new_amount;
				}
				return other;
			}
			else
			{
				old_amount += other.old_amount;
				new_amount += other.new_amount;
				return new InventoryItem();
			}
		}

		/// <summary>
		/// When each part covers its counterpart, they are subtracted part by part and the split is
		/// kept. Otherwise the totals go through the amount setter. Example: old 5, new 1 minus new
		/// 2 gives total 4, with new 0 and old 4.
		/// </summary>
		public void Sub(InventoryItem other)
		{
			if ((uint)old_amount >= other.old_amount && (uint)new_amount >= other.new_amount)
			{
				old_amount -= other.old_amount;
				new_amount -= other.new_amount;
				return;
			}
			amount -= other.amount;
		}

		// returns remainder that didn't extract if more than had
		public InventoryItem Extract(int value)
		{
			InventoryItem item = GetEmpty();
			if ((uint)new_amount > value)
			{
				item.new_amount = (uint)value;
				new_amount -= (uint)value;
			}
			else
			{
				item.new_amount = new_amount;
				value -= (int)(uint)new_amount;
				item.old_amount = (uint)value;
				new_amount = 0;
				old_amount -= (uint)value;
			}
			return item;
		}

		// extracts only new amount without any modifications
		public InventoryItem ExtractNew()
		{
			InventoryItem item = new InventoryItem();
			item.proto_id = proto_id;
			item.new_amount = new_amount;
			item.gem_sockets = gem_sockets;
			item.affix_sockets = affix_sockets;
			item.level = level;
			item.loot_level = loot_level;
			item.extra_value_1 = extra_value_1;
			item.extra_value_2 = extra_value_2;
			new_amount = 0;
			return item;
		}

		// cached conf fabric
		public ConfBase conf
		{
			get
			{
				// proto_id 0 means no item, so there is no lookup.
				if (proto_id == 0)
					return null;

				if (_conf != null && _conf.id == proto_id)
					return _conf;

				_conf = G.conf.Get<ConfBase>(proto_id);
				return _conf;
			}
		}

		public ProtoStock stock { get { return conf as ProtoStock; } }

		public ProtoItem proto { get { return conf as ProtoItem; } }

		public bool IsValid()
		{
			return proto_id != 0;
		}

		/// <summary>
		/// A default-constructed item is empty, as is any stack whose total is 0.
		/// </summary>
		public bool IsEmpty()
		{
			return proto_id == 0 || amount == 0;
		}

		/// <summary>
		/// If this item's conf is not a ProtoItem, or is a ProtoResource, only ids are compared.
		/// Otherwise level, loot level, extras and both socket sets must match too. Amounts never
		/// matter.
		/// </summary>
		public bool IsCompatible(InventoryItem other)
		{
			bool id_eq = proto_id == other.proto_id;
			if (proto == null || proto is ProtoResource)
				return id_eq;

			// Optimised
			return	id_eq &&
					level == other.level &&
					loot_level == other.loot_level &&
					extra_value_1 == other.extra_value_1 &&
					extra_value_2 == other.extra_value_2 &&
					affix_sockets.IsEqual(other.affix_sockets) &&
					gem_sockets.IsEqual(other.gem_sockets);
		}

		/// <summary>
		/// Same identity, both amounts 0 and no cached conf. Extract fills this in.
		/// </summary>
		public InventoryItem GetEmpty()
		{
			return new InventoryItem(){
				proto_id = proto_id,
				gem_sockets = gem_sockets,
                affix_sockets = affix_sockets,
				level = level,
				loot_level = loot_level,
				extra_value_1 = extra_value_1,
				extra_value_2 = extra_value_2,
            };
		}

		/// <summary>
		/// No ProtoItem or a slot_max of 0 means unlimited, so the stack is never full.
		/// </summary>
		public bool IsFull()
		{
			ProtoItem p = stock as ProtoItem;
			if (p == null || p.slot_max == 0)
				return false;
			return amount >= p.slot_max;
		}

		public bool IsUpgradeable()
		{
			return proto != null && proto.GetLevelsCount() > 1;
		}

		public bool CanUpgrade()
		{
			// N levels allow levels 0..N-1. With 4 levels, an item at level 3 cannot upgrade.
			return IsUpgradeable() && level < proto.GetLevelsCount() - 1;
		}

		public bool CanBeEquipped()
		{
			return proto != null && proto.equipment_slot != EnumEquipmentSlot.NONE;
		}

		/// <summary>
		/// Either this slot is empty and the incoming prototype allows multiples, or it already
		/// holds a compatible stack whose prototype allows them. In both cases the slot must not be
		/// full.
		/// </summary>
		public bool CanEquipMore(InventoryItem item)
		{
			// for newly equipped
			bool equip_new = 	IsEmpty() && item.proto.equip_multiple == 1;
			// For same type
			bool equip_same =  	IsCompatible(item) && proto.equip_multiple == 1;
			return (equip_new || equip_same) && !IsFull();
		}

		public bool IsEqual(InventoryItem other)
		{
			return IsCompatible(other) && new_amount == other.new_amount && old_amount == other.old_amount;
		}

		/// <summary>
		/// Compares exact runtime types, so subclasses of the listed classes still require a slot.
		/// A null conf does not.
		/// </summary>
		public static bool TypeRequiresSlot(ConfBase conf)
		{
			if (conf == null)
				return false;
			Type a_type = conf.GetType();
			return 	a_type != typeof(ProtoSpecialStock) &&
					a_type != typeof(ProtoStock) &&
					a_type != typeof(ProtoKeystone);

		}
		private bool TypeRequiresSlot()
		{
			return TypeRequiresSlot((ConfBase)stock);
		}

		public bool RequiresSlot()
		{
			return proto_id != 0 && TypeRequiresSlot();
		}

		/// <summary>
		/// Any argument below 1, including 0, means use the current level. Only equipment and
		/// boosters yield modifiers. The base modifiers come first, then one per affix socket that
		/// holds an affix.
		/// </summary>
		public HList<ConfModifier> GetAllModifiers(int for_upgrade_level_ = 0)
		{
			if (for_upgrade_level_ < 1)
				for_upgrade_level_ = (int)level;
			ProtoEquipment  equip_proto = proto as ProtoEquipment;
			ProtoBooster    boost_proto = proto as ProtoBooster;
			var result = new HList<ConfModifier>();
			if (equip_proto != null)
				result.AddRange(equip_proto.modifiers);
			else if (boost_proto != null)
				result.AddRange(boost_proto.modifiers);
			else
				return result;

			for (int i = 0; i < affix_sockets.Capacity; ++i)
			{
				ProtoAffix affix = affix_sockets[i].affix;
				if (affix != null)
					result.Add(affix_sockets[i].AsModifierOf(proto, for_upgrade_level_));
			}
			return result;
		}

		/// <summary>
		/// A rating of -1 means not available. next_level_rating stays -1 at the top level or when
		/// there is no ProtoItem.
		/// </summary>
		public ItemLevelInfo GetLevelInfo()
		{
			ItemLevelInfo info;
			info.level = (int)level;
			info.level_rating = -1;
			info.next_level_rating = -1;
			info.max_upgrades = 0;

			if (proto == null)
				return info;

			info.max_upgrades = proto.GetLevelsCount() - 1;
			info.level_rating = (int)ItemUpgrades.GetRating(this,(int)level);
			if (level < info.max_upgrades)
				info.next_level_rating = (int)ItemUpgrades.GetRating(this,(int)level + 1);

			return info;
		}

		public bool HasEmptySocket()
		{
			if (proto == null)
				return false;
			for (int i = 0; i < proto.gem_sockets.Count; ++i)
			{
				if (gem_sockets[i].proto_id == 0)
					return true;
			}
			return false;
		}

		string GetBaseName()
		{
			if (proto != null)
				return proto.name;
			return stock.name;
		}

		/// <summary>
		/// Items in an equipment set show the plain base name. Others get "prefix base suffix", and
		/// a missing affix leaves an empty string around the spaces.
		/// </summary>
		public string GetName()
		{
			var setId = GetEquipmentSetId();
			bool withSetId = (setId != 0);
			if (withSetId)
				return GetBaseName();

			string prefix = GetAffixNameSurplus(EnumAffixTitleType.PREFIX);
			string suffix = GetAffixNameSurplus(EnumAffixTitleType.SUFFIX);
			return prefix + " " + GetBaseName() + " " + suffix;
		}

		/// <summary>
		/// Only the first affix socket with this title type contributes.
		/// </summary>
		string GetAffixNameSurplus(EnumAffixTitleType type)
		{
			for (int i = 0; i < affix_sockets.Capacity; ++i)
			{
				ProtoAffix affix = affix_sockets[i].affix;
				if (affix != null && affix.affix_type == type)
					return GetAffixTitle(affix, affix_sockets[i].value);
			}
			return string.Empty;
		}

		/// <summary>
		/// Within the first variation matching the item's categories whose pick has a value above
		/// 0, names are scanned in list order, and the last one whose threshold is at or below
		/// value is kept. With ascending thresholds 1, 5, 10 and value 6, the name at 5 wins. A
		/// pick of value 0 or less moves on to the next variation.
		/// </summary>
		string GetAffixTitle(ProtoAffix affix, float value)
		{
			for (int i = 0; i < affix.variations.Count; ++i)
			{
				var variation = affix.variations[i];
				if (!ItemMatchedAffixVariation(proto, variation))
					continue;
				ConfAffixName p = new ConfAffixName();
				for (int j = 0; j < variation.names.Count; ++j)
				{
					ConfAffixName cur = variation.names[j];
					if (cur.value <= value)
						p = cur;
				}
				if (p.value > 0.0)
					return p.name;
			}
			return string.Empty;
		}

	    public static bool ContainsCategory(List<EnumEquipmentCategory> list, EnumEquipmentCategory val)
	    {
	        for (int i = 0; i < list.Count; ++i)
	            if (list[i] == val)
	                return true;
	        return false;
	    }

		/// <summary>
		/// Matches when the item and the variation share at least one category.
		/// </summary>
		public static bool ItemMatchedAffixVariation(ProtoItem item_proto, ConfAffixInCategory affix_variation)
		{
			for (int i = 0; i < item_proto.categories.Count; ++i)
			{
				EnumEquipmentCategory cat = item_proto.categories[i];
				if (ContainsCategory(affix_variation.categories, cat))
					return true;
			}
			return false;
		}

		public ConfAtlasItem GetIcon()
		{
			if (proto == null)
				return stock.icon;

			return proto.GetLevelIcon((int)level);
		}

		/// <summary>
		/// Appends to the caller's list without clearing it. Prototype abilities are added only for
		/// potions, plus the gem ability if there is one.
		/// </summary>
		public static void EnumAbilities(InventoryItem item, ref HList<ProtoAbility> abilities)
		{
			if (item.proto == null)
				return;

			// ENUM abilities in the Proto-Item.
			for (int i = 0; i < item.proto.abilities.Count; ++i)
				if (item.proto is ProtoPotion)
					abilities.Add(item.proto.abilities[i].AsConf<ProtoAbility>());

			ProtoAbility ability = item.GetGemAbility();
			if (ability != null)
				abilities.Add(ability);
		}

		public ProtoAbility GetGemAbility()
		{
			ProtoGem gem = proto as ProtoGem;
			// Indexes the gem's level table by the current level.
			if (gem != null && gem.levels[level].ability != 0)
				return gem.levels[level].ability.AsConf<ProtoAbility>();
			return null;
		}

		public HList<ProtoAbility> EnumAbilities()
		{
			var abilities = new HList<ProtoAbility>();
			InventoryItem.EnumAbilities(this, ref abilities);
			return abilities;
		}


		// Additions to the new items list
		public static void StackNewItem(List<InventoryItem> new_items, InventoryItem item)
		{
			for (int i = 0; i < new_items.Count; ++i)
			{
				if (new_items[i].IsCompatible(item))
				{
					InventoryItem cur = new_items[i];
					cur.new_amount += item.new_amount;
					new_items[i] = cur;
					return;
				}
			}
			new_items.Add(item);
		}

		public bool CategoryIs(EnumEquipmentCategory cat)
		{
			return proto != null && proto.categories.IndexOf(cat) >= 0;
		}

		/// <summary>
		/// Weapons with gem sets get 3 sockets, bracers 2, and anything else 0.
		/// </summary>
		public int GetSocketsCount()
		{
			if (proto == null || proto.gem_sockets.Count == 0)
				return 0;
			else if (proto is ProtoWeapon)
				return 3;
			else if (CategoryIs(EnumEquipmentCategory.BRACERS))
				return 2;
			else
				return 0;
		}

		public int GetEmptySocketsCount()
		{
			// Starts from the allowed count and subtracts each filled socket across the full
			// capacity.
			int remaining = GetSocketsCount();
			for (int i = 0; i < gem_sockets.Capacity; ++i)
			{
				if (gem_sockets[i].proto_id > 0)
					remaining--;
			}
			return remaining;
		}

		/// <summary>
		/// Walks every config entry. For each equipment set, each member id maps to the set id, and
		/// an id listed in several sets keeps the last one visited.
		/// </summary>
		private static void BuildItem2SetMap()
		{
			var x = G.conf;
			ConfigCb extractEquipSet = null;
			extractEquipSet = delegate(ConfEntry ce)
			{
				if (ce.class_type != typeof(ProtoEquipSet))
					return;
				ProtoEquipSet eqSet = G.conf.Get<ProtoEquipSet>(ce.id);
				for (int i = 0; i < eqSet.items.Count; ++i)
				{
					item2set[eqSet.items[i]] = eqSet.id;
				}
			};
			x.Foreach(extractEquipSet);
		}

		/// <summary>
		/// Returns 0 for non-equipment and for equipment in no set.
		/// </summary>
		public uint GetEquipmentSetId()
		{
			var equip = proto as ProtoEquipment;
			if (equip == null)
				return 0;
			if (item2set.Count == 0)
				BuildItem2SetMap();

			if (item2set.ContainsKey(equip.id))
				return item2set[equip.id];

			return 0;
		}

		public override string ToString()
		{
			// Example output: strid(42) x3 (slot), with "null" when there is no stock conf.
			return string.Format("{0}({1}) x{2}{3}",
								stock != null ? stock.strid : "null",
								proto_id, amount,
								RequiresSlot() ? " (slot)" : string.Empty);
		}


		/// <summary>
		/// Only non-empty records in the gear, quest, quest-invest or new lists qualify.
		/// </summary>
		public static bool ShouldPreloadPrefab(ref DataItem data)
		{
			if (data.proto_id == 0 || data.amount == 0)
				return false;
			return data.list == (uint)EnumItemList.GEAR ||
					data.list == (uint)EnumItemList.QUEST ||
					data.list == (uint)EnumItemList.QUEST_INVEST ||
					data.list == (uint)EnumItemList.NEW;
		}
	}
}
