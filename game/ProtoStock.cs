/*
 * Defines serializable data records for stock items, their special and keystone variants, and
 * small loot-parameter and gemstone-socket records, all built on one pattern. write wraps the
 * fields in an array whose length comes from getFieldsCount. writeFields emits the base class's
 * fields first and then the type's own in a fixed order, and readFields calls reset and then
 * consumes the same entries in the same order. copyFrom also resets first, then copies base fields
 * and its own, rebuilding lists element by element. Reads stop at the first non-success error,
 * usually after logging the field name, and leave the fields read so far in place.
 */
using System.Collections.Generic;

namespace game
{

/// <summary>
/// Seven fields of its own follow ProtoBase's in the stream, which is why getFieldsCount reports
/// 12.
/// </summary>
public class ProtoStock : ProtoBase , IMetaStruct
{

public string description
{
    // Uses the __description list whenever _description is empty, and otherwise passes
    // _description through MetaHelper.L_T. The setter stores raw text in _description, so
    // assigning an empty string brings the list fallback back into effect.
    get { if(_description.Length == 0) return MetaHelper.L_FromList(__description); return MetaHelper.L_T(_description);}
    set {_description = value;}
}
public string drop_prefab;
public string collect_prefab;
public string drop_animation;
public string _description;
/// <summary>
/// Serialized as a nested array after autocollect. reset clears it, and copyFrom appends copies of
/// the other instance's strings.
/// </summary>
public List<string> __description = new List<string>();
public ConfAtlasItem icon = new ConfAtlasItem();
/// <summary>
/// Serialized with WriteU8/ReadU8, so it holds 0 to 255; reset sets 0.
/// </summary>
public byte autocollect;

/// <summary>
/// The constructor leaves drop_animation empty, while reset sets "effects/drop_loot". readFields
/// and copyFrom both reset first and so start from that path, but a newly constructed instance that
/// has not been read does not.
/// </summary>
public ProtoStock()
{
    drop_prefab = string.Empty;
    collect_prefab = string.Empty;
    drop_animation = string.Empty;
    _description = string.Empty;
}
	/// <summary>
	/// Holds the same number CLASS_ID returns, so the type id is available without an instance.
	/// </summary>
	public static uint STATIC_CLASS_ID = 5271732;
	/// <summary>
	/// Declared new virtual, so it starts a fresh slot: a call through a ProtoBase reference runs
	/// ProtoBase's version, while ProtoSpecialStock and ProtoKeystone override this one.
	/// </summary>
	new virtual public uint CLASS_ID() { return 5271732; }
	public string CLASS_NAME() { return "ProtoStock"; }
	/// <summary>
	/// After base.reset this empties the strings except drop_animation, zeroes autocollect and
	/// resets icon in place. A null icon or list is replaced first, so later reads and copies can
	/// rely on non-null members.
	/// </summary>
	public virtual void reset()
	{
		base.reset();
		if(icon == null)
			icon = new ConfAtlasItem();
		icon.reset();
		drop_prefab = string.Empty      ;
		collect_prefab = string.Empty      ;
		drop_animation = "effects/drop_loot";
		_description = string.Empty      ;
		autocollect = 0;
		if(__description == null)
			__description = new List<string>();
         __description.Clear();       
    
	}

	/// <summary>
	/// Writes an array header declaring getFieldsCount entries, then the fields, then the closing
	/// marker, and returns the first error. write, writeFields and getFieldsCount are redeclared
	/// with new in each subclass, so which version runs depends on the static type the call goes
	/// through.
	/// </summary>
	public MetaIoError write(IDataWriter writer) {
		MetaIoError e = writer.BeginArray(getFieldsCount());
		if(e != MetaIoError.SUCCESS) return e;
        e = writeFields(writer);
		if(e != MetaIoError.SUCCESS) return e;
        return writer.EndArray();
    }

	/// <summary>
	/// This order is the wire order that readFields mirrors: base fields, icon, drop_prefab,
	/// collect_prefab, drop_animation, _description, autocollect, then __description. A null list
	/// is written as a zero-length array.
	/// </summary>
	new public virtual MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
         if((err=base.writeFields(writer)) != 0) return err;
         if((err=icon.write(writer)) !=0) return err;
         if ((err = writer.WriteString(drop_prefab)) != MetaIoError.SUCCESS) return err;
         if ((err = writer.WriteString(collect_prefab)) != MetaIoError.SUCCESS) return err;
         if ((err = writer.WriteString(drop_animation)) != MetaIoError.SUCCESS) return err;
         if ((err = writer.WriteString(_description)) != MetaIoError.SUCCESS) return err;
         if ((err = writer.WriteU8(autocollect)) != MetaIoError.SUCCESS) return err;
         if((err=writer.BeginArray(__description==null? 0 : __description.Count)) != 0) return err; 
         for(int i=0; __description!=null && i<__description.Count;++i)
         {
             if ((err = writer.WriteString(__description[i])) != 0) return err; 
         }
         if((err=writer.EndArray()) !=0) return err;
         return err;
    }

	/// <summary>
	/// Mirrors write: it requires an array header, reads the fields, then requires the closing
	/// marker. The header's size is not compared with getFieldsCount here.
	/// </summary>
	public MetaIoError read(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray(); if (err != MetaIoError.SUCCESS) return err;
        err = readFields(reader); if (err != MetaIoError.SUCCESS) return err;
         err = reader.EndArray();  if(err != MetaIoError.SUCCESS) return err;
        return err;
    }

	/// <summary>
	/// Resetting first means a failed read leaves the later fields at their defaults rather than at
	/// stale values. Every own-field failure is logged with its name before returning; a failure in
	/// base.readFields returns without a log here.
	/// </summary>
	new public virtual MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		if( (err=base.readFields(reader)) !=0 ) return err;
        if((err=icon.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoStock.icon', " + err); return err; }
        if ((err = reader.ReadString(ref drop_prefab)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoStock.drop_prefab', " + err); return err; }
        if ((err = reader.ReadString(ref collect_prefab)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoStock.collect_prefab', " + err); return err; }
        if ((err = reader.ReadString(ref drop_animation)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoStock.drop_animation', " + err); return err; }
        if ((err = reader.ReadString(ref _description)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoStock._description', " + err); return err; }
        if ((err = reader.ReadU8(ref autocollect)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoStock.autocollect', " + err); return err; }
        // The list is read as a nested array: BeginArray, a size query, then that many strings.
        // For example, a size of 3 raises Capacity to at least 3 and appends three strings to the
        // list that reset emptied. A size of zero or less reads nothing.
        if((err = reader.BeginArray()) !=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoStock.__description.BeginArray', " + err); return err; }
        int __descriptionArrayCount = 0;
        err = reader.GetArraySize(ref __descriptionArrayCount);
        if(err != 0) return err;
        if (__description.Capacity < __descriptionArrayCount) __description.Capacity = __descriptionArrayCount;
         for(;__descriptionArrayCount > 0; --__descriptionArrayCount)
         {
            string new___description_elem = string.Empty;
            if((err = reader.ReadString(ref new___description_elem)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoStock.__description.[]', " + err); return err;}
            __description.Add(new___description_elem);
         }
        if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoStock.__description.EndArray', " + err); return err; }
        return err;
    }

	new public virtual int getFieldsCount() 
	{
		// Reports 12 in total with ProtoBase's fields. Subclasses add their own fields on top of
		// this number.
		return 12;
	}

    /// <summary>
    /// Resets, copies the base fields, copies icon through its own copyFrom, then copies the
    /// scalars. Strings are immutable, so sharing their references is harmless, and __description
    /// is refilled element by element so the two instances never share a list. other must not be
    /// null, because its members are dereferenced.
    /// </summary>
    public virtual void copyFrom(ProtoStock other)
    {
        reset();
        base.copyFrom(other);
        icon.copyFrom(other.icon);
        drop_prefab = other.drop_prefab;
        collect_prefab = other.collect_prefab;
        drop_animation = other.drop_animation;
        _description = other._description;
        autocollect = other.autocollect;
        for (int i = 0; other.__description != null && i < other.__description.Count; ++i)
        {
            __description.Add(other.__description[i]);
        }
    }
}

/// <summary>
/// Adds the on_pickup list of ScriptBase objects after all of ProtoStock's fields. Its elements go
/// through MetaHelper's generic read and write rather than a fixed element type.
/// </summary>
public class ProtoSpecialStock : ProtoStock , IMetaStruct
{

public List<ScriptBase> on_pickup = new List<ScriptBase>();

public ProtoSpecialStock()
{
}
	public static uint STATIC_CLASS_ID = 27868102;
	/// <summary>
	/// Overrides ProtoStock's CLASS_ID slot, so even a ProtoStock reference to this object reports
	/// this id.
	/// </summary>
	override public uint CLASS_ID() { return 27868102; }
	public string CLASS_NAME() { return "ProtoSpecialStock"; }
	/// <summary>
	/// Declared virtual without override, so it hides ProtoStock.reset. A call through a ProtoStock
	/// reference runs ProtoStock.reset and leaves on_pickup untouched.
	/// </summary>
	public virtual void reset()
	{
		base.reset();
		if(on_pickup == null)
			on_pickup = new List<ScriptBase>();
         on_pickup.Clear();       
    
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError e = writer.BeginArray(getFieldsCount());
		if(e != MetaIoError.SUCCESS) return e;
        e = writeFields(writer);
		if(e != MetaIoError.SUCCESS) return e;
        return writer.EndArray();
    }

	/// <summary>
	/// Appends on_pickup as one nested array after every ProtoStock field, with each element
	/// written by MetaHelper.writeGeneric.
	/// </summary>
	new public virtual MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
         if((err=base.writeFields(writer)) != 0) return err;
         if((err=writer.BeginArray(on_pickup==null? 0 : on_pickup.Count)) != 0) return err; 
         for(int i=0; on_pickup!=null && i<on_pickup.Count;++i)
         {
             if ((err = MetaHelper.writeGeneric(writer, on_pickup[i])) != 0) return err; 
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

	new public virtual MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		if( (err=base.readFields(reader)) !=0 ) return err;
        if((err = reader.BeginArray()) !=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoSpecialStock.on_pickup.BeginArray', " + err); return err; }
        int on_pickupArrayCount = 0;
        err = reader.GetArraySize(ref on_pickupArrayCount);
        if(err != 0) return err;
        if (on_pickup.Capacity < on_pickupArrayCount) on_pickup.Capacity = on_pickupArrayCount;
         // Each element comes from MetaHelper.readGeneric and is cast to ScriptBase; the
         // ScriptBase created just before it is replaced at once. The loop stops at the first null
         // element or error, and the elements already added stay in the list.
         for(;on_pickupArrayCount > 0; --on_pickupArrayCount)
         {
            ScriptBase new_on_pickup_elem = new ScriptBase();
            new_on_pickup_elem = (ScriptBase)MetaHelper.readGeneric(reader, ref err);
            if (new_on_pickup_elem == null || err != MetaIoError.SUCCESS) return err;
            on_pickup.Add(new_on_pickup_elem);
         }
        if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoSpecialStock.on_pickup.EndArray', " + err); return err; }
        return err;
    }

	new public virtual int getFieldsCount() 
	{
		// ProtoStock's 12 plus on_pickup.
		return 13;
	}

    /// <summary>
    /// Deep-copies on_pickup after the ProtoStock fields, so the two instances share no script
    /// objects.
    /// </summary>
    public virtual void copyFrom(ProtoSpecialStock other)
    {
        reset();
        base.copyFrom(other);
        for (int i = 0; other.on_pickup != null && i < other.on_pickup.Count; ++i)
        {
            // Recreates each element with its runtime type, which needs a parameterless
            // constructor. copyFrom is then chosen at run time by dynamic dispatch on both
            // argument types. A null element in other.on_pickup throws at GetType.
            ScriptBase new_on_pickup_elem = (ScriptBase)System.Activator.CreateInstance(other.on_pickup[i].GetType());
            ((dynamic)new_on_pickup_elem).copyFrom((dynamic)other.on_pickup[i]);
            on_pickup.Add(new_on_pickup_elem);
        }
    }
}

/// <summary>
/// Adds a second icon, a float gem price and a uint region after ProtoStock's fields. They are
/// written and read in that order, which raises getFieldsCount to 15.
/// </summary>
public class ProtoKeystone : ProtoStock , IMetaStruct
{

public float price_in_gems;
public uint region;
public ConfAtlasItem small_icon = new ConfAtlasItem();

public ProtoKeystone()
{
}
	public static uint STATIC_CLASS_ID = 260928566;
	override public uint CLASS_ID() { return 260928566; }
	public string CLASS_NAME() { return "ProtoKeystone"; }
	/// <summary>
	/// Resets small_icon in place, creating it first if null, and zeroes price_in_gems and region
	/// after ProtoStock's defaults.
	/// </summary>
	public virtual void reset()
	{
		base.reset();
		if(small_icon == null)
			small_icon = new ConfAtlasItem();
		small_icon.reset();
		price_in_gems = 0;
		region = 0;
    
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError e = writer.BeginArray(getFieldsCount());
		if(e != MetaIoError.SUCCESS) return e;
        e = writeFields(writer);
		if(e != MetaIoError.SUCCESS) return e;
        return writer.EndArray();
    }

	/// <summary>
	/// Wire order is small_icon, price_in_gems as a float, then region as a U32, and readFields
	/// reads them in that same order.
	/// </summary>
	new public virtual MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
         if((err=base.writeFields(writer)) != 0) return err;
         if((err=small_icon.write(writer)) !=0) return err;
         if ((err = writer.WriteFloat(price_in_gems)) != MetaIoError.SUCCESS) return err;
         if ((err = writer.WriteU32(region)) != MetaIoError.SUCCESS) return err;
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
        if((err=small_icon.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoKeystone.small_icon', " + err); return err; }
        if ((err = reader.ReadFloat(ref price_in_gems)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoKeystone.price_in_gems', " + err); return err; }
        if ((err = reader.ReadU32(ref region)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoKeystone.region', " + err); return err; }
        return err;
    }

	new public virtual int getFieldsCount() 
	{
		// Reports 15 in total, that is ProtoStock's 12 plus the three fields written here.
		return 15;
	}

    /// <summary>
    /// small_icon is filled through its own copyFrom rather than shared, so later edits to either
    /// instance's icon stay separate.
    /// </summary>
    public virtual void copyFrom(ProtoKeystone other)
    {
        reset();
        base.copyFrom(other);
        small_icon.copyFrom(other.small_icon);
        price_in_gems = other.price_in_gems;
        region = other.region;
    }
}

/// <summary>
/// Standalone record with no base class, so its array holds exactly these two uint entries. The
/// constructor and reset both set p_max to 100, and p starts at 0.
/// </summary>
public class ConfLootGenerateParam : IMetaStruct
{

public uint p;
public uint p_max;

public ConfLootGenerateParam()
{
    p_max = 100;
}
	public static uint STATIC_CLASS_ID = 97932340;
	public uint CLASS_ID() { return 97932340; }
	public string CLASS_NAME() { return "ConfLootGenerateParam"; }
	public void reset()
	{
		p = 0;
    
		p_max = 100;
    
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError e = writer.BeginArray(getFieldsCount());
		if(e != MetaIoError.SUCCESS) return e;
        e = writeFields(writer);
		if(e != MetaIoError.SUCCESS) return e;
        return writer.EndArray();
    }

	/// <summary>
	/// Writes p and then p_max; readFields expects the same order.
	/// </summary>
	public virtual MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
         if ((err = writer.WriteU32(p)) != MetaIoError.SUCCESS) return err;
         if ((err = writer.WriteU32(p_max)) != MetaIoError.SUCCESS) return err;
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
	/// Resets first, so a read that fails on p_max leaves it at 100 rather than at an older value.
	/// </summary>
	public virtual MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
        if ((err = reader.ReadU32(ref p)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerateParam.p', " + err); return err; }
        if ((err = reader.ReadU32(ref p_max)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerateParam.p_max', " + err); return err; }
    
        return err;
    }

	public virtual int getFieldsCount() 
	{
		return 2;
	}

    public virtual void copyFrom(ConfLootGenerateParam other) 
    {
        reset();
        p  = other.p;
        p_max  = other.p_max;
    }
}

/// <summary>
/// Two uint values, both zero after reset. Instances are the elements of
/// ConfGemstoneSocketOption.gems.
/// </summary>
public class ConfGemstoneSocket : IMetaStruct
{

public uint stone;
public uint stone_upgrade_level;
	public static uint STATIC_CLASS_ID = 251262899;

	public uint CLASS_ID() { return 251262899; }
	public string CLASS_NAME() { return "ConfGemstoneSocket"; }
	public void reset()
	{
		stone = 0;
    
		stone_upgrade_level = 0;
    
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError e = writer.BeginArray(getFieldsCount());
		if(e != MetaIoError.SUCCESS) return e;
        e = writeFields(writer);
		if(e != MetaIoError.SUCCESS) return e;
        return writer.EndArray();
    }

	public virtual MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
         if ((err = writer.WriteU32(stone)) != MetaIoError.SUCCESS) return err;
         if ((err = writer.WriteU32(stone_upgrade_level)) != MetaIoError.SUCCESS) return err;
         return err;
    }

	public MetaIoError read(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray(); if (err != MetaIoError.SUCCESS) return err;
        err = readFields(reader); if (err != MetaIoError.SUCCESS) return err;
         err = reader.EndArray();  if(err != MetaIoError.SUCCESS) return err;
        return err;
    }

	public virtual MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
        if ((err = reader.ReadU32(ref stone)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfGemstoneSocket.stone', " + err); return err; }
        if ((err = reader.ReadU32(ref stone_upgrade_level)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfGemstoneSocket.stone_upgrade_level', " + err); return err; }
    
        return err;
    }

	public virtual int getFieldsCount() 
	{
		return 2;
	}

    public virtual void copyFrom(ConfGemstoneSocket other) 
    {
        reset();
        stone  = other.stone;
        stone_upgrade_level  = other.stone_upgrade_level;
    }
}

/// <summary>
/// Holds a list of sockets and p, which defaults to 100 in both the constructor and reset.
/// getFieldsCount reports 2 because the whole gems list counts as one entry.
/// </summary>
public class ConfGemstoneSocketOption : IMetaStruct
{

public List<ConfGemstoneSocket> gems = new List<ConfGemstoneSocket>();
public uint p;

public ConfGemstoneSocketOption()
{
    p = 100;
}
	public static uint STATIC_CLASS_ID = 188680823;

	public uint CLASS_ID() { return 188680823; }
	public string CLASS_NAME() { return "ConfGemstoneSocketOption"; }
	public void reset()
	{
		if(gems == null)
			gems = new List<ConfGemstoneSocket>();
         gems.Clear();       
    
		p = 100;
    
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError e = writer.BeginArray(getFieldsCount());
		if(e != MetaIoError.SUCCESS) return e;
        e = writeFields(writer);
		if(e != MetaIoError.SUCCESS) return e;
        return writer.EndArray();
    }

	/// <summary>
	/// Writes gems first as a nested array, with each socket calling write and so adding its own
	/// array header, then p.
	/// </summary>
	public virtual MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
         if((err=writer.BeginArray(gems==null? 0 : gems.Count)) != 0) return err; 
         for(int i=0; gems!=null && i<gems.Count;++i)
         {
             if ((err = gems[i].write(writer)) != 0) return err; 
         }
         if((err=writer.EndArray()) !=0) return err;
         if ((err = writer.WriteU32(p)) != MetaIoError.SUCCESS) return err;
         return err;
    }

	public MetaIoError read(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray(); if (err != MetaIoError.SUCCESS) return err;
        err = readFields(reader); if (err != MetaIoError.SUCCESS) return err;
         err = reader.EndArray();  if(err != MetaIoError.SUCCESS) return err;
        return err;
    }

	public virtual MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
        if((err = reader.BeginArray()) !=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfGemstoneSocketOption.gems.BeginArray', " + err); return err; }
        int gemsArrayCount = 0;
        err = reader.GetArraySize(ref gemsArrayCount);
        if(err != 0) return err;
        // Each socket is read with read, not readFields, to consume the per-element headers that
        // write produced. For example, two sockets in the stream give a size of 2, two nested
        // two-entry arrays, and then p.
        if (gems.Capacity < gemsArrayCount) gems.Capacity = gemsArrayCount;
         for(;gemsArrayCount > 0; --gemsArrayCount)
         {
            ConfGemstoneSocket new_gems_elem = new ConfGemstoneSocket();
            if ((err = new_gems_elem.read(reader)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfGemstoneSocketOption.gems.[]', " + err); return err; }
            gems.Add(new_gems_elem);
         }
        if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfGemstoneSocketOption.gems.EndArray', " + err); return err; }
        if ((err = reader.ReadU32(ref p)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfGemstoneSocketOption.p', " + err); return err; }
        return err;
    }

	public virtual int getFieldsCount() 
	{
		return 2;
	}

    /// <summary>
    /// Creates a new ConfGemstoneSocket per element, so the copy shares no socket objects with
    /// other.
    /// </summary>
    public virtual void copyFrom(ConfGemstoneSocketOption other) 
    {
        reset();
        for (int i = 0; other.gems != null && i < other.gems.Count; ++i)
        {
            ConfGemstoneSocket new_gems_elem = new ConfGemstoneSocket();
            new_gems_elem.copyFrom(other.gems[i]);
            gems.Add(new_gems_elem);
        }
        p  = other.p;
    }
}
}
