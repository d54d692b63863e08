using System;
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	/// <summary>
	/// One dropped pickup lying in the world (G.self.loots), with the static drop and pickup API.
	/// A tap on its icon or auto-pickup moves the item to the player's bag. Loot dropped at death
	/// (DropForRevive) goes back to the hero if he is revived.
	/// </summary>
	public class Loot : MonoBehaviour
	{
		[Flags]
		public enum Opt
		{
			CB_OPT_NONE = 0,
			CB_OPT_INDESTRUCTIBLE = 1,
			CB_OPT_LAND_TO_GROUND = 2,
			CB_OPT_NO_PICKUP_SOUND = 4,
		}

		// bit 1: pick up by itself, bit 2: loot effects
		public const int PICKUP_AUTO = 1;
		public const int PICKUP_FX = 2;
		public static int pickup_opts = 0;

		static readonly float AUTO_PICKUP_DELAY = 0.5f;
		static readonly float SPREAD_RADIUS = 1.5f;

		public InventoryItem item;
		public GameObject icon;
		public bool auto_pickup;
		public bool for_revive;
		public bool from_equipment;
		public bool is_better;
		float drop_time;

		/// <summary>
		/// Puts one item on the ground near t; idx spreads several drops around it.
		/// </summary>
		public static Loot Drop(Transform t, InventoryItem item, int idx = 0)
		{
			return Create(t != null ? t.position : Vector3.zero, item, idx, true);
		}

		public static void Drop(LootItems loot)
		{
			if (loot == null)
				return;
			List<InventoryItem> items = loot.Generate();
			for (int i = 0; i < items.Count; ++i)
				Drop(loot.transform, items[i], i);
		}

		// an item the player threw out of the bag: it stays until picked up by hand
		public static Loot DropFromInventory(Transform t, InventoryItem item, int idx = 0)
		{
			return Create(t != null ? t.position : Vector3.zero, item, idx, false);
		}

		public static Loot DropForRevive(Transform t, InventoryItem item, int idx)
		{
			Loot l = DropFromInventory(t, item, idx);
			if (l != null)
				l.for_revive = true;
			return l;
		}

		public static Loot DropForReviveFromEquipment(Transform t, InventoryItem item, int idx)
		{
			Loot l = DropForRevive(t, item, idx);
			if (l != null)
				l.from_equipment = true;
			return l;
		}

		/// <summary>
		/// Gives the hero back what he dropped at death: equipment to its slot, gems to a free
		/// ability slot, the rest to the bag.
		/// </summary>
		public static void Revive()
		{
			Character player = G.self.player;
			for (int i = G.self.loots.Count - 1; i >= 0; --i)
			{
				Loot l = G.self.loots[i];
				if (l == null || !l.for_revive)
					continue;
				InventoryItem left = l.item;
				if (l.item.proto is ProtoGem)
					left = player.abilities.EquipIfHaveEmptySlots(left);
				else if (l.from_equipment && l.item.CanBeEquipped())
				{
					var slot = player.equipment.FindSlot(l.item.proto.equipment_slot);
					if (slot != null && slot.Empty())
						left = player.equipment.Equip(left);
				}
				if (!left.IsEmpty())
					left = player.inventory.AddItem(left);
				if (left.IsEmpty())
					l.Remove();
				else
					l.item = left;
			}
		}

		/// <summary>
		/// Puts the item straight into inv, as if it dropped at pos and was collected; what does
		/// not fit falls to the ground at the player.
		/// </summary>
		public static void DropCollectFromUI(Vector3 pos, InventoryItem item, Inventory inv, int opts = 0, GameObject target_slot = null)
		{
			if (item.IsEmpty())
				return;
			InventoryItem left = inv.AddItem(item);
			// collected through a window: owned at once
			inv.Commit(item);
			G.CommitOwnedItemsInTown();
			if ((opts & (int)Opt.CB_OPT_NO_PICKUP_SOUND) == 0)
				PlayPickupSound(item);
			if (!left.IsEmpty())
			{
				ShowBagIsFullText(pos);
				DropFromInventory(G.self.player.transform, left);
			}
		}

		static Loot Create(Vector3 center, InventoryItem item, int idx, bool auto)
		{
			if (item.IsEmpty())
				return null;
			float angle = idx * 45f * Mathf.Deg2Rad;
			Vector3 pos = center + new Vector3(Mathf.Cos(angle), 0f, Mathf.Sin(angle)) * SPREAD_RADIUS;
			pos.y = 0f;
			var go = new GameObject("loot");
			go.transform.position = pos;
			Loot l = go.AddComponent<Loot>();
			l.item = item;
			l.auto_pickup = auto || (item.stock != null && item.stock.autocollect != 0);
			l.drop_time = Time.time;
			l.icon = new GameObject("loot_icon(Clone)");
			l.icon.AddComponent<LootRef>().loot = l;
			UIEventListener.Get(l.icon).onClick += l.OnIconClick;
			if (UI.location_layer != null)
				UI.ChangeParent(l.icon, UI.location_layer);
			l.UpdateBetter();
			G.self.loots.Add(l);
			return l;
		}

		void OnIconClick(GameObject go)
		{
			if (G.self.OnLootClick != null)
				G.self.OnLootClick(this);
			Pickup();
		}

		/// <summary>
		/// Moves the item to the player's bag; what does not fit stays on the ground.
		/// </summary>
		public bool Pickup()
		{
			Character player = G.self.player;
			if (player == null || item.IsEmpty())
				return false;
			InventoryItem left = player.inventory.AddItem(item);
			bool taken = left.amount < item.amount || left.IsEmpty();
			if (taken)
			{
				PlayPickupSound(item);
				// loot is the player's own at once in town; in a dungeon it stays new until the return
				G.CommitOwnedItemsInTown();
			}
			if (left.IsEmpty())
			{
				Remove();
				return true;
			}
			item = left;
			ShowBagIsFullText(transform.position);
			return taken;
		}

		public void Remove()
		{
			G.self.loots.Remove(this);
			if (icon != null)
				Destroy(icon);
			icon = null;
			Destroy(gameObject);
		}

		public static void DestroyAll()
		{
			for (int i = G.self.loots.Count - 1; i >= 0; --i)
			{
				if (G.self.loots[i] != null)
					G.self.loots[i].Remove();
			}
			G.self.loots.Clear();
		}

		void Update()
		{
			if (auto_pickup && (pickup_opts & PICKUP_AUTO) != 0 && Time.time - drop_time >= AUTO_PICKUP_DELAY)
			{
				auto_pickup = false;
				Pickup();
			}
		}

		void UpdateBetter()
		{
			is_better = item.CanBeEquipped() && CompareInventoryItems.CompareToEquipped(item) > 0f;
			if (icon == null)
				return;
			var indicator = icon.FindChild("better_indicator");
			if (indicator != null)
				indicator.SetActive(is_better);
		}

		// dropped gear is compared again with what the hero now wears
		public static void UpdateOnEquipmentChanged()
		{
			for (int i = 0; i < G.self.loots.Count; ++i)
				if (G.self.loots[i] != null)
					G.self.loots[i].UpdateBetter();
		}

		static void PlayPickupSound(InventoryItem item)
		{
			if ((pickup_opts & PICKUP_FX) != 0)
				Sound.Event("pickup");
		}

		public static EnumFTextStyle ChooseFtextStyle(ProtoStock stock)
		{
			return stock is ProtoItem && !(stock is ProtoResource) ? EnumFTextStyle.REGULAR : EnumFTextStyle.PLAYER_RES;
		}

		public static string FormatRewardFtext(InventoryItem item)
		{
			return string.Format("+{0}", item.amount);
		}

		public static void ShowBagIsFullText(Vector3 pos)
		{
			FText.Create(L.T("Bag is full"), pos, EnumFTextStyle.NEGATIVE, false, false);
		}
	}
}
