/*
 * Holds a list of mana entries and a list of gem mappings on top of the ConfBase data, and moves
 * them to and from an IDataWriter or IDataReader as nested arrays. write wraps writeFields in an
 * outer array sized by getFieldsCount. writeFields emits the base fields, then the mana array,
 * then the gems array, and readFields consumes them in that same order, so the two methods have to
 * change together. Every step returns at once on the first code other than SUCCESS. copyFrom
 * builds a new element for each source entry rather than sharing the source's list items.
 */
using System;

namespace game
{
	public class ConfAbilitiesMapping : ConfBase, IMetaStruct
	{
		public System.Collections.Generic.List<ConfManaMappingEntry> mana = new System.Collections.Generic.List<ConfManaMappingEntry>();
		public System.Collections.Generic.List<ConfAbilityMapping> gems = new System.Collections.Generic.List<ConfAbilityMapping>();
		/// <summary>
		/// CLASS_ID returns this same number as a literal instead of reading the field, so the two
		/// have to be edited together.
		/// </summary>
		public static uint STATIC_CLASS_ID = 35782667;
		public uint CLASS_ID()
		{
			return 35782667;
		}
		
		public string CLASS_NAME()
		{
			return "ConfAbilitiesMapping";
		}
		
		/// <summary>
		/// Recreates either list if it was set to null before clearing it, so readFields and
		/// copyFrom can add to both lists without null checks.
		/// </summary>
		public void reset()
		{
			base.reset();
			if (mana == null)
			{
				mana = new System.Collections.Generic.List<ConfManaMappingEntry>();
			}
			mana.Clear();
			if (gems == null)
			{
				gems = new System.Collections.Generic.List<ConfAbilityMapping>();
			}
			gems.Clear();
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
			// A null list is written as an empty array (count 0, no elements), so a reader gets
			// back an empty list rather than null.
			if ((res = writer.BeginArray(mana != null ? mana.Count : 0)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			for (int i=0; (mana != null) && i < mana.Count; ++i)
			{
				if ((res = mana[i].write(writer)) != MetaIoError.SUCCESS)
				{
					return res;
				}
			}
			if ((res = writer.EndArray()) != MetaIoError.SUCCESS)
			{
				return res;
			}
			if ((res = writer.BeginArray(gems != null ? gems.Count : 0)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			for (int i=0; (gems != null) && i < gems.Count; ++i)
			{
				if ((res = gems[i].write(writer)) != MetaIoError.SUCCESS)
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
			// reset runs before anything is read, so elements from an earlier read never mix with
			// new ones. If a later step fails, the object keeps only what was read up to that
			// point.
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
				MetaHelper.LogError("Failed read 'ConfAbilitiesMapping.mana.BeginArray', " + res);
				return res;
			}
			Int32 tmpLen0 = 0;
			res = reader.GetArraySize(ref tmpLen0);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			// Capacity only grows here. For example, a size of 12 against a capacity of 4 raises
			// it to 12 once, so the Add calls below don't reallocate. A zero or negative size
			// skips the loop and goes straight to EndArray.
			if (mana.Capacity < tmpLen0)
			{
				mana.Capacity = tmpLen0;
			}
			while (tmpLen0 > 0)
			{
				--tmpLen0;
				ConfManaMappingEntry tmp4 = new ConfManaMappingEntry();
				// Each element's read consumes its own BeginArray and EndArray pair, so the stream
				// holds one nested array per element.
				MetaIoError tmp5 = tmp4.read(reader);
				res = tmp5;
				if (tmp5 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfAbilitiesMapping.mana.[]', " + res);
					return res;
				}
				mana.Add(tmp4);
			}
			MetaIoError tmp6 = reader.EndArray();
			res = tmp6;
			if (tmp6 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAbilitiesMapping.mana.EndArray', " + res);
				return res;
			}
			MetaIoError tmp7 = reader.BeginArray();
			res = tmp7;
			if (tmp7 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAbilitiesMapping.gems.BeginArray', " + res);
				return res;
			}
			tmpLen0 = 0;
			res = reader.GetArraySize(ref tmpLen0);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			if (gems.Capacity < tmpLen0)
			{
				gems.Capacity = tmpLen0;
			}
			while (tmpLen0 > 0)
			{
				--tmpLen0;
				ConfAbilityMapping tmp8 = new ConfAbilityMapping();
				MetaIoError tmp9 = tmp8.read(reader);
				res = tmp9;
				if (tmp9 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfAbilitiesMapping.gems.[]', " + res);
					return res;
				}
				gems.Add(tmp8);
			}
			MetaIoError tmp10 = reader.EndArray();
			res = tmp10;
			if (tmp10 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAbilitiesMapping.gems.EndArray', " + res);
				return res;
			}
			return res;
		}
		
		/// <summary>
		/// This is the outer array size that write passes to BeginArray. It is 4 although this
		/// class writes only two lists itself; the rest of the count goes with the base.writeFields
		/// part, so it has to change whenever writeFields gains or loses a top-level entry.
		/// </summary>
		public int getFieldsCount()
		{
			return 4;
		}
		
		/// <summary>
		/// reset comes first, then the base data, then a new element per source entry filled by
		/// that element's copyFrom. A null list on other counts as empty.
		/// </summary>
		public void copyFrom(ConfAbilitiesMapping other)
		{
			reset();
			base.copyFrom(other);
			for (int tmpA = 0; (other.mana != null) && tmpA < other.mana.Count; ++tmpA)
			{
				ConfManaMappingEntry tmp11 = new ConfManaMappingEntry();
				tmp11.copyFrom(other.mana[tmpA]);
				mana.Add(tmp11);
			}
			for (int tmpA = 0; (other.gems != null) && tmpA < other.gems.Count; ++tmpA)
			{
				ConfAbilityMapping tmp12 = new ConfAbilityMapping();
				tmp12.copyFrom(other.gems[tmpA]);
				gems.Add(tmp12);
			}
		}
	}
}
