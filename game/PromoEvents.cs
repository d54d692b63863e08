/*
 * Keeps a static list of active promo events, at most one per tag, and applies each kind through
 * its own entry point: region modifiers on the player, extra chest loot, limited periodic rewards
 * and activity rewards dropped near a town unit. Each entry point picks its kind out of the shared
 * list with an `as` cast.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public static class PromoEvents
	{
		static List<ConfPromoEvent> active_events = new List<ConfPromoEvent>();

		/// <summary>
		/// A duplicate tag is ignored, and the first event with that tag is kept.
		/// </summary>
		public static void Add(ConfPromoEvent evt)
		{
			for (int i = 0; i < active_events.Count; ++i)
				if (active_events[i].tag == evt.tag)
					return;
			active_events.Add(evt);
		}

		/// <summary>
		/// Walks backwards so that RemoveAt does not skip the next element.
		/// </summary>
		public static void Remove(int tag)
		{
			for (int i = active_events.Count - 1; i >=0; --i)
				if (active_events[i].tag == tag)
					active_events.RemoveAt(i);
		}

		/// <summary>
		/// Applies only inside a Dungeon whose region matches. Modifiers are added under the event
		/// tag so they can be removed by tag.
		/// </summary>
		public static void ApplyRegionModifiers()
		{
			WorldSpot spot = WorldNavigator.GetInfo(G.self.curr_loc);
			if (spot.region == null || spot.dungeon == null || (spot.dungeon as Dungeon) == null)
				return;

			for (int i = 0; i < active_events.Count; ++i)
			{
				ConfPromoRegionModifier mod = active_events[i] as ConfPromoRegionModifier;
				if (mod != null && mod.region == spot.region.proto.id)
					G.self.player.modifiers.Add(mod.modifier, mod.tag);
			}
		}

		/// <summary>
		/// Removes every region modifier event's tag, regardless of the current region.
		/// </summary>
		public static void RemoveRegionModifiers()
		{
			for (int i = 0; i < active_events.Count; ++i)
			{
				ConfPromoRegionModifier mod = active_events[i] as ConfPromoRegionModifier;
				if (mod != null)
					G.self.player.modifiers.RemoveTagged(mod.tag);
			}
		}

		/// <summary>
		/// An event applies only when its friend flag matches the chest's: for_friend_chest &gt; 0
		/// pairs only with chests whose with_friend is nonzero.
		/// </summary>
		public static void FillExtraRewards(Chest chest)
		{
			WorldSpot spot = WorldNavigator.GetInfo(G.self.curr_loc);
			if (spot.region == null)
				return;
			bool with_friend = chest.proto.with_friend != 0;
			for (int i = 0; i < active_events.Count; ++i)
			{
				ConfPromoChestReward rew = active_events[i] as ConfPromoChestReward;
				if (rew != null && rew.region == spot.region.proto.id && (rew.for_friend_chest > 0) == with_friend)
					chest.loot.Add(rew.reward, chest.level);
			}
		}

		/// <summary>
		/// Each reward spec is rolled separately, and the items are created at the player's current
		/// level.
		/// </summary>
		static void AddRewards(ref HList<InventoryItem> res, List<ConfReward> list)
		{
			for (int j = 0; j < list.Count; ++j)
			{
				var items = RewardGenerator.Generate(list[j]);
				for (int k = 0; k < items.Count; ++k)
					res.Add(LootSpawn.CreateItem(items[k].proto_id, items[k].amount, (uint)G.self.player.xp.level, 0));
			}
		}

		/// <summary>
		/// Each matching event pays out only while its limit, keyed by the event's limit_id and
		/// tag, is not reached, and the limit is counted after granting. The result is empty if
		/// nothing qualifies.
		/// </summary>
		public static HList<InventoryItem> RollPeriodicReward(int tag)
		{
			var res = new HList<InventoryItem>();
			for (int i = 0; i < active_events.Count; ++i)
			{
				ConfPromoPeriodicReward con = active_events[i] as ConfPromoPeriodicReward;
				if (con == null || con.tag != tag)
					continue;
				
				LimitId limit = con.limit_id.AsId((uint)con.tag);
				if (Limits.Reached(limit))
					continue;

				AddRewards(ref res, con.reward);
				Limits.Inc(limit);
			}

			return res;
		}

		static string Activity2UnitStrId(EnumTownActivity activity)
		{
			switch (activity)
			{
			case EnumTownActivity.DUNGEON: return "@unit/town/blacksmith";
			case EnumTownActivity.HEAL: return "@unit/town/white_mage";
			case EnumTownActivity.ALTAR: return "@unit/town/herbalist";
			case EnumTownActivity.LABORATORY: return "@unit/town/jeweller";
			default: return null;
			}
		}

		/// <summary>
		/// Falls back to the player when the activity has no mapped unit or no unit with that id is
		/// present.
		/// </summary>
		public static Transform GetActivityRewardDropTransform(EnumTownActivity activity)
		{
			string strid = Activity2UnitStrId(activity);
			if (strid == null)
				return G.self.player.transform;

			uint id = G.conf.ValidID(strid);
			for (int i = 0; i < G.self.units.Count; ++i)
			{
				Unit u = G.self.units[i];
				if (u.proto.id == id)
					return u.transform;
			}

			return G.self.player.transform;
		}

		/// <summary>
		/// activity_mask is tested bitwise, so a mask of 5 matches activities whose values are 1 or
		/// 4. Nothing is dropped when no reward was rolled.
		/// </summary>
		public static void RollActivityReward(EnumTownActivity activity)
		{
			var res = new HList<InventoryItem>();
			for (int i = 0; i < active_events.Count; ++i)
			{
				ConfPromoActivityReward con = active_events[i] as ConfPromoActivityReward;
				if (con != null && (con.activity_mask & (int)activity) != 0)
					AddRewards(ref res, con.reward);
			}

			if (res.Count == 0)
				return;

			Loot.pickup_opts |= 2;
			Transform t = GetActivityRewardDropTransform(activity);
			for (int i = 0; i < res.Count; ++i)
				Loot.Drop(t, res[i], i);
		}
	}
}
