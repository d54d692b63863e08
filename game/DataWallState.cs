/*
 * Holds last_id plus two lists of DataWall entries, incoming and outgoing, and serializes them as
 * a three-element array: last_id first, then each list as a nested array of DataWall records.
 * writeFields and readFields handle the two lists with identical steps in a fixed order, incoming
 * before outgoing, and the reader must see them in that order. reset clears both lists in place,
 * or creates them when null, and readFields and copyFrom call it before adding anything.
 */
using System;
using System.Collections.Generic;

namespace game
{

public class DataWallState:IMetaStruct
{
	public uint last_id;
	public List<DataWall> incoming = new List<DataWall>();
	public List<DataWall> outgoing = new List<DataWall>();

	public static uint STATIC_CLASS_ID = 206289967;
	public uint CLASS_ID()
	{
		return 206289967;
	}

	public string CLASS_NAME()
	{
		return "DataWallState";
	}

	public void reset()
	{
		last_id = 0;
		if (incoming == null)
		{
			incoming = new List<DataWall>();
		}
		else
		{
			incoming.Clear();
		}
		if (outgoing == null)
		{
			outgoing = new List<DataWall>();
		}
		else
		{
			outgoing.Clear();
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
		if ((__err = writer.WriteU32 (last_id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.BeginArray (incoming == null ? 0 : incoming.Count)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		int ___arr_idx = 0;
		for (; incoming != null && ___arr_idx < incoming.Count; ___arr_idx++)
		{
			// DataWall is a struct, so this local is a copy, but its payload still points at the
			// list held by the stored element.
			DataWall incoming_value = incoming[___arr_idx];
			if ((__err = incoming_value.write(writer)) != MetaIoError.SUCCESS)
			{
				return __err;
			}
		}
		if ((__err = writer.EndArray ()) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.BeginArray (outgoing == null ? 0 : outgoing.Count)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		// The index variable is reused, so it must be set back to 0 before the second list.
		___arr_idx = 0;
		for (; outgoing != null && ___arr_idx < outgoing.Count; ___arr_idx++)
		{
			DataWall outgoing_value = outgoing[___arr_idx];
			if ((__err = outgoing_value.write(writer)) != MetaIoError.SUCCESS)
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
		if ((__err = reader.ReadU32 (ref last_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWallState.last_id', " + __err);
			return __err;
		}
		if ((__err = reader.BeginArray() ) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWallState.incoming.BeginArray', " + __err);
			return __err;
		}
		int __arr_len = 0;
		// The size declared by the stream drives the loop; if fewer records follow, the first
		// failing DataWall.read returns its error, and incoming keeps the records added so far.
		__err = reader.GetArraySize (ref __arr_len);
		if (__err != MetaIoError.SUCCESS) {
			return __err;
		}
		if (incoming.Capacity < __arr_len)
		{
			incoming.Capacity = __arr_len;
		}
		for (; __arr_len > 0; __arr_len--)
		{
			// A new DataWall starts with a null payload; its read calls reset, which allocates the
			// list before any strings are added.
			DataWall incoming_value = new DataWall();
			if ((__err = incoming_value.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'DataWallState.incoming.[]', " + __err);
				return __err;
			}
			incoming.Add (incoming_value);
		}
		if ((__err = reader.EndArray() ) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWallState.incoming.EndArray', " + __err);
			return __err;
		}
		if ((__err = reader.BeginArray() ) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWallState.outgoing.BeginArray', " + __err);
			return __err;
		}
		// The outgoing steps repeat the incoming ones; after a failure here, incoming is already
		// full while outgoing holds only what was read.
		__arr_len = 0;
		__err = reader.GetArraySize (ref __arr_len);
		if (__err != MetaIoError.SUCCESS) {
			return __err;
		}
		if (outgoing.Capacity < __arr_len)
		{
			outgoing.Capacity = __arr_len;
		}
		for (; __arr_len > 0; __arr_len--)
		{
			DataWall outgoing_value = new DataWall();
			if ((__err = outgoing_value.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'DataWallState.outgoing.[]', " + __err);
				return __err;
			}
			outgoing.Add (outgoing_value);
		}
		if ((__err = reader.EndArray() ) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataWallState.outgoing.EndArray', " + __err);
			return __err;
		}
		return __err;
	}

	public int getFieldsCount()
	{
		// Counts last_id and the two lists, with each list counted as one value.
		return 3;
	}

	public void copyFrom(DataWallState other)
	{
			reset();
			this.last_id = other.last_id;
			for(int i=0; other.incoming!=null && i<other.incoming.Count; ++i)
			{
				// Each entry is deep-copied through DataWall.copyFrom, so the new state gets its
				// own payload lists rather than sharing other's.
				var o = new DataWall();
				o.copyFrom(other.incoming[i]);
				this.incoming.Add (o);
			}
			for(int i=0; other.outgoing!=null && i<other.outgoing.Count; ++i)
			{
				var o = new DataWall();
				o.copyFrom(other.outgoing[i]);
				this.outgoing.Add (o);
			}
	}
}
}
