/*
 * Maps one old gem id to a list of new gem entries and serialises the pair as a two-entry array:
 * the id as a U32, then the entries as a nested array in which each entry writes itself.
 * readFields mirrors writeFields step by step, so their shared order is the stream layout, and
 * reset clears the object before every read and copy.
 */
using System;

namespace game
{
	public class ConfAbilityMapping : IMetaStruct
	{
		public uint old_gem; //default: 0
		public System.Collections.Generic.List<ConfAbilityMappingEntry> new_gems = new System.Collections.Generic.List<ConfAbilityMappingEntry>();
		public static uint STATIC_CLASS_ID = 248068845;
		public uint CLASS_ID()
		{
			return 248068845;
		}
		
		public string CLASS_NAME()
		{
			return "ConfAbilityMapping";
		}
		
		public void reset()
		{
			old_gem = 0;
			if (new_gems == null)
			{
				new_gems = new System.Collections.Generic.List<ConfAbilityMappingEntry>();
			}
			new_gems.Clear();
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
			if ((res = writer.WriteU32(old_gem)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			// A null new_gems is written as an empty array, so it reads back as an empty list.
			if ((res = writer.BeginArray(new_gems != null ? new_gems.Count : 0)) != MetaIoError.SUCCESS)
			{
				return res;
			}
			for (int i=0; (new_gems != null) && i < new_gems.Count; ++i)
			{
				if ((res = new_gems[i].write(writer)) != MetaIoError.SUCCESS)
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
			// Clearing first means a failed read leaves old_gem plus only the entries parsed so
			// far, never data left over from earlier use of the object.
			reset();
			MetaIoError tmp0 = reader.ReadU32(ref old_gem);
			res = tmp0;
			if (tmp0 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAbilityMapping.old_gem', " + res);
				return res;
			}
			MetaIoError tmp1 = reader.BeginArray();
			res = tmp1;
			if (tmp1 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAbilityMapping.new_gems.BeginArray', " + res);
				return res;
			}
			Int32 tmpLen0 = 0;
			res = reader.GetArraySize(ref tmpLen0);
			if (res != MetaIoError.SUCCESS)
			{
				return res;
			}
			// This pre-sizes the list to the announced count. For example, a count of 3 runs the
			// loop three times, and each entry's read consumes one nested array. A count of zero
			// or below adds nothing.
			if (new_gems.Capacity < tmpLen0)
			{
				new_gems.Capacity = tmpLen0;
			}
			while (tmpLen0 > 0)
			{
				--tmpLen0;
				ConfAbilityMappingEntry tmp2 = new ConfAbilityMappingEntry();
				MetaIoError tmp3 = tmp2.read(reader);
				res = tmp3;
				if (tmp3 != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfAbilityMapping.new_gems.[]', " + res);
					return res;
				}
				new_gems.Add(tmp2);
			}
			MetaIoError tmp4 = reader.EndArray();
			res = tmp4;
			if (tmp4 != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAbilityMapping.new_gems.EndArray', " + res);
				return res;
			}
			return res;
		}
		
		/// <summary>
		/// This matches the two values writeFields emits, old_gem and the new_gems array, and write
		/// passes it to BeginArray.
		/// </summary>
		public int getFieldsCount()
		{
			return 2;
		}
		
		/// <summary>
		/// Builds a new entry for each source entry, so later changes to the entries in other's
		/// list don't reach this object.
		/// </summary>
		public void copyFrom(ConfAbilityMapping other)
		{
			reset();
			old_gem = other.old_gem;
			for (int tmpA = 0; (other.new_gems != null) && tmpA < other.new_gems.Count; ++tmpA)
			{
				ConfAbilityMappingEntry tmp5 = new ConfAbilityMappingEntry();
				tmp5.copyFrom(other.new_gems[tmpA]);
				new_gems.Add(tmp5);
			}
		}
	}
}
