/*
 * Spends, checks and grants currency and items for the current player. Spend and CheckSpend turn
 * ids into an InventoryItem. If the player lacks enough and the call is not silent, they open the
 * buy window that fits the currency. Donation-gem spending and income are logged through GoldLog.
 * Reward puts items into the main inventory and drops any overflow at the player's position.
 * Exchange chains Spend and Reward.
 */
using UnityEngine;

using game.proto;
using base_proto = game.proto.base_proto;

namespace game
{
	public static class Economics
	{
//-----------------
// SPEND
//-----------------
		static public bool Spend(EnumEventContext context, EnumStock id, uint amount, bool silent = false, BuyUI.UserBuyCb on_buy = null)
		{
			return Spend(context, (uint)id, amount, silent, on_buy);
		}

		static public bool Spend(EnumEventContext context, uint stock_id, uint amount, bool silent = false, BuyUI.UserBuyCb on_buy = null)
		{
			InventoryItem item = InventoryItem.Make(stock_id, amount);
			return Spend(context, item, silent, on_buy);
		}

		/// <summary>
		/// Ids that match none of these branches show nothing.
		/// </summary>
		static void ShowLackMessage(uint proto_id, int lack, BuyUI.UserBuyCb on_buy = null)
		{
			if (proto_id == Inventory.GEM_ID) // Donation gold
			{
				UI.Open<NoMoneyUI>(new UI.UIWindowInitializer<NoMoneyUI>( (wnd) => {
					wnd.billing_group = 0; // Donation gold.
					wnd.lack = lack;
				}));
			}
			else if (proto_id == XpGoldLootGenerator.GOLD_ID) // Gold
			{
				GoldBuyUI.Show((uint)lack, on_buy);
			}
			else if (proto_id == (uint)EnumStock.MANA) // MANA
			{
				ManaBuyUI.Show((uint)lack, on_buy);
			}
			else if (GameExtensions.AsConf<ConfBase>(proto_id) is ProtoResource) // EVOLVER
			{
				EvolverBuyUI.Show(proto_id, (uint)lack, on_buy);
			}
		}

		public static bool Spend(EnumEventContext context, InventoryItem item, bool silent = false, BuyUI.UserBuyCb on_buy = null)
		{
			// A negative amount fails at once, before any UI is shown.
			if (item.amount < 0)
				return false;

			bool success = G.self.player.inventory.ConsumeItem(item);
			if (success)
			{
				LogGemsOut(context, item);
			}

			if (!success && !silent)
			{
				// lack is the amount needed minus the amount held. For example, needing 50 while
				// holding 30 gives 20, which the buy window receives.
				int lack = (int)((long)item.amount - G.self.player.inventory.GetTotalAmount(item));

				ShowLackMessage(item.proto_id, lack, on_buy);
			}

			return success;
		}

		static public bool CheckSpend(EnumStock id, uint amount, bool silent = false, BuyUI.UserBuyCb on_buy = null)
		{
			return CheckSpend((uint)id, amount, silent, on_buy);
		}

		static public bool CheckSpend(uint id, uint amount, bool silent = false, BuyUI.UserBuyCb on_buy = null)
		{
			InventoryItem item = InventoryItem.Make(id, amount);
			return CheckSpend(item, silent, on_buy);
		}

		/// <summary>
		/// Consumes the item at the given slot. No lack UI is shown on failure.
		/// </summary>
		public static bool Spend(EnumEventContext context, Inventory.Index take_item_idx)
		{
			Inventory inv = G.self.player.inventory;
			InventoryItem item = inv.GetItem(take_item_idx);
			bool success = inv.ConsumeItem(take_item_idx, item);
			if (success)
			{
				LogGemsOut(context, item);
			}
			return success;
		}

//-----------------
// LOG
//-----------------
		static public void LogGemsOut(EnumEventContext context, InventoryItem item)
		{
			// Only GEM_ID spending is logged. Other items return at once.
			if (item.proto_id != Inventory.GEM_ID) // SC
				return;
			GoldLog.Spending(context, (uint)item.amount, 0, G.self.player.inventory.GetTotalGems());
		}

		static public void LogGemsIn(EnumEventContext context, InventoryItem item)
		{
			if (item.proto_id != Inventory.GEM_ID && item.proto_id != Inventory.PAID_GEM_ID) // SC(COIN) || SC(Web coins) - "donation" SC
				return;
			GoldLog.Addition(context, (uint)item.amount, 0, G.self.player.inventory.GetTotalGems());
		}
//-----------------
// CHECK
//-----------------
		static public bool CheckSpend(InventoryItem item, bool silent = false, BuyUI.UserBuyCb on_buy = null)
		{
			if (item.amount < 0)
				return false;

			// Same lack sum as Spend, but nothing is consumed. A lack of 0 or less passes.
			int lack = (int)( (long)item.amount - G.self.player.inventory.GetTotalAmount(item) );
			bool success = lack <= 0;
			if (!success && !silent)
			{
				ShowLackMessage(item.proto_id, lack, on_buy);
			}

			return success;
		}
//-----------------
// REWARD
//-----------------
		static public void Reward(EnumEventContext context, EnumStock id, uint amount)
		{
			Reward(context, (uint)id, amount);
		}

		static public void Reward(EnumEventContext context, uint id, uint amount, uint level, uint loot_level)
		{
			// loot_level is passed third and level fourth, in that order, to LootSpawn.Spawn.
			InventoryItem item = LootSpawn.Spawn(id, amount, loot_level, level);
			Reward(context, item);
		}

		static public void Reward(EnumEventContext context, uint id, uint amount)
		{
			InventoryItem item = LootSpawn.Spawn(id, amount, (uint)G.self.player.xp.level, 0);
			Reward(context, item);
		}

		static public void Reward(EnumEventContext context, InventoryItem item)
		{
			Inventory inv = G.self.player.inventory;

			// rewards are tried to be transferred into main inventory first
			InventoryItem overflow = inv.AddItem(item, new Inventory.Index());

			// Logs the full item amount, even when part of it overflows.
			LogGemsIn(context, item);

			// Commit is called only when everything fits. Otherwise the leftover part is dropped
			// as loot at the player's position.
			if (overflow.IsEmpty())
			{
				inv.Commit(item);
			}
			else
			{ // partial overflow remains
				Loot.DropFromInventory(G.self.player.transform, overflow);
			}
		}

		public static bool Exchange(InventoryItem give, InventoryItem take)
		{
			// The take side is spent first and not silently, so a shortfall opens the buy window
			// and nothing is granted.
			if (!Spend((EnumEventContext)base_proto.CurrencyLog.STORE, take))
			{
				return false;
			}
			Reward((EnumEventContext)base_proto.CurrencyLog.GIFT, give);
			return true;
		}

		public static bool Exchange(InventoryItem give, Inventory.Index take_item_idx)
		{
			Inventory inv = G.self.player.inventory;

			// Slot-based take. Unlike Spend with an index, nothing is logged here.
			if ( !inv.ConsumeItem(take_item_idx, inv.GetItem(take_item_idx)) )
			{
				return false;
			}
			
			Reward((EnumEventContext)base_proto.CurrencyLog.GIFT, give);
			return true;
		}
	}
}
