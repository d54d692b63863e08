/*
 * Tracks one potion recipe in progress from its start stamp and the recipe time. Progress,
 * remaining seconds and the boost price are derived from G.time_stamp, and the job converts to and
 * from saved item data.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace game
{
public class RecipeJob
{
	public uint id;

	public ProtoRecipe proto;

	public uint start_stamp;

	int seconds_left_prev = -1;

	public InventoryItem item
	{
		get {return new InventoryItem() {proto_id = proto.product.proto_id, old_amount = proto.product.amount};}
	}

	public float progress
	{
		get {return Mathf.Clamp01((float)((G.time_stamp - start_stamp) / proto.time));}
	}

	public float left
	{
		get {return 1 - progress;}
	}

	public int seconds_left
	{
		get {return Math.Max((int)(start_stamp + proto.time - G.time_stamp), 0);}
	}

	/// <summary>
	/// Each read updates the stored value, so the first read is true and later reads are true only
	/// when the whole-second count has changed since the previous read.
	/// </summary>
	public bool seconds_left_changed
	{
		get
		{
			int new_seconds_left = seconds_left;
			bool r = new_seconds_left != seconds_left_prev;
			seconds_left_prev = new_seconds_left;
			return r;
		}
	}

	public bool ready
	{
		get {return progress == 1;}
	}

	/// <summary>
	/// Scales the recipe's boost cost by the remaining fraction and rounds up; a cost of 100 with
	/// 0.251 left gives 26.
	/// </summary>
	public uint boost_cost
	{
		get {return (uint)Math.Ceiling((float)proto.boost_cost * left);}
	}

	/// <summary>
	/// level stores the recipe id and proto_id stores the job id. Load reads them back and indexes
	/// the cached recipe list with level minus 1.
	/// </summary>
	public DataItem Save(EnumItemList type, int index)
	{
		return new DataItem
		{
			player_id = G.self.PLAYER_ID,
			id = InventoryItem.Uid(type, index),
			proto_id = id,

			level = proto.id,
			list = (uint)type,
			craft_start_stamp = start_stamp,
		};
	}

	public static RecipeJob Load(DataItem data)
	{
		RecipeJob r = new RecipeJob();
		r.id = data.proto_id;
		r.proto = PotionCraftRecipesList.GetCached()[(int)data.level - 1];
		r.start_stamp = data.craft_start_stamp;
		return r;
	}
} // RecipeJob
} // ns
