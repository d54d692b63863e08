/*
 * Manages timed crafting: matching inventory items to recipe slots, running craft jobs, and
 * pausing jobs while an upgrade runs. CraftIngredient checks items against a recipe slot's
 * ConfCraftItem spec. CraftJob builds its product from a ProtoCraft and derives progress, seconds
 * left and boost cost from start_stamp, duration and G.time_stamp. CraftProduction holds the jobs,
 * capped by TOTAL_SLOTS, plus an upgrade list; when an upgrade finishes, in Update or
 * BoostUpgrade, every job's start is pushed forward by the time the upgrade ran. Init must precede
 * Load so the list types are known, and Save writes blank placeholders so Load can rebuild
 * TOTAL_SLOTS.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Holoville.HOTween;
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using CodeStage.AntiCheat.Storage;

namespace game {

/// <summary>
/// Value type: callers holding a list entry must write the modified copy back into the list, as
/// AddToIngredients and RemoveFromIngredients do.
/// </summary>
public struct CraftIngredient {
	public int slot_idx;
	public InventoryItem item;
	public ConfCraftItem spec;
	public bool Filled() { return !item.IsEmpty(); }
	/// <summary>
	/// A slot with no special requirement passes even when empty; otherwise it needs a non-empty
	/// item that matches the spec.
	/// </summary>
	public bool ValidlyFilled() {
		if (!SpecialIngredientRequired()) { return true; }
		if (item.IsEmpty()) { return false; }
		if (!MatchedTo(item)) { return false; }
		return true;
	}
	public bool MatchedTo(InventoryItem item) { return ItemMatchSpec(item, spec); }
	/// <summary>
	/// A null spec accepts anything. Each field filters only when set away from its neutral value:
	/// type None, negative level, quality Common, slot None, gem None, zero sockets. Quality is a
	/// minimum: the item is rejected when its proto quality is below the spec's. Level must match
	/// exactly.
	/// </summary>
	public static bool ItemMatchSpec(InventoryItem item, ConfCraftItem spec) {
		if (spec == null) { return true; }
		if (item.proto == null) { return false; }
		if (spec.type != EnumItemType.None && spec.type != item.proto.type) { return false; }
		if (spec.level >= 0 && item.level != spec.level) { return false; }
		if (spec.quality != EnumItemQuality.Common && spec.quality > item.proto.quality) { return false; }
		if (spec.equipment_slot != EnumEquipmentSlot.None && spec.equipment_slot != item.proto.equipment_slot) { return false; }
		var proto_gem = item.proto as ProtoGem;
		if (spec.gem != EnumSocketType.None) {
			if (proto_gem == null || proto_gem.socket_type != spec.gem) { return false; }
		}
		if (spec.empty_ability_sockets > 0 && item.GetEmptySocketsCount() < spec.empty_ability_sockets) { return false; }
		return true;
	}
	/// <summary>
	/// A spec with can_be_empty above zero never requires a match. An empty_ability_sockets value
	/// alone does not make a slot special, and neither does a level of zero.
	/// </summary>
	public bool SpecialIngredientRequired() {
		if (spec == null) { return false; }
		if (spec.can_be_empty > 0) { return false; }
		if (spec.type != EnumItemType.None || 
				spec.level > 0 || 
				spec.quality != EnumItemQuality.Common ||
				spec.gem != EnumSocketType.None ||
				spec.equipment_slot != EnumEquipmentSlot.None
			) { return true; }
		return false;
	}
}

public class CraftJob {
	public uint id;
	public uint start_stamp;

	public ObscuredUInt duration { get; private set; }
	public EnumItemList type;

	/// <summary>
	/// The product item being crafted; the source item is derived from it.
	/// </summary>
	InventoryItem dst;	// must save/load
	/// <summary>
	/// Index of the first product gem socket that differs from the recipe source, or -1 when all
	/// three match.
	/// </summary>
	int pending_socket;	// must save/load
	InventoryItem cached_source;
	
	/// <summary>
	/// Compares sockets 0, 1 and 2 in order against source.socket1..3 and stops at the first
	/// mismatch. For example, if socket 0 matches and socket 1 differs, pending_socket becomes 1
	/// and socket 2 is not checked.
	/// </summary>
	public void Init(ProtoCraft proto) {
		duration = proto.time;
		dst = InventoryItem.Load(proto.product, true);
		pending_socket = -1;
		var s1 = dst.gem_sockets[0];
		if (s1.proto_id != proto.source.socket1) {
			pending_socket = 0;
		} else {
			var s2 = dst.gem_sockets[1];
			if (s2.proto_id != proto.source.socket2) {
				pending_socket = 1;
			} else {
				var s3 = dst.gem_sockets[2];
				if (s3.proto_id != proto.source.socket3) {
					pending_socket = 2;
				}
			}
		}
	}
	/// <summary>
	/// pending_socket is stored plus one so that -1 fits the unsigned field as 0; Load subtracts
	/// one again.
	/// </summary>
	public DataItem Save(EnumItemList type, int index) {
		var data = dst.Save(type, index);
		data.pending_socket = (uint)(pending_socket + 1);
		data.craft_start_stamp = start_stamp;
		data.craft_duration = duration;
		return data;
	}
	public static CraftJob Load(DataItem data) {
		var job = new CraftJob();
		job.dst = InventoryItem.Load(data);
		job.type = (EnumItemList)data.list;
		job.pending_socket = (int)data.pending_socket - 1;
		job.duration = data.craft_duration;
		job.start_stamp = data.craft_start_stamp;
		// Only the remainder of data.id modulo 100 becomes the job id; CraftProduction.Load raises
		// its counter past the largest id it sees.
		job.id = data.id % 100;
		return job;
	}
	
	public InventoryItem product {
		get { return dst; }
	}
	/// <summary>
	/// Rebuilds the item as it was before crafting and caches it once it is valid. For gem jobs
	/// with a pending socket, that socket is cleared. For a level-0 gem, every ProtoGem config is
	/// scanned for one whose first evolution leads to this product. Otherwise gems and equipment
	/// drop one level.
	/// </summary>
	public InventoryItem source {
		get {
			if (cached_source.IsValid()) {
				return cached_source;
			}
			var itm = dst;
			if (type == EnumItemList.Gems && pending_socket >= 0) {
				itm.gem_sockets[pending_socket] = new ItemSocket();
			} else if (type == EnumItemList.Gems && dst.level == 0) {
				G.conf.Foreach(delegate(ConfEntry ce) {
					if (ce.class_type != typeof(ProtoGem)) { return; }
					var source_proto_gem = G.conf.Get<ProtoGem>(ce.id);
					if (source_proto_gem != null && source_proto_gem.evolution.Count > 0 &&
							source_proto_gem.evolution[0].evolves_to == dst.proto_id) {
						itm = InventoryItem.Make(source_proto_gem.id, 1u);
						// The top level index of the source gem: a gem with 3 levels gives level
						// 2. If several gems evolve into the product, the last one visited wins.
						itm.level = source_proto_gem.levels.Count - 1;
					}
				});
			} else if (type == EnumItemList.Gems || type == EnumItemList.Equipment) {
				if (dst.level > 0) {
					itm.level--;
				}
			}
			cached_source = itm;
			return itm;
		}
	}

	/// <summary>
	/// Elapsed time over duration, clamped to 0..1. Start 1000, duration 200, now 1100 gives 0.5.
	/// </summary>
	public float progress { get { return Mathf.Clamp01((float)(G.time_stamp - start_stamp) / (uint)duration); } }
	public float left { get { return 1 - progress; } }
	/// <summary>
	/// Start 1000, duration 200, now 1150 gives 50; past the end it stays at 0.
	/// </summary>
	public int seconds_left { get { return Math.Max((int)(start_stamp + (uint)duration - G.time_stamp), 0); } }
	private int seconds_left_prev = -1;
	/// <summary>
	/// Changes state on every read: the first read returns true because prev starts at -1, and
	/// later reads return true only when the whole-second count differs from the previous read. Two
	/// callers polling it would each miss changes.
	/// </summary>
	public bool seconds_left_changed {
		get {
			var time_left = this.seconds_left;
			var ret = (time_left != seconds_left_prev);
			seconds_left_prev = time_left;
			return ret;
		}
	}
	/// <summary>
	/// True only once progress has clamped to exactly 1.
	/// </summary>
	public bool ready { get { return progress == 1; } }

	private ObscuredUInt _skip_cost = 0;
	/// <summary>
	/// The full-duration cost is fetched once and cached, then scaled by the remaining fraction and
	/// rounded up. A cost of 10 with 0.25 left gives ceil(2.5) = 3. A lookup returning 0 is not
	/// cached and is repeated on every read.
	/// </summary>
	public uint boost_cost {
		get { 
			if (_skip_cost > 0) { return (uint)Math.Ceiling(left * _skip_cost); }
			_skip_cost = CraftRecipes.GetBoostCostByDuration(duration);
			return (uint)Math.Ceiling(left * _skip_cost);
		}
	}
}

public class CraftProduction : MonoBehaviour, IReleasable, IReusable {
	public delegate void OnChangeCb();
	public OnChangeCb OnChange;
	public OnChangeCb OnUpgrade;

	/// <summary>
	/// Counter for job ids, shared by jobs and upgrades.
	/// </summary>
	private uint ids = 0;
	private EnumItemList type;
	private EnumItemList upg_type;
	
	private CraftProduction() {
		jobs = new List<CraftJob>();
		upgrade = new List<CraftJob>();
	}

	/// <summary>
	/// MAX_SLOTS caps how far TOTAL_SLOTS can grow through UpgradeSlots; TOTAL_SLOTS is the number
	/// of slots currently usable.
	/// </summary>
	public int MAX_SLOTS { get; private set; }
	public int TOTAL_SLOTS { get; private set; }
	public List<CraftJob> jobs { get; private set; }
	public List<CraftJob> upgrade { get; private set; }
	public bool is_upgrading { get { return upgrade == null ? false : upgrade.Count > 0; } }

	/// <summary>
	/// Returns the component to its state before Init, dropping callbacks and all jobs.
	/// </summary>
	public void Purge() {
		OnChange = null;
		OnUpgrade = null;
		ids = 0;
		MAX_SLOTS = 0;
		TOTAL_SLOTS = 0;
		jobs.Clear();
		upgrade.Clear();
		type = EnumItemList.Inventory;
		upg_type = EnumItemList.Inventory;
	}
	public void OnRelease() {
		Purge();
	}

	/// <summary>
	/// Starts with one usable slot; Load can raise it from the saved placeholders.
	/// </summary>
	public void Init(EnumItemList type, int max_slots = 3, EnumItemList upg_type = EnumItemList.Inventory) {
		this.type = type;
		this.upg_type = upg_type;
		this.MAX_SLOTS = max_slots;
		this.TOTAL_SLOTS = 1;
	}
	
	public bool CanAddNewJob() {
		return jobs.Count + 1 <= TOTAL_SLOTS;
	}
	public bool HasJobDone() {
		for (int i = 0; i < jobs.Count; ++i) {
			if (jobs[i].ready) {
				return true;
			}
		}
		return false;
	}
	public bool HasJobs() {
		return jobs.Count > 0;
	}
	/// <summary>
	/// Returns null when all usable slots are busy. Otherwise it stamps the job with the current
	/// time and a new id, registers a local notification, commits owned items, and fires OnChange.
	/// </summary>
	public CraftJob NewJob(ProtoCraft proto) {
		if (!CanAddNewJob()) { return null; }
		var cji = new CraftJob();
		cji.id = ++ids;
		cji.start_stamp = (uint)G.time_stamp;
		cji.type = type;
		cji.Init(proto);
		jobs.Add(cji);
		Notify.AddLocal(cji);
		G.CommitOwnedItemsInTown();
		if (OnChange != null) { OnChange(); }
		return cji;
	}
	/// <summary>
	/// Refused while an upgrade is pending or when Init gave no upg_type. The upgrade job does not
	/// use a job slot.
	/// </summary>
	public CraftJob StartUpgrade(ProtoCraft proto) {
		if (is_upgrading) { return null; }
		if (upg_type == EnumItemList.Inventory) {
			Log.Error("upg_type not specified");
			return null;
		}
		var cji = new CraftJob();
		cji.id = ++ids;
		cji.Init(proto);
		cji.start_stamp = (uint)G.time_stamp;
		cji.type = upg_type;
		upgrade.Add(cji);
		Notify.AddLocal(cji);
		if (OnChange != null) { OnChange(); }
		return cji;
	}
	/// <summary>
	/// Reads upgrade[0], so an upgrade must be pending. Each job's start moves forward by the
	/// upgrade's elapsed time, capped at its duration, which freezes jobs for the upgrade. For
	/// example, an upgrade started 100 s ago with a duration of 60 adds 60 to every start_stamp.
	/// </summary>
	private void PerformUpgrade() {
		for (int i = 0; i < jobs.Count; ++i) {
			var time_spent = (uint)G.time_stamp - upgrade[0].start_stamp;
			if (time_spent > upgrade[0].duration) {
				time_spent = upgrade[0].duration;
			}
			jobs[i].start_stamp += time_spent;
		}
		if (OnUpgrade != null) { OnUpgrade(); }
		this.upgrade.Clear();
	}
	public void BoostUpgrade(CraftJob job) {
		PerformUpgrade();
		if (OnChange != null) { OnChange(); }
	}
	/// <summary>
	/// Polled every frame by Unity; only a finished upgrade triggers any work.
	/// </summary>
	private void Update() {
		if (is_upgrading) {
			if (!upgrade[0].ready) { return; }
			PerformUpgrade();
			if (OnChange != null) { OnChange(); }
		}
	}

	/// <summary>
	/// Appends to the caller's list in this order: upgrade entries, jobs, then blank DataItems for
	/// usable slots without a job. Placeholder indices continue after the jobs, so Load counts them
	/// as slots.
	/// </summary>
	public void Save(ref List<DataItem> data) {
		for (int i = 0; i < this.upgrade.Count; ++i) {
			var data_item = this.upgrade[i].Save(upg_type, i);
			data.Add(data_item);
		}
		for (int i = 0; i < this.jobs.Count; ++i) {
			var data_item = this.jobs[i].Save(type, i);
			data.Add(data_item);
		}
		for (int i = jobs.Count; i < TOTAL_SLOTS; ++i) {
			var data_item = new DataItem();
			data_item.list = (uint)type;
			data_item.id = InventoryItem.Uid(type, i);
			data_item.player_id = G.self.PLAYER_ID;
			data.Add(data_item);
		}
	}
	/// <summary>
	/// Entries of the job list count as slots whether they hold a job (non-zero proto_id) or are
	/// placeholders. TOTAL_SLOTS only grows here: two jobs plus one placeholder give at least 3.
	/// </summary>
	public void Load(List<DataItem> data) {
		jobs.Clear();
		upgrade.Clear();
		for (int i = 0, total_existing_slots = 0; i < data.Count; ++i) {
			if (upg_type != EnumItemList.Inventory) {
				if (data[i].list == (uint)upg_type) {
					var job = CraftJob.Load(data[i]);
					upgrade.Add(job);
				}
			}
			if (data[i].list != (uint)type) { continue; }
			if (data[i].proto_id != 0) {
				var job = CraftJob.Load(data[i]);
				jobs.Add(job);
				if (job.id > ids) { ids = job.id; }
			}
			total_existing_slots++;
			if (TOTAL_SLOTS < total_existing_slots) { TOTAL_SLOTS = total_existing_slots; }
		}
	}

	public CraftJob FindJob(uint id) {
		var idx = FindJobIdx(id);
		if (idx >= 0) { return jobs[idx]; }
		return null;
	}
	public int FindJobIdx(uint id) {
		for (int i = 0; i < jobs.Count; ++i) {
			if (jobs[i].id == id) {
				return i;
			}
		}
		return -1;
	}

	public void RemoveJob(CraftJob job) {
		jobs.Remove(job);
		Notify.RemoveLocal(job);
		if (OnChange != null) {
			OnChange();
		}
	}
	/// <summary>
	/// Returns uint.MaxValue when there are no jobs.
	/// </summary>
	public uint GetTimeToSoonestJobDone() {
		uint ret = uint.MaxValue;
		for (int i = 0; i < jobs.Count; ++i) {
			ret = Math.Min((uint)jobs[i].seconds_left, ret);
		}
		return ret;
	}
	public void BoostJob(CraftJob job) {
		DoBoostJob(job);
		if (OnChange != null) {
			OnChange();
		}
	}
	private void LogBoost(CraftJob job) {
		if (job.seconds_left == 0) { return; }
		var path = "/craft/speed_up";
		var args = new StatArgs();
		args.Add("item_proto", job.product.stock.strid);
		args.Add("item_level", job.product.level);
		args.Add("time_left", job.seconds_left);
		AmpStats.Event(path, args);
	}
	/// <summary>
	/// Logs first, while seconds_left is still non-zero. It then backdates start_stamp by the full
	/// duration, so progress reaches 1 and ready turns true on the next read.
	/// </summary>
	private void DoBoostJob(CraftJob job) {
		LogBoost(job);
		for (int i = 0; i < jobs.Count; ++i) {
			var j = jobs[i];
			if (j.id != job.id) { continue; }
			Notify.RemoveLocal(j);
			j.start_stamp = (uint)G.time_stamp - j.duration;
			return;
		}
	}

	/// <summary>
	/// Slots still available to unlock.
	/// </summary>
	public int UpgradeSlotsCount() { return MAX_SLOTS - TOTAL_SLOTS; }
	public void UpgradeSlots() {
		if (UpgradeSlotsCount() == 0) { return; }
		TOTAL_SLOTS += 1;
		AmpStats.Event("/craft/buy_job_slot");
		if (OnChange != null) { OnChange(); }
	}

	/// <summary>
	/// Assigns by index, so ingreds must already hold at least craft.items.Count entries.
	/// </summary>
	public static void ResetIngredients(ProtoCraft craft, List<CraftIngredient> ingreds) {
		for (int i = 0; i < craft.items.Count; ++i) {
			var ing = new CraftIngredient();
			ing.slot_idx = i;
			ing.item = new InventoryItem();
			ing.spec = craft.items[i];
			ingreds[i] = ing;
		}
	}
	/// <summary>
	/// Matches on slot_idx rather than list position; returns an empty item when no slot matches.
	/// </summary>
	public static InventoryItem FindIngredientItem(List<CraftIngredient> ingreds, int slot_idx) {
		for (int i = 0; i < ingreds.Count; ++i) {
			var ci = ingreds[i];
			if (ci.slot_idx == slot_idx) { return ingreds[i].item; }
		}
		return new InventoryItem();
	}
	/// <summary>
	/// With idx -1, the first empty matching slot is chosen. An explicit idx is checked only
	/// against the spec, so an item already there is replaced.
	/// </summary>
	public static bool AddToIngredients(ProtoCraft craft, List<CraftIngredient> ingreds, int idx, InventoryItem item) {
		if (idx == -1) {
			idx = MatchIngredientSlot(ingreds, item);
			if (idx == -1) { return false; }	// no empty suitable slots?
		} else if (idx < craft.items.Count) {
			if (!CraftIngredient.ItemMatchSpec(item, craft.items[idx])) { return false; }	// chosen slot not suitable?
		} else {
			return false;	// idx out of bounds
		}
		var ci = ingreds[idx];
		ci.item = item;
		ingreds[idx] = ci;
		// mirror into standard action results
		if (item.proto is ProtoGem && craft.source.level == craft.product.level) {
			var itm = InventoryItem.Load(craft.product, true);
			itm.gem_sockets[idx] = new ItemSocket(item.proto_id, (uint)(int)item.level);
			craft.product = itm.ToData();
		}
		return true;
	}
	/// <summary>
	/// Clears the mirrored socket for any gem, whatever the levels, then hands the item back to the
	/// inventory and empties the slot.
	/// </summary>
	public static void RemoveFromIngredients(ProtoCraft craft, Inventory inventory, List<CraftIngredient> ingreds, int idx) {
		var ci = ingreds[idx];
		if (ci.item.proto is ProtoGem) {
			var itm = InventoryItem.Load(craft.product, true);
			itm.gem_sockets[idx] = new ItemSocket();
			craft.product = itm.ToData();
		}
		var ret = inventory.AddItem(ci.item);
		ci.item = new InventoryItem();
		ingreds[idx] = ci;
	}
	/// <summary>
	/// Items whose stock is not a ProtoItem never match; filled slots are skipped, so the first
	/// empty matching slot wins.
	/// </summary>
	public static int MatchIngredientSlot(List<CraftIngredient> ingreds, InventoryItem item) {
		var stock = item.stock as ProtoItem;
		if (stock == null) { return -1; }	// t'ain't no stock item
		for (int i = 0; i < ingreds.Count; ++i) {
			var ci = ingreds[i];
			if (ci.Filled()) { continue; }
			if (ingreds[i].MatchedTo(item)) { return i; }
		}
		return -1;
	}
	/// <summary>
	/// An empty list passes; one slot failing ValidlyFilled fails the whole recipe.
	/// </summary>
	public static bool ValidateSpecialIngredients(ProtoCraft craft, List<CraftIngredient> ingreds) {
		for (int i = 0; i < ingreds.Count; ++i) {
			if (!ingreds[i].ValidlyFilled()) {
				return false;
			}
		}
		return true;
	}

}
}
