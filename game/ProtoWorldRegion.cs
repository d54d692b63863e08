/*
 * Defines two serializable records for world layout: a region prototype and a world configuration
 * holding a list of region numbers. Both follow one scheme: write emits an array sized by
 * getFieldsCount, and writeFields puts base-class fields first and then the type's own. readFields
 * resets the object and reads the entries back in the same order, logging and returning at the
 * first failed step of its own. copyFrom resets and then copies, rebuilding the uint lists element
 * by element so instances never share them.
 */
using System.Collections.Generic;

namespace game
{

/// <summary>
/// Adds auto_open, the locations list and locked_by_gate after ProtoBase's fields. The wire order
/// puts locked_by_gate last even though it is declared first.
/// </summary>
public class ProtoWorldRegion : ProtoBase , IMetaStruct
{

public uint locked_by_gate;
public uint auto_open;
public List<uint> locations = new List<uint>();

/// <summary>
/// auto_open starts at 1 both here and in reset, while locked_by_gate starts at 0.
/// </summary>
public ProtoWorldRegion()
{
    auto_open = 1;
}
	public static uint STATIC_CLASS_ID = 242729552;
	new virtual public uint CLASS_ID() { return 242729552; }
	public string CLASS_NAME() { return "ProtoWorldRegion"; }
	public virtual void reset()
	{
		base.reset();
		auto_open = 1;
		if(locations == null)
			locations = new List<uint>();
         locations.Clear();       
		locked_by_gate = 0;
    
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError e = writer.BeginArray(getFieldsCount());
		if(e != MetaIoError.SUCCESS) return e;
        e = writeFields(writer);
		if(e != MetaIoError.SUCCESS) return e;
        return writer.EndArray();
    }

	/// <summary>
	/// Wire order is base fields, auto_open, locations as a nested array (empty if null), then
	/// locked_by_gate, and readFields must match it exactly.
	/// </summary>
	new public virtual MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
         if((err=base.writeFields(writer)) != 0) return err;
         if ((err = writer.WriteU32(auto_open)) != MetaIoError.SUCCESS) return err;
         if((err=writer.BeginArray(locations==null? 0 : locations.Count)) != 0) return err; 
         for(int i=0; locations!=null && i<locations.Count;++i)
         {
             if ((err = writer.WriteU32(locations[i])) != 0) return err; 
         }
         if((err=writer.EndArray()) !=0) return err;
         if ((err = writer.WriteU32(locked_by_gate)) != 0 ) return err;
         return err;
    }

	public MetaIoError read(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray(); if (err != MetaIoError.SUCCESS) return err;
        err = readFields(reader); if (err != MetaIoError.SUCCESS) return err;
         err = reader.EndArray();  if(err != MetaIoError.SUCCESS) return err;
        return err;
    }

	new public virtual MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		if( (err=base.readFields(reader)) !=0 ) return err;
        if ((err = reader.ReadU32(ref auto_open)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoWorldRegion.auto_open', " + err); return err; }
        if((err = reader.BeginArray()) !=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoWorldRegion.locations.BeginArray', " + err); return err; }
        int locationsArrayCount = 0;
        err = reader.GetArraySize(ref locationsArrayCount);
        if(err != 0) return err;
        // For example, a locations size of 4 raises Capacity to 4 and appends four U32 values to
        // the list reset emptied. A failure partway through returns and keeps the values already
        // read.
        if (locations.Capacity < locationsArrayCount) locations.Capacity = locationsArrayCount;
         for(;locationsArrayCount > 0; --locationsArrayCount)
         {
            uint new_locations_elem = 0;
            if((err = reader.ReadU32(ref new_locations_elem)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoWorldRegion.locations.[]', " + err); return err;}
            locations.Add(new_locations_elem);
         }
        if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoWorldRegion.locations.EndArray', " + err); return err; }
        if ((err = reader.ReadU32(ref locked_by_gate)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoWorldRegion.locked_by_gate', " + err); return err; }
        return err;
    }

	/// <summary>
	/// Reports ProtoBase's five entries plus auto_open, locations and locked_by_gate.
	/// </summary>
	new public virtual int getFieldsCount() 
	{
		return 8;
	}

    /// <summary>
    /// Copies locations into the list that reset emptied, so the two instances never share one
    /// list.
    /// </summary>
    public virtual void copyFrom(ProtoWorldRegion other)
    {
        reset();
        base.copyFrom(other);
        auto_open = other.auto_open;
        for (int i = 0; other.locations != null && i < other.locations.Count; ++i)
        {
            locations.Add(other.locations[i]);
        }
        locked_by_gate = other.locked_by_gate;
    }
}

/// <summary>
/// Extends ConfBase with a single list of uint region numbers, written as one nested array after
/// ConfBase's fields.
/// </summary>
public class ConfWorld : ConfBase , IMetaStruct
{

public List<uint> regions = new List<uint>();

public ConfWorld()
{
}
	public static uint STATIC_CLASS_ID = 7179230;
	/// <summary>
	/// Declared new virtual, so a call through a ConfBase reference runs ConfBase's CLASS_ID rather
	/// than this one.
	/// </summary>
	new virtual public uint CLASS_ID() { return 7179230; }
	public string CLASS_NAME() { return "ConfWorld"; }
	public virtual void reset()
	{
		base.reset();
		if(regions == null)
			regions = new List<uint>();
         regions.Clear();       
    
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError e = writer.BeginArray(getFieldsCount());
		if(e != MetaIoError.SUCCESS) return e;
        e = writeFields(writer);
		if(e != MetaIoError.SUCCESS) return e;
        return writer.EndArray();
    }

	/// <summary>
	/// A null regions list is written as a zero-length array, and the loop guard skips it.
	/// </summary>
	new public virtual MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
         if((err=base.writeFields(writer)) != 0) return err;
         if((err=writer.BeginArray(regions==null? 0 : regions.Count)) != 0) return err; 
         for(int i=0; regions!=null && i<regions.Count;++i)
         {
             if ((err = writer.WriteU32(regions[i])) != 0) return err; 
         }
         if((err=writer.EndArray()) !=0) return err;
         return err;
    }

	public MetaIoError read(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray(); if (err != MetaIoError.SUCCESS) return err;
        err = readFields(reader); if (err != MetaIoError.SUCCESS) return err;
         err = reader.EndArray();  if(err != MetaIoError.SUCCESS) return err;
        return err;
    }

	/// <summary>
	/// Resetting first empties regions, so a read never appends to values left from before. A
	/// failure on any element returns with the values read so far kept.
	/// </summary>
	new public virtual MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		if( (err=base.readFields(reader)) !=0 ) return err;
        if((err = reader.BeginArray()) !=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfWorld.regions.BeginArray', " + err); return err; }
        int regionsArrayCount = 0;
        err = reader.GetArraySize(ref regionsArrayCount);
        if(err != 0) return err;
        if (regions.Capacity < regionsArrayCount) regions.Capacity = regionsArrayCount;
         for(;regionsArrayCount > 0; --regionsArrayCount)
         {
            uint new_regions_elem = 0;
            if((err = reader.ReadU32(ref new_regions_elem)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfWorld.regions.[]', " + err); return err;}
            regions.Add(new_regions_elem);
         }
        if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfWorld.regions.EndArray', " + err); return err; }
        return err;
    }

	/// <summary>
	/// Reports ConfBase's entries plus the one regions array.
	/// </summary>
	new public virtual int getFieldsCount() 
	{
		return 3;
	}

    /// <summary>
    /// Copies ConfBase's fields, then appends each region number into the list that reset emptied.
    /// </summary>
    public virtual void copyFrom(ConfWorld other)
    {
        reset();
        base.copyFrom(other);
        for (int i = 0; other.regions != null && i < other.regions.Count; ++i)
        {
            regions.Add(other.regions[i]);
        }
    }
}

}
