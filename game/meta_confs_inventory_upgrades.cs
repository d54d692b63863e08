/*
 * Holds inventory upgrade prices as a list of upgrade-number and price pairs, carried on top of
 * ConfBase data. The container writes its base fields and then the pairs as a nested array, each
 * pair writing itself as a two-entry array of U32 values. readFields reads the same sequence back
 * after clearing everything with reset. Any code other than SUCCESS stops the walk and is passed
 * up unchanged, and copyFrom builds new pair objects so the copy's list is independent of the
 * source.
 */
using System;

namespace game
{
	public class ConfInventoryUpgradePrice : IMetaStruct
	{
		public uint upgrade_number; //default: 0
		public uint price; //default: 0
		/// <summary>
		/// CLASS_ID repeats this number as a literal, so the field and the method have to be
		/// changed together.
		/// </summary>
		public static uint STATIC_CLASS_ID = 289809;
		public uint CLASS_ID()
		{
			return 289809;
		}
		
		public string CLASS_NAME()
		{
			return "ConfInventoryUpgradePrice";
		}
		
		public void reset()
		{
			upgrade_number = 0;
			price = 0;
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
			// upgrade_number is written before price, and readFields reads them in this order.
			// Swapping either side alone would put each value into the other field.
			if ((res = writer.WriteU32(upgrade_number)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			if ((res = writer.WriteU32(price)) != MetaIoError.SUCCESS)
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
			// reset zeroes both fields first, so if the price read fails, upgrade_number holds the
			// value already read and price stays 0.
			reset();
			MetaIoError tmp0 = reader.ReadU32(ref upgrade_number);
			res = tmp0;
			if (tmp0 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfInventoryUpgradePrice.upgrade_number', " + res);
				return res;
			}
			MetaIoError tmp1 = reader.ReadU32(ref price);
			res = tmp1;
			if (tmp1 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfInventoryUpgradePrice.price', " + res);
				return res;
			}
			return res;
		}
		
		public int getFieldsCount()
		{
			return 2;
		}
		
		public void copyFrom(ConfInventoryUpgradePrice other)
		{
			reset();
			upgrade_number = other.upgrade_number;
			price = other.price;
		}
	}
	
	public class ConfInventoryUpgrades : ConfBase, IMetaStruct
	{
		public System.Collections.Generic.List<ConfInventoryUpgradePrice> prices = new System.Collections.Generic.List<ConfInventoryUpgradePrice>();
		public static uint STATIC_CLASS_ID = 109823055;
		public uint CLASS_ID()
		{
			return 109823055;
		}
		
		public string CLASS_NAME()
		{
			return "ConfInventoryUpgrades";
		}
		
		public void reset()
		{
			// Clears ConfBase state before the prices list, which is recreated if it was set to
			// null.
			base.reset();
			if (prices == null)
			{
				prices = new System.Collections.Generic.List<ConfInventoryUpgradePrice>();
			}
			prices.Clear();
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
			if ((res = base.writeFields(writer)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			// A null prices list is written as an empty array, for example BeginArray(0) followed
			// by EndArray with nothing between.
			if ((res = writer.BeginArray(prices != null ? prices.Count : 0)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			for (int i=0; (prices != null) && i < prices.Count; ++i)
			{
				if ((res = prices[i].write(writer)) != MetaIoError.SUCCESS)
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
			MetaIoError tmp2 = base.readFields(reader);
			res = tmp2;
			if (tmp2 != MetaIoError.SUCCESS)
			{
				return res;
			}
			MetaIoError tmp3 = reader.BeginArray();
			res = tmp3;
			if (tmp3 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfInventoryUpgrades.prices.BeginArray', " + res);
				return res;
			}
			Int32 tmpLen0 = 0;
			res = reader.GetArraySize(ref tmpLen0);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			// Pre-sizing example: a size of 5 against a capacity of 0 sets the capacity to 5, then
			// five pairs are read in stream order. Nothing here sorts the pairs or checks
			// upgrade_number for gaps or repeats.
			if (prices.Capacity < tmpLen0)
			{
				prices.Capacity = tmpLen0;
			}
			while (tmpLen0 > 0)
			{
				--tmpLen0;
				ConfInventoryUpgradePrice tmp4 = new ConfInventoryUpgradePrice();
				MetaIoError tmp5 = tmp4.read(reader);
				res = tmp5;
				if (tmp5 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfInventoryUpgrades.prices.[]', " + res);
					return res;
				}
				prices.Add(tmp4);
			}
			MetaIoError tmp6 = reader.EndArray();
			res = tmp6;
			if (tmp6 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfInventoryUpgrades.prices.EndArray', " + res);
				return res;
			}
			return res;
		}
		
		public int getFieldsCount()
		{
			// 3 covers the prices array and the base.writeFields part that precedes it. write
			// passes it to BeginArray.
			return 3;
		}
		
		/// <summary>
		/// Builds a new ConfInventoryUpgradePrice per entry, so editing a copied price leaves the
		/// source untouched. A null source list yields an empty one.
		/// </summary>
		public void copyFrom(ConfInventoryUpgrades other)
		{
			reset();
			base.copyFrom(other);
			for (int tmpA = 0; (other.prices != null) && tmpA < other.prices.Count; ++tmpA)
			{
				ConfInventoryUpgradePrice tmp6 = new ConfInventoryUpgradePrice();
				tmp6.copyFrom(other.prices[tmpA]);
				prices.Add(tmp6);
			}
		}
	}
}
