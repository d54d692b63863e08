/*
 * Holds a list of ConfNotificationItem entries after the ConfBase fields and serializes them as
 * one array. writeFields writes the base fields and then items as a nested array in which each
 * item writes itself; readFields reads them back in the same order after reset clears the object.
 * read and write only add the outer BeginArray and EndArray, and the first non-SUCCESS MetaIoError
 * ends the walk and is returned. copyFrom copies each item into a new ConfNotificationItem.
 */
using System;
using System.Collections.Generic;

#pragma warning disable 1591
#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

namespace game
{
public class ConfNotification : ConfBase, IMetaStruct
{
	public List<ConfNotificationItem> items = new List<ConfNotificationItem>();
	public ConfNotification()
	{
	}
	public static uint STATIC_CLASS_ID = 140196692;
	public uint CLASS_ID() { return 140196692; }
	public string CLASS_NAME() { return "ConfNotification"; }
	/// <summary>
	/// If items was set to null it is replaced before Clear, so later Add calls in readFields and
	/// copyFrom always have a list.
	/// </summary>
	public void reset()
	{
		base.reset() ;
		if (items == null)
		{
			items = new List<ConfNotificationItem>();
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

			// A null items list is written as a count of 0, and the loop checks for null, keeping
			// the stream well-formed.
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
			// Base fields are consumed first to mirror writeFields; a failure is returned without
			// a log line of its own.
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
				MetaHelper.LogError("Failed read 'ConfNotification.items.BeginArray', " + ret);
				return ret;
			}

			int array_size = 0;
			ret = reader.GetArraySize(ref array_size);
			if (ret!=MetaIoError.SUCCESS)
			{
				return ret;
			}

			// The list is grown once to the incoming count; for example, 8 items set the capacity
			// to 8, and a count of 0 or below leaves it and skips the loop.
			if (items.Capacity < array_size)
			{
				items.Capacity = array_size;
			}
			while (array_size>0)
			{
				--array_size;
				ConfNotificationItem val = new ConfNotificationItem();
				{
					MetaIoError err2 = val.read(reader);
					ret = err2;
					if (err2 != MetaIoError.SUCCESS)
					{
						MetaHelper.LogError("Failed read 'ConfNotification.items.[]', " + ret);
						return ret;
					}
				}

				items.Add(val);
			} // read items value

			err = reader.EndArray();
			ret = err;
			if (err != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfNotification.items.EndArray', " + ret);
				return ret;
			}
		}


		return ret;
	}
	public int getFieldsCount()
	{
   		// write sends this as the outer header count; this class's own writeFields adds only the
   		// items array after the base fields.
   		return 3;
	}
	public void copyFrom(ConfNotification other)
	{
		reset(); // for safe
		
		base.copyFrom(other);
		// New ConfNotificationItem objects are filled via copyFrom, so the two containers share no
		// item instances.
		for(int i=0; other.items!= null && i< other.items.Count; i++)
		{
			 ConfNotificationItem val = new ConfNotificationItem();
			 val.copyFrom(other.items[i]);
			items.Add(val);
		}
	}
};
} // end of namespace game
