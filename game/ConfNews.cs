/*
 * Holds a list of ConfNewsItem entries after the ConfBase fields and serializes everything as one
 * array. writeFields writes the base fields and then items as a nested array, each item writing
 * its own sub-array; readFields reads back in that order after reset empties the object. read and
 * write only add the outer BeginArray and EndArray, and the first non-SUCCESS result is returned
 * at once. copyFrom fills items with new ConfNewsItem copies, not shared references.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 1591
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

namespace game
{
public class ConfNews : ConfBase, IMetaStruct
{
	public List<ConfNewsItem> items = new List<ConfNewsItem>();
	public ConfNews()
	{
	}
	public static uint STATIC_CLASS_ID = 132588510;
	public uint CLASS_ID() { return 132588510; }
	public string CLASS_NAME() { return "ConfNews"; }
	/// <summary>
	/// A null items is replaced by a new list before Clear, so later Add calls in readFields and
	/// copyFrom never meet null.
	/// </summary>
	public void reset()
	{
		base.reset() ;
		if (items == null)
		{
			items = new List<ConfNewsItem>();
		}
		items.Clear();
	}
	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError ret = writer.BeginArray(getFieldsCount());
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}
		ret = writeFields(writer);
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}
		return writer.EndArray();
	}
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError ret = MetaIoError.SUCCESS;

		if ((ret = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return ret;
		}

			// A null items list is written as an empty array, and the loop condition checks for
			// null, so the reader still finds a valid count.
			if ((ret = writer.BeginArray(items == null ? 0 : items.Count)) != MetaIoError.SUCCESS)
			{
				return ret;
			}
			for (int i = 0; items != null && i < items.Count; i++)
			{
					if ((ret = items[i].write(writer)) != MetaIoError.SUCCESS)
					{
						return ret;
					}
			} // foreach items
			if ((ret = writer.EndArray()) != MetaIoError.SUCCESS)
			{
				return ret;
			}

		return ret;
	}
	public MetaIoError read(IDataReader reader)
	{
		MetaIoError ret = MetaIoError.SUCCESS;

		ret = reader.BeginArray();
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}

		ret = readFields(reader);
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}

		ret = reader.EndArray();
		if (ret != MetaIoError.SUCCESS)
		{
			return ret;
		}


		return ret;
	}
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError ret = MetaIoError.SUCCESS;
		reset(); // for safe

		{
			// Base fields are read before items to match writeFields; a failure here is returned
			// without its own log message.
			MetaIoError err = base.readFields(reader);
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				return ret;
			}
		}

		{
			MetaIoError err = reader.BeginArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNews.items.BeginArray', " + ret);
				return ret;
			}

			int array_size = 0;
			ret = reader.GetArraySize(ref array_size);
			if (ret!=MetaIoError.SUCCESS)
			{
				return ret;
			}

			// Capacity is raised once to the incoming count; for example, 12 items set it to 12
			// before the loop, while 0 or a negative size leaves it and skips the loop.
			if (items.Capacity < array_size)
			{
				items.Capacity = array_size;
			}
			while (array_size>0)
			{
				--array_size;
				ConfNewsItem val = new ConfNewsItem();
				{
					MetaIoError err2 = val.read(reader);
					ret = err2;
					if (err2 != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'ConfNews.items.[]', " + ret);
						return ret;
					}
				}

				items.Add(val);
			} // read items value

			err = reader.EndArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNews.items.EndArray', " + ret);
				return ret;
			}
		}


		return ret;
	}
	public int getFieldsCount()
	{
   		// Sent as the outer header count by write; this class's own writeFields adds only the
   		// items array after the base fields.
   		return 3;
	}
	public void copyFrom(ConfNews other)
	{
		reset(); // for safe
		
		base.copyFrom(other);
		// Each source item is copied into a fresh ConfNewsItem through copyFrom, so later edits to
		// one object do not show in the other.
		for(int i=0; other.items!= null && i< other.items.Count; i++)
		{
			 ConfNewsItem val = new ConfNewsItem();
			 val.copyFrom(other.items[i]);
			items.Add(val);
		}
	}
};
} // end of namespace game
