/*
 * Describes daily rewards in four nested levels. ConfDailyRewards holds a list of tables on top of
 * ConfBase data; each table has a max_level and a list of rewards; each reward has a list of item
 * amounts plus a filter and force_loot_level; each item amount has a proto id, an amount and an
 * equipment category. Every level writes itself as an array sized by getFieldsCount and calls
 * write on its children in turn, so one outer write produces the whole tree and one read rebuilds
 * it. Each readFields resets first, reads in exactly the order writeFields writes, and stops at
 * the first code other than SUCCESS, logging the field name for failed field, element and bracket
 * reads.
 */
using System;

namespace game
{
	/// <summary>
	/// This is a value type, so `new ItemAmountForWeapon()` leaves amount at 0, not 1. The default
	/// of 1 only takes effect once reset runs, which readFields and copyFrom both do first.
	/// </summary>
	public struct ItemAmountForWeapon : IMetaStruct
	{
		public uint proto_id; //default: 0
		public uint amount; //default: 1
		public EnumEquipmentCategory wpn; //default: NONE
		public static uint STATIC_CLASS_ID = 208124887;
		public uint CLASS_ID()
		{
			return 208124887;
		}
		
		public string CLASS_NAME()
		{
			return "ItemAmountForWeapon";
		}
		
		public void reset()
		{
			proto_id = 0;
			amount = 1;
			wpn = EnumEquipmentCategory.NONE;
		}
		
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError res = writer.BeginArray(getFieldsCount());
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = writeFields(writer);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			return writer.EndArray();
		}
		
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			if ((res = writer.WriteU32(proto_id)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			if ((res = writer.WriteU32(amount)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			// The enum goes into the stream as its int value; readFields reads it back with
			// ReadI32 and a cast.
			if ((res = writer.WriteI32((int) (wpn))) != MetaIoError.SUCCESS)
			{
				return res;
			}
			return res;
		}
		
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			res = reader.BeginArray();
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = readFields(reader);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = reader.EndArray();
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			return res;
		}
		
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			reset();
			if ((res = reader.ReadU32(ref proto_id)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ItemAmountForWeapon.proto_id', " + res);
				return res;
			}
			if ((res = reader.ReadU32(ref amount)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ItemAmountForWeapon.amount', " + res);
				return res;
			}
			Int32 tmp0 = 0;
			if ((res = reader.ReadI32(ref tmp0)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ItemAmountForWeapon.wpn', " + res);
				return res;
			}
			// The cast accepts any int without a range check, so a number with no named enum
			// member is kept as is.
			wpn = (EnumEquipmentCategory)tmp0;
			return res;
		}
		
		public int getFieldsCount()
		{
			return 3;
		}
		
		public void copyFrom(ItemAmountForWeapon other)
		{
			reset();
			proto_id = other.proto_id;
			amount = other.amount;
			wpn = other.wpn;
		}
	}
	
	public class ConfDailyReward : IMetaStruct
	{
		public System.Collections.Generic.List<ItemAmountForWeapon> reward = new System.Collections.Generic.List<ItemAmountForWeapon>();
		public EnumDailyRewardFilter filter; //default: NONE
		public uint force_loot_level; //default: 0
		public static uint STATIC_CLASS_ID = 186249772;
		public uint CLASS_ID()
		{
			return 186249772;
		}
		
		public string CLASS_NAME()
		{
			return "ConfDailyReward";
		}
		
		public void reset()
		{
			if (reward == null)
			{
				reward = new System.Collections.Generic.List<ItemAmountForWeapon>();
			}
			reward.Clear();
			filter = EnumDailyRewardFilter.NONE;
			force_loot_level = 0;
		}
		
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError res = writer.BeginArray(getFieldsCount());
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = writeFields(writer);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			return writer.EndArray();
		}
		
		/// <summary>
		/// Worked example with two items: BeginArray(2); then, for each item, BeginArray(3), U32
		/// proto_id, U32 amount, I32 wpn, EndArray; then EndArray, I32 filter, U32
		/// force_loot_level. write wraps all of this in BeginArray(3) and EndArray.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			if ((res = writer.BeginArray(reward != null ? reward.Count : 0)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			for (int i=0; (reward != null) && i < reward.Count; ++i)
			{
				if ((res = reward[i].write(writer)) != MetaIoError.SUCCESS)
				{
					return res;
				}
			}
			if ((res = writer.EndArray()) != MetaIoError.SUCCESS)
			{
				return res;
			}
			if ((res = writer.WriteI32((int) (filter))) != MetaIoError.SUCCESS)
			{
				return res;
			}
			if ((res = writer.WriteU32(force_loot_level)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			return res;
		}
		
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			res = reader.BeginArray();
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = readFields(reader);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = reader.EndArray();
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			return res;
		}
		
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			reset();
			MetaIoError tmp1 = reader.BeginArray();
			res = tmp1;
			if (tmp1 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfDailyReward.reward.BeginArray', " + res);
				return res;
			}
			Int32 tmpLen0 = 0;
			res = reader.GetArraySize(ref tmpLen0);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			// For example, a size of 2 with capacity 0 raises the capacity to 2 once, and the loop
			// then reads two items. A size of zero or below leaves reward empty.
			if (reward.Capacity < tmpLen0)
			{
				reward.Capacity = tmpLen0;
			}
			while (tmpLen0 > 0)
			{
				--tmpLen0;
				// A fresh struct is made per element. Its read calls reset, so amount is 1 before
				// the stream value overwrites it.
				ItemAmountForWeapon tmp2 = new ItemAmountForWeapon();
				MetaIoError tmp3 = tmp2.read(reader);
				res = tmp3;
				if (tmp3 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfDailyReward.reward.[]', " + res);
					return res;
				}
				// Add stores a copy of the struct value, so tmp2 can be replaced on the next pass
				// without affecting the list.
				reward.Add(tmp2);
			}
			MetaIoError tmp4 = reader.EndArray();
			res = tmp4;
			if (tmp4 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfDailyReward.reward.EndArray', " + res);
				return res;
			}
			Int32 tmp5 = 0;
			MetaIoError tmp6 = reader.ReadI32(ref tmp5);
			res = tmp6;
			if (tmp6 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfDailyReward.filter', " + res);
				return res;
			}
			// As with wpn, any int read here is cast to the enum unchecked.
			filter = (EnumDailyRewardFilter)tmp5;
			MetaIoError tmp7 = reader.ReadU32(ref force_loot_level);
			res = tmp7;
			if (tmp7 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfDailyReward.force_loot_level', " + res);
				return res;
			}
			return res;
		}
		
		public int getFieldsCount()
		{
			return 3;
		}
		
		/// <summary>
		/// Each item is filled through a local struct and then added, which stores its value in the
		/// list.
		/// </summary>
		public void copyFrom(ConfDailyReward other)
		{
			reset();
			for (int tmpA = 0; (other.reward != null) && tmpA < other.reward.Count; ++tmpA)
			{
				ItemAmountForWeapon tmp8 = new ItemAmountForWeapon();
				tmp8.copyFrom(other.reward[tmpA]);
				reward.Add(tmp8);
			}
			filter = other.filter;
			force_loot_level = other.force_loot_level;
		}
	}
	
	public class ConfDailyRewardsTable : IMetaStruct
	{
		public uint max_level; //default: 0
		public System.Collections.Generic.List<ConfDailyReward> items = new System.Collections.Generic.List<ConfDailyReward>();
		public static uint STATIC_CLASS_ID = 251278807;
		public uint CLASS_ID()
		{
			return 251278807;
		}
		
		public string CLASS_NAME()
		{
			return "ConfDailyRewardsTable";
		}
		
		public void reset()
		{
			max_level = 0;
			if (items == null)
			{
				items = new System.Collections.Generic.List<ConfDailyReward>();
			}
			items.Clear();
		}
		
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError res = writer.BeginArray(getFieldsCount());
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = writeFields(writer);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			return writer.EndArray();
		}
		
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			// max_level precedes the items array in the stream, and readFields reads it first to
			// stay in step.
			if ((res = writer.WriteU32(max_level)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			if ((res = writer.BeginArray(items != null ? items.Count : 0)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			for (int i=0; (items != null) && i < items.Count; ++i)
			{
				if ((res = items[i].write(writer)) != MetaIoError.SUCCESS)
				{
					return res;
				}
			}
			if ((res = writer.EndArray()) != MetaIoError.SUCCESS)
			{
				return res;
			}
			return res;
		}
		
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			res = reader.BeginArray();
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = readFields(reader);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = reader.EndArray();
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			return res;
		}
		
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			// reset sets max_level to 0 and empties items. If the items array then fails to read,
			// the table keeps the max_level already read and a partial list.
			reset();
			MetaIoError tmp8 = reader.ReadU32(ref max_level);
			res = tmp8;
			if (tmp8 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfDailyRewardsTable.max_level', " + res);
				return res;
			}
			MetaIoError tmp9 = reader.BeginArray();
			res = tmp9;
			if (tmp9 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfDailyRewardsTable.items.BeginArray', " + res);
				return res;
			}
			Int32 tmpLen0 = 0;
			res = reader.GetArraySize(ref tmpLen0);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			if (items.Capacity < tmpLen0)
			{
				items.Capacity = tmpLen0;
			}
			while (tmpLen0 > 0)
			{
				--tmpLen0;
				ConfDailyReward tmp10 = new ConfDailyReward();
				// Each reward's read handles its own outer array, its item list and its two scalar
				// fields before the loop moves on.
				MetaIoError tmp11 = tmp10.read(reader);
				res = tmp11;
				if (tmp11 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfDailyRewardsTable.items.[]', " + res);
					return res;
				}
				items.Add(tmp10);
			}
			MetaIoError tmp12 = reader.EndArray();
			res = tmp12;
			if (tmp12 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfDailyRewardsTable.items.EndArray', " + res);
				return res;
			}
			return res;
		}
		
		/// <summary>
		/// Two top-level entries: max_level and the items array.
		/// </summary>
		public int getFieldsCount()
		{
			return 2;
		}
		
		public void copyFrom(ConfDailyRewardsTable other)
		{
			reset();
			max_level = other.max_level;
			for (int tmpA = 0; (other.items != null) && tmpA < other.items.Count; ++tmpA)
			{
				ConfDailyReward tmp13 = new ConfDailyReward();
				tmp13.copyFrom(other.items[tmpA]);
				items.Add(tmp13);
			}
		}
	}
	
	public class ConfDailyRewards : ConfBase, IMetaStruct
	{
		public System.Collections.Generic.List<ConfDailyRewardsTable> tables = new System.Collections.Generic.List<ConfDailyRewardsTable>();
		public static uint STATIC_CLASS_ID = 161331738;
		public uint CLASS_ID()
		{
			return 161331738;
		}
		
		public string CLASS_NAME()
		{
			return "ConfDailyRewards";
		}
		
		public void reset()
		{
			// base.reset runs first, so ConfBase state is cleared along with tables.
			base.reset();
			if (tables == null)
			{
				tables = new System.Collections.Generic.List<ConfDailyRewardsTable>();
			}
			tables.Clear();
		}
		
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError res = writer.BeginArray(getFieldsCount());
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = writeFields(writer);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			return writer.EndArray();
		}
		
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			// The ConfBase fields come first, then tables. readFields calls base.readFields at the
			// same point so the two sides stay aligned.
			if ((res = base.writeFields(writer)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			if ((res = writer.BeginArray(tables != null ? tables.Count : 0)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			for (int i=0; (tables != null) && i < tables.Count; ++i)
			{
				if ((res = tables[i].write(writer)) != MetaIoError.SUCCESS)
				{
					return res;
				}
			}
			if ((res = writer.EndArray()) != MetaIoError.SUCCESS)
			{
				return res;
			}
			return res;
		}
		
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			res = reader.BeginArray();
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = readFields(reader);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			res = reader.EndArray();
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			return res;
		}
		
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError res = MetaIoError.SUCCESS;
			reset();
			MetaIoError tmp13 = base.readFields(reader);
			res = tmp13;
			if (tmp13 != MetaIoError.SUCCESS)
			{
				return res;
			}
			MetaIoError tmp14 = reader.BeginArray();
			res = tmp14;
			if (tmp14 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfDailyRewards.tables.BeginArray', " + res);
				return res;
			}
			Int32 tmpLen0 = 0;
			res = reader.GetArraySize(ref tmpLen0);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			if (tables.Capacity < tmpLen0)
			{
				tables.Capacity = tmpLen0;
			}
			while (tmpLen0 > 0)
			{
				--tmpLen0;
				ConfDailyRewardsTable tmp15 = new ConfDailyRewardsTable();
				MetaIoError tmp16 = tmp15.read(reader);
				res = tmp16;
				if (tmp16 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfDailyRewards.tables.[]', " + res);
					return res;
				}
				tables.Add(tmp15);
			}
			MetaIoError tmp17 = reader.EndArray();
			res = tmp17;
			if (tmp17 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfDailyRewards.tables.EndArray', " + res);
				return res;
			}
			return res;
		}
		
		/// <summary>
		/// This is 3 although this class writes only one list itself; the rest goes with the
		/// base.writeFields part, so it has to follow any change to writeFields.
		/// </summary>
		public int getFieldsCount()
		{
			return 3;
		}
		
		/// <summary>
		/// Order: reset, then base.copyFrom, then a new table per source table. Each new table
		/// copies its own rewards and items deeply.
		/// </summary>
		public void copyFrom(ConfDailyRewards other)
		{
			reset();
			base.copyFrom(other);
			for (int tmpA = 0; (other.tables != null) && tmpA < other.tables.Count; ++tmpA)
			{
				ConfDailyRewardsTable tmp18 = new ConfDailyRewardsTable();
				tmp18.copyFrom(other.tables[tmpA]);
				tables.Add(tmp18);
			}
		}
	}
}
