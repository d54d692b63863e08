/*
 * Wraps a list of DataLimit records in a class and serializes it as a one-element array whose
 * single element is a nested array of records. writeFields writes the count, then each record
 * through DataLimit.write, so every record carries its own framing. readFields reads the count and
 * calls DataLimit.read that many times. reset replaces a null list with an empty one, and the read
 * and copy paths rely on that before adding.
 */
using System;
using System.Collections.Generic;

namespace game
{

public class DataLimits:IMetaStruct
{
	public List<DataLimit> limits = new List<DataLimit>();

	public static uint STATIC_CLASS_ID = 179641950;
	public uint CLASS_ID()
	{
		return 179641950;
	}

	public string CLASS_NAME()
	{
		return "DataLimits";
	}

	public void reset()
	{
		if (limits == null)
		{
			limits = new List<DataLimit>();
		}
		else
		{
			limits.Clear();
		}
	}

	public MetaIoError write (IDataWriter writer)
	{
		MetaIoError __err;
		__err = writer.BeginArray(getFieldsCount());
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		__err = writeFields(writer);
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		return writer.EndArray();
	}

	public MetaIoError writeFields (IDataWriter writer)
	{
		MetaIoError __err = MetaIoError.SUCCESS;
		// A null list is written as an empty array: the count is 0, and the loop condition stops
		// at once.
		if ((__err = writer.BeginArray (limits == null ? 0 : limits.Count)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		int ___arr_idx = 0;
		for (; limits != null && ___arr_idx < limits.Count; ___arr_idx++)
		{
			DataLimit limits_value = limits[___arr_idx];
			if ((__err = limits_value.write(writer)) != MetaIoError.SUCCESS)
			{
				return __err;
			}
		}
		if ((__err = writer.EndArray ()) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		return __err;
	}

	public MetaIoError read (IDataReader reader)
	{
		MetaIoError __err = MetaIoError.SUCCESS;
		__err = reader.BeginArray();
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		__err = readFields(reader);
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		__err = reader.EndArray();
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		return __err;
	}

	public MetaIoError readFields (IDataReader reader)
	{
		MetaIoError __err = MetaIoError.SUCCESS;
		reset();
		if ((__err = reader.BeginArray() ) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataLimits.limits.BeginArray', " + __err);
			return __err;
		}
		int __arr_len = 0;
		__err = reader.GetArraySize (ref __arr_len);
		if (__err != MetaIoError.SUCCESS) {
			return __err;
		}
		// Grows the capacity once up front; a size of zero or below skips both this step and the
		// loop, leaving the list empty.
		if (limits.Capacity < __arr_len)
		{
			limits.Capacity = __arr_len;
		}
		for (; __arr_len > 0; __arr_len--)
		{
			// Each pass uses a fresh element whose read resets it, so nothing carries over from
			// the previous record.
			DataLimit limits_value = new DataLimit();
			if ((__err = limits_value.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'DataLimits.limits.[]', " + __err);
				return __err;
			}
			limits.Add (limits_value);
		}
		if ((__err = reader.EndArray() ) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataLimits.limits.EndArray', " + __err);
			return __err;
		}
		return __err;
	}

	public int getFieldsCount()
	{
		return 1;
	}

	public void copyFrom(DataLimits other)
	{
			reset();
			// DataLimit holds only value fields, so each added copy is independent of the source
			// list; a null source list leaves this one empty.
			for(int i=0; other.limits!=null && i<other.limits.Count; ++i)
			{
				var o = new DataLimit();
				o.copyFrom(other.limits[i]);
				limits.Add (o);
			}
	}
}
}
