/*
 * Defines four serializable loot configuration records: level lists paired with generator sections
 * and level adjustments, per-category lists of those records, loot settings with discounters and
 * affixes, and a level-gated reward option. Each type follows the same protocol: write opens an
 * array sized by getFieldsCount, writeFields emits every field in declaration order, and read with
 * readFields consumes that same sequence, so both sides must keep the same field order. Nested
 * records go through their own write and read, so each element becomes its own nested array. reset
 * runs at the start of readFields and copyFrom, making every list non-null and empty so those
 * methods replace content rather than append. The two ConfBase-derived types run the base step
 * first in reset, writeFields, readFields and copyFrom.
 */
using System.Collections.Generic;
namespace game {
//<META_CLASS[ConfLootConfig]>
public class ConfLootConfig: IMetaStruct {
    	// 0:levels
    public System.Collections.Generic.List<uint> levels = new System.Collections.Generic.List<uint>();
    	// 1:sections
    public System.Collections.Generic.List<ConfLootGeneratorSection> sections = new System.Collections.Generic.List<ConfLootGeneratorSection>();
    	// 2:level_adjust
    public System.Collections.Generic.List<ConfLootLevelAdjust> level_adjust = new System.Collections.Generic.List<ConfLootLevelAdjust>();

	// Constructors
	public ConfLootConfig():base() {}

	/// <summary>
	/// STATIC_CLASS_ID is a mutable static field, while CLASS_ID returns its own copy of the
	/// literal. The two agree only while the field is left unchanged, so keep both numbers
	/// identical when editing.
	/// </summary>
	public static uint STATIC_CLASS_ID = 146154358;
	public uint CLASS_ID() { return 146154358; }
	public string CLASS_NAME() { return "ConfLootConfig"; }

	/// <summary>
	/// Because the fields are public they can be set to null, so each null list is replaced with a
	/// new one before Clear is called on it. readFields and copyFrom both rely on this to start
	/// from an empty state.
	/// </summary>
	public void reset() {
        if (levels==null) levels = new System.Collections.Generic.List<uint>();
		levels.Clear();
        if (sections==null) sections = new System.Collections.Generic.List<ConfLootGeneratorSection>();
		sections.Clear();
        if (level_adjust==null) level_adjust = new System.Collections.Generic.List<ConfLootLevelAdjust>();
		level_adjust.Clear();
    }

    // data: write as struct
    public MetaIoError write(IDataWriter writer) {
        {
            // The array length written here is getFieldsCount, 3 for this type. It must match the
            // number of elements writeFields then emits, because the bracket declares that length
            // up front.
            var error = writer.BeginArray(getFieldsCount());
            if (error != MetaIoError.SUCCESS) return error;
        }
        {
            // The field elements sit inside the bracket opened above. On any failure the method
            // returns at once and EndArray is not called, leaving the array unclosed.
            var error = writeFields(writer);
            if (error != MetaIoError.SUCCESS) return error;
        }
        return writer.EndArray();
    }

    // data: write as struct::fields
    public MetaIoError writeFields(IDataWriter writer) {
        // Each list becomes one nested array: its count, one element per entry, then EndArray. For
        // levels = [5, 10] the sequence is BeginArray(2), WriteU32(5), WriteU32(10), EndArray. A
        // null list writes BeginArray(0) and EndArray with nothing between, so it reads back as an
        // empty list rather than null.
        MetaIoError error = MetaIoError.SUCCESS;
        if ((error=writer.BeginArray(this.levels!=null? this.levels.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxlevels=0; this.levels!=null && idxlevels<this.levels.Count;++idxlevels ) {
            if((error = writer.WriteU32(this.levels[idxlevels])) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        if ((error=writer.BeginArray(this.sections!=null? this.sections.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxsections=0; this.sections!=null && idxsections<this.sections.Count;++idxsections ) {
            // Each section writes itself through write, not writeFields, so every element is its
            // own bracketed struct inside the sections array. Entries are dereferenced directly;
            // only the list itself is null-checked.
            if((error = this.sections[idxsections].write(writer)) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        if ((error=writer.BeginArray(this.level_adjust!=null? this.level_adjust.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxlevel_adjust=0; this.level_adjust!=null && idxlevel_adjust<this.level_adjust.Count;++idxlevel_adjust ) {
            if((error = this.level_adjust[idxlevel_adjust].write(writer)) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        // Control reaches here only when all three arrays were written without error, so the value
        // returned is SUCCESS.
        return error;
    }

    // data: read as struct
    public MetaIoError read(IDataReader reader) {
        // Mirrors write by consuming the outer bracket, then the fields, then the closing bracket.
        // The first non-SUCCESS code is returned unchanged, and this method adds no log message of
        // its own.
        MetaIoError error = MetaIoError.SUCCESS;
        if((error= reader.BeginArray()) != MetaIoError.SUCCESS) return error;
        if((error = readFields(reader))!= MetaIoError.SUCCESS) return error;
        if((error= reader.EndArray()) != MetaIoError.SUCCESS) return error;
        return error;
    }

    // data: read as struct::fields
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        // Clears all three lists first so the read replaces the current contents. If a later step
        // fails, the object is left holding only what was read up to that point.
        reset();
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootConfig.levels.BeginArray', " + error); return error; }
        var lenlevels = 0;
        // GetArraySize reports the element count of the array just opened. A failure here returns
        // without a log message, unlike the surrounding steps.
        if((error=reader.GetArraySize(ref lenlevels))!=MetaIoError.SUCCESS) return error;
        // Capacity is raised only when it is too small, so a single allocation covers the whole
        // array. A zero or negative count leaves capacity as it is, and the while loop below runs
        // zero times, giving an empty list.
        if (this.levels.Capacity<lenlevels) this.levels.Capacity = lenlevels;
        // Counts the reported length down to zero. For a length of 3, three ReadU32 calls run and
        // levels receives the three values in stream order.
        while( lenlevels>0 ) {
            uint item=0;
            if((error= reader.ReadU32(ref item))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootConfig.levels.[]', " + error); return error; }
            this.levels.Add(item);
            lenlevels-=1;
        }
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootConfig.levels.EndArray', " + error); return error; }
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootConfig.sections.BeginArray', " + error); return error; }
        var lensections = 0;
        if((error=reader.GetArraySize(ref lensections))!=MetaIoError.SUCCESS) return error;
        if (this.sections.Capacity<lensections) this.sections.Capacity = lensections;
        while( lensections>0 ) {
            // A fresh section is created for each element and added only after its read succeeds,
            // so a section that fails to read never enters the list.
            var item= new ConfLootGeneratorSection();
            if((error= item.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootConfig.sections.[]', " + error); return error; }
            this.sections.Add(item);
            lensections-=1;
        }
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootConfig.sections.EndArray', " + error); return error; }
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootConfig.level_adjust.BeginArray', " + error); return error; }
        var lenlevel_adjust = 0;
        // Same count-then-capacity pattern as the two arrays above. Each adjustment is read as its
        // own bracketed struct.
        if((error=reader.GetArraySize(ref lenlevel_adjust))!=MetaIoError.SUCCESS) return error;
        if (this.level_adjust.Capacity<lenlevel_adjust) this.level_adjust.Capacity = lenlevel_adjust;
        while( lenlevel_adjust>0 ) {
            var item= new ConfLootLevelAdjust();
            if((error= item.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootConfig.level_adjust.[]', " + error); return error; }
            this.level_adjust.Add(item);
            lenlevel_adjust-=1;
        }
        // This EndArray closes level_adjust; the outer bracket opened by read is left for read to
        // close.
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootConfig.level_adjust.EndArray', " + error); return error; }
        return error;
    }

    /// <summary>
    /// Must equal the number of elements writeFields emits, which here is the three lists. read
    /// does not check this value.
    /// </summary>
    public int getFieldsCount() {
        return 3;
    }
    /// <summary>
    /// Builds a copy that shares no list with other. The uint levels are copied by value, and each
    /// section and adjustment is a new object filled through its own copyFrom rather than a shared
    /// reference. A null list in other leaves the matching list here empty after reset.
    /// </summary>
    public void copyFrom(ConfLootConfig other) {
        reset();
		for ( var idxlevels=0; other.levels!=null && idxlevels<other.levels.Count;++idxlevels ) {
			levels.Add(other.levels[idxlevels]);
		}
		for ( var idxsections=0; other.sections!=null && idxsections<other.sections.Count;++idxsections ) {
			var item = new ConfLootGeneratorSection();
			item.copyFrom(other.sections[idxsections]);
			sections.Add(item);
		}
		for ( var idxlevel_adjust=0; other.level_adjust!=null && idxlevel_adjust<other.level_adjust.Count;++idxlevel_adjust ) {
			var item = new ConfLootLevelAdjust();
			item.copyFrom(other.level_adjust[idxlevel_adjust]);
			level_adjust.Add(item);
		}
    }
} // class ConfLootConfig

//<META_CLASS[ConfLootGenerator]>
public class ConfLootGenerator: ConfBase, IMetaStruct {
    	// 0:unit_loot
    public System.Collections.Generic.List<ConfLootConfig> unit_loot = new System.Collections.Generic.List<ConfLootConfig>();
    	// 1:chest_loot
    public System.Collections.Generic.List<ConfLootConfig> chest_loot = new System.Collections.Generic.List<ConfLootConfig>();
    	// 2:chest_with_friend_loot
    public System.Collections.Generic.List<ConfLootConfig> chest_with_friend_loot = new System.Collections.Generic.List<ConfLootConfig>();
    	// 3:boss_loot
    public System.Collections.Generic.List<ConfLootConfig> boss_loot = new System.Collections.Generic.List<ConfLootConfig>();

	// Constructors
	public ConfLootGenerator():base() {}

	/// <summary>
	/// Same identity pair as ConfLootConfig: CLASS_ID repeats the literal instead of reading
	/// STATIC_CLASS_ID.
	/// </summary>
	public static uint STATIC_CLASS_ID = 82038065;
	public uint CLASS_ID() { return 82038065; }
	public string CLASS_NAME() { return "ConfLootGenerator"; }

	/// <summary>
	/// base.reset runs before the four lists are emptied, so ConfBase state is reset along with
	/// this type's own fields.
	/// </summary>
	public void reset() {
        base.reset();
        if (unit_loot==null) unit_loot = new System.Collections.Generic.List<ConfLootConfig>();
		unit_loot.Clear();
        if (chest_loot==null) chest_loot = new System.Collections.Generic.List<ConfLootConfig>();
		chest_loot.Clear();
        if (chest_with_friend_loot==null) chest_with_friend_loot = new System.Collections.Generic.List<ConfLootConfig>();
		chest_with_friend_loot.Clear();
        if (boss_loot==null) boss_loot = new System.Collections.Generic.List<ConfLootConfig>();
		boss_loot.Clear();
    }

    // data: write as struct
    public MetaIoError write(IDataWriter writer) {
        {
            // The declared length comes from getFieldsCount, which is 6. It must equal the
            // elements base.writeFields emits plus the four lists written below.
            var error = writer.BeginArray(getFieldsCount());
            if (error != MetaIoError.SUCCESS) return error;
        }
        {
            var error = writeFields(writer);
            if (error != MetaIoError.SUCCESS) return error;
        }
        return writer.EndArray();
    }

    // data: write as struct::fields
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError error = MetaIoError.SUCCESS;
        // Base fields come first in the stream, ahead of unit_loot. readFields reads them in the
        // same position, so this order cannot be changed on one side only.
        if ((error= base.writeFields(writer))!=MetaIoError.SUCCESS) return error;
        // Each of the four lists is a nested array of ConfLootConfig records, and each record is
        // bracketed by its own write, so one entry carries its own three inner arrays. A null or
        // empty list gives BeginArray(0) followed directly by EndArray.
        if ((error=writer.BeginArray(this.unit_loot!=null? this.unit_loot.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxunit_loot=0; this.unit_loot!=null && idxunit_loot<this.unit_loot.Count;++idxunit_loot ) {
            if((error = this.unit_loot[idxunit_loot].write(writer)) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        if ((error=writer.BeginArray(this.chest_loot!=null? this.chest_loot.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxchest_loot=0; this.chest_loot!=null && idxchest_loot<this.chest_loot.Count;++idxchest_loot ) {
            if((error = this.chest_loot[idxchest_loot].write(writer)) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        if ((error=writer.BeginArray(this.chest_with_friend_loot!=null? this.chest_with_friend_loot.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxchest_with_friend_loot=0; this.chest_with_friend_loot!=null && idxchest_with_friend_loot<this.chest_with_friend_loot.Count;++idxchest_with_friend_loot ) {
            if((error = this.chest_with_friend_loot[idxchest_with_friend_loot].write(writer)) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        if ((error=writer.BeginArray(this.boss_loot!=null? this.boss_loot.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxboss_loot=0; this.boss_loot!=null && idxboss_loot<this.boss_loot.Count;++idxboss_loot ) {
            if((error = this.boss_loot[idxboss_loot].write(writer)) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        return error;
    }

    // data: read as struct
    public MetaIoError read(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        if((error= reader.BeginArray()) != MetaIoError.SUCCESS) return error;
        if((error = readFields(reader))!= MetaIoError.SUCCESS) return error;
        if((error= reader.EndArray()) != MetaIoError.SUCCESS) return error;
        return error;
    }

    // data: read as struct::fields
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        // reset runs before base.readFields, so base state is reset first and then refilled from
        // the stream in the same position writeFields put it.
        reset();
        if ((error=base.readFields(reader))!=MetaIoError.SUCCESS) return error;
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.unit_loot.BeginArray', " + error); return error; }
        var lenunit_loot = 0;
        if((error=reader.GetArraySize(ref lenunit_loot))!=MetaIoError.SUCCESS) return error;
        // Capacity is only ever grown, never shrunk. A count of zero or less leaves unit_loot
        // empty.
        if (this.unit_loot.Capacity<lenunit_loot) this.unit_loot.Capacity = lenunit_loot;
        while( lenunit_loot>0 ) {
            // ConfLootConfig.read consumes a full bracketed record, including its own reset and
            // three inner arrays, for each unit_loot entry.
            var item= new ConfLootConfig();
            if((error= item.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.unit_loot.[]', " + error); return error; }
            this.unit_loot.Add(item);
            lenunit_loot-=1;
        }
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.unit_loot.EndArray', " + error); return error; }
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.chest_loot.BeginArray', " + error); return error; }
        var lenchest_loot = 0;
        if((error=reader.GetArraySize(ref lenchest_loot))!=MetaIoError.SUCCESS) return error;
        if (this.chest_loot.Capacity<lenchest_loot) this.chest_loot.Capacity = lenchest_loot;
        while( lenchest_loot>0 ) {
            var item= new ConfLootConfig();
            if((error= item.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.chest_loot.[]', " + error); return error; }
            this.chest_loot.Add(item);
            lenchest_loot-=1;
        }
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.chest_loot.EndArray', " + error); return error; }
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.chest_with_friend_loot.BeginArray', " + error); return error; }
        var lenchest_with_friend_loot = 0;
        // The chest_with_friend_loot array is read exactly like chest_loot, but as a separate
        // array, so the two lists never mix even though they share an element type.
        if((error=reader.GetArraySize(ref lenchest_with_friend_loot))!=MetaIoError.SUCCESS) return error;
        if (this.chest_with_friend_loot.Capacity<lenchest_with_friend_loot) this.chest_with_friend_loot.Capacity = lenchest_with_friend_loot;
        while( lenchest_with_friend_loot>0 ) {
            var item= new ConfLootConfig();
            if((error= item.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.chest_with_friend_loot.[]', " + error); return error; }
            this.chest_with_friend_loot.Add(item);
            lenchest_with_friend_loot-=1;
        }
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.chest_with_friend_loot.EndArray', " + error); return error; }
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.boss_loot.BeginArray', " + error); return error; }
        var lenboss_loot = 0;
        if((error=reader.GetArraySize(ref lenboss_loot))!=MetaIoError.SUCCESS) return error;
        if (this.boss_loot.Capacity<lenboss_loot) this.boss_loot.Capacity = lenboss_loot;
        while( lenboss_loot>0 ) {
            var item= new ConfLootConfig();
            // A failing boss_loot element logs the element path and stops the read. Entries
            // already added to any of the four lists stay in place.
            if((error= item.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.boss_loot.[]', " + error); return error; }
            this.boss_loot.Add(item);
            lenboss_loot-=1;
        }
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootGenerator.boss_loot.EndArray', " + error); return error; }
        return error;
    }

    /// <summary>
    /// 6 is the length write declares for the outer array. Four of those elements are the lists
    /// declared here, so keeping this value right also depends on what base.writeFields emits.
    /// </summary>
    public int getFieldsCount() {
        return 6;
    }
    /// <summary>
    /// reset runs before base.copyFrom, so the base reset happens before the base values are copied
    /// in, not after. Each loot list is then rebuilt with new ConfLootConfig copies, one per entry
    /// in other.
    /// </summary>
    public void copyFrom(ConfLootGenerator other) {
        reset();
        base.copyFrom(other);
		for ( var idxunit_loot=0; other.unit_loot!=null && idxunit_loot<other.unit_loot.Count;++idxunit_loot ) {
			var item = new ConfLootConfig();
			item.copyFrom(other.unit_loot[idxunit_loot]);
			unit_loot.Add(item);
		}
		for ( var idxchest_loot=0; other.chest_loot!=null && idxchest_loot<other.chest_loot.Count;++idxchest_loot ) {
			var item = new ConfLootConfig();
			item.copyFrom(other.chest_loot[idxchest_loot]);
			chest_loot.Add(item);
		}
		for ( var idxchest_with_friend_loot=0; other.chest_with_friend_loot!=null && idxchest_with_friend_loot<other.chest_with_friend_loot.Count;++idxchest_with_friend_loot ) {
			var item = new ConfLootConfig();
			item.copyFrom(other.chest_with_friend_loot[idxchest_with_friend_loot]);
			chest_with_friend_loot.Add(item);
		}
		for ( var idxboss_loot=0; other.boss_loot!=null && idxboss_loot<other.boss_loot.Count;++idxboss_loot ) {
			var item = new ConfLootConfig();
			item.copyFrom(other.boss_loot[idxboss_loot]);
			boss_loot.Add(item);
		}
    }
} // class ConfLootGenerator

//<META_CLASS[ConfLootSettings]>
public class ConfLootSettings: ConfBase, IMetaStruct {
    	// 0:location_level_adjust_after
    public float location_level_adjust_after;
    	// 1:gold_loot_disc
    public System.Collections.Generic.List<ConfLootDiscounter> gold_loot_disc = new System.Collections.Generic.List<ConfLootDiscounter>();
    	// 2:unit_loot_disc
    public System.Collections.Generic.List<ConfLootDiscounter> unit_loot_disc = new System.Collections.Generic.List<ConfLootDiscounter>();
    	// 3:affixes
    public System.Collections.Generic.List<ConfAffixes> affixes = new System.Collections.Generic.List<ConfAffixes>();

	// Constructors
	public ConfLootSettings():base() {}

	/// <summary>
	/// Identity pair again: CLASS_ID returns the literal, which must be kept equal to
	/// STATIC_CLASS_ID by hand.
	/// </summary>
	public static uint STATIC_CLASS_ID = 102504536;
	public uint CLASS_ID() { return 102504536; }
	public string CLASS_NAME() { return "ConfLootSettings"; }

	public void reset() {
        base.reset();
        // The float is set back to 0 alongside the list clears, so a fresh or failed read shows 0
        // for it rather than a stale value.
        location_level_adjust_after=0;
        if (gold_loot_disc==null) gold_loot_disc = new System.Collections.Generic.List<ConfLootDiscounter>();
		gold_loot_disc.Clear();
        if (unit_loot_disc==null) unit_loot_disc = new System.Collections.Generic.List<ConfLootDiscounter>();
		unit_loot_disc.Clear();
        if (affixes==null) affixes = new System.Collections.Generic.List<ConfAffixes>();
		affixes.Clear();
    }

    // data: write as struct
    public MetaIoError write(IDataWriter writer) {
        {
            // getFieldsCount returns 6 here as well. It must match what base.writeFields emits
            // plus the float and the three lists.
            var error = writer.BeginArray(getFieldsCount());
            if (error != MetaIoError.SUCCESS) return error;
        }
        {
            var error = writeFields(writer);
            if (error != MetaIoError.SUCCESS) return error;
        }
        return writer.EndArray();
    }

    // data: write as struct::fields
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError error = MetaIoError.SUCCESS;
        if ((error= base.writeFields(writer))!=MetaIoError.SUCCESS) return error;
        // The scalar is written directly, between the base fields and the first list, with no
        // bracket around it. readFields reads it back at the same position with ReadFloat.
        if((error = writer.WriteFloat(this.location_level_adjust_after)) != MetaIoError.SUCCESS) return error;
        // gold_loot_disc and unit_loot_disc share the ConfLootDiscounter element type but are
        // written as separate arrays in this fixed order. Each discounter is written as its own
        // bracketed record.
        if ((error=writer.BeginArray(this.gold_loot_disc!=null? this.gold_loot_disc.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxgold_loot_disc=0; this.gold_loot_disc!=null && idxgold_loot_disc<this.gold_loot_disc.Count;++idxgold_loot_disc ) {
            if((error = this.gold_loot_disc[idxgold_loot_disc].write(writer)) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        if ((error=writer.BeginArray(this.unit_loot_disc!=null? this.unit_loot_disc.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxunit_loot_disc=0; this.unit_loot_disc!=null && idxunit_loot_disc<this.unit_loot_disc.Count;++idxunit_loot_disc ) {
            if((error = this.unit_loot_disc[idxunit_loot_disc].write(writer)) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        // affixes is written last, as a nested array of ConfAffixes records, each emitted through
        // its own write.
        if ((error=writer.BeginArray(this.affixes!=null? this.affixes.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxaffixes=0; this.affixes!=null && idxaffixes<this.affixes.Count;++idxaffixes ) {
            if((error = this.affixes[idxaffixes].write(writer)) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        return error;
    }

    // data: read as struct
    public MetaIoError read(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        if((error= reader.BeginArray()) != MetaIoError.SUCCESS) return error;
        if((error = readFields(reader))!= MetaIoError.SUCCESS) return error;
        if((error= reader.EndArray()) != MetaIoError.SUCCESS) return error;
        return error;
    }

    // data: read as struct::fields
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        // reset zeroes the float and clears all three lists. If a read fails partway, every field
        // after the failure point stays 0 or empty.
        reset();
        if ((error=base.readFields(reader))!=MetaIoError.SUCCESS) return error;
        // ReadFloat stores the value straight into the field by ref. If it fails, the logged
        // message names this field and the error code.
        if((error= reader.ReadFloat(ref this.location_level_adjust_after))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootSettings.location_level_adjust_after', " + error); return error; }
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootSettings.gold_loot_disc.BeginArray', " + error); return error; }
        var lengold_loot_disc = 0;
        if((error=reader.GetArraySize(ref lengold_loot_disc))!=MetaIoError.SUCCESS) return error;
        // Same capacity rule as the other lists. A count of zero or less reads no discounters.
        if (this.gold_loot_disc.Capacity<lengold_loot_disc) this.gold_loot_disc.Capacity = lengold_loot_disc;
        while( lengold_loot_disc>0 ) {
            // A new ConfLootDiscounter is created for each element and appended only if its read
            // succeeds.
            var item= new ConfLootDiscounter();
            if((error= item.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootSettings.gold_loot_disc.[]', " + error); return error; }
            this.gold_loot_disc.Add(item);
            lengold_loot_disc-=1;
        }
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootSettings.gold_loot_disc.EndArray', " + error); return error; }
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootSettings.unit_loot_disc.BeginArray', " + error); return error; }
        var lenunit_loot_disc = 0;
        if((error=reader.GetArraySize(ref lenunit_loot_disc))!=MetaIoError.SUCCESS) return error;
        if (this.unit_loot_disc.Capacity<lenunit_loot_disc) this.unit_loot_disc.Capacity = lenunit_loot_disc;
        while( lenunit_loot_disc>0 ) {
            var item= new ConfLootDiscounter();
            if((error= item.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootSettings.unit_loot_disc.[]', " + error); return error; }
            this.unit_loot_disc.Add(item);
            lenunit_loot_disc-=1;
        }
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootSettings.unit_loot_disc.EndArray', " + error); return error; }
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootSettings.affixes.BeginArray', " + error); return error; }
        var lenaffixes = 0;
        if((error=reader.GetArraySize(ref lenaffixes))!=MetaIoError.SUCCESS) return error;
        if (this.affixes.Capacity<lenaffixes) this.affixes.Capacity = lenaffixes;
        while( lenaffixes>0 ) {
            // Affix entries follow the same per-element pattern: build, read, then append.
            var item= new ConfAffixes();
            if((error= item.read(reader))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootSettings.affixes.[]', " + error); return error; }
            this.affixes.Add(item);
            lenaffixes-=1;
        }
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootSettings.affixes.EndArray', " + error); return error; }
        return error;
    }

    /// <summary>
    /// This 6 declares the outer array length. The float and three lists account for four elements,
    /// and the rest depends on base.writeFields.
    /// </summary>
    public int getFieldsCount() {
        return 6;
    }
    /// <summary>
    /// The order is reset, then base.copyFrom, then the float copied by value. After that, each
    /// discounter and affix list is rebuilt from new objects filled through their own copyFrom.
    /// </summary>
    public void copyFrom(ConfLootSettings other) {
        reset();
        base.copyFrom(other);
        location_level_adjust_after = other.location_level_adjust_after;
		for ( var idxgold_loot_disc=0; other.gold_loot_disc!=null && idxgold_loot_disc<other.gold_loot_disc.Count;++idxgold_loot_disc ) {
			var item = new ConfLootDiscounter();
			item.copyFrom(other.gold_loot_disc[idxgold_loot_disc]);
			gold_loot_disc.Add(item);
		}
		for ( var idxunit_loot_disc=0; other.unit_loot_disc!=null && idxunit_loot_disc<other.unit_loot_disc.Count;++idxunit_loot_disc ) {
			var item = new ConfLootDiscounter();
			item.copyFrom(other.unit_loot_disc[idxunit_loot_disc]);
			unit_loot_disc.Add(item);
		}
		for ( var idxaffixes=0; other.affixes!=null && idxaffixes<other.affixes.Count;++idxaffixes ) {
			var item = new ConfAffixes();
			item.copyFrom(other.affixes[idxaffixes]);
			affixes.Add(item);
		}
    }
} // class ConfLootSettings

//<META_CLASS[ConfLootOption]>
public class ConfLootOption: IMetaStruct {
    	// 0:levels
    public System.Collections.Generic.List<uint> levels = new System.Collections.Generic.List<uint>();
    	// 1:loot
    public ConfReward loot = new ConfReward();

	// Constructors
	public ConfLootOption():base() {}

	/// <summary>
	/// CLASS_ID duplicates the STATIC_CLASS_ID literal, as in the other types.
	/// </summary>
	public static uint STATIC_CLASS_ID = 112856250;
	public uint CLASS_ID() { return 112856250; }
	public string CLASS_NAME() { return "ConfLootOption"; }

	/// <summary>
	/// loot is a single nested struct, not a list. reset creates it only if it is null and
	/// otherwise keeps the existing instance, calling that instance's own reset.
	/// </summary>
	public void reset() {
        if (levels==null) levels = new System.Collections.Generic.List<uint>();
		levels.Clear();
        if (loot==null) loot = new ConfReward();
		loot.reset();
    }

    // data: write as struct
    public MetaIoError write(IDataWriter writer) {
        {
            // The bracket holds two elements, the levels array and the loot struct, which matches
            // getFieldsCount.
            var error = writer.BeginArray(getFieldsCount());
            if (error != MetaIoError.SUCCESS) return error;
        }
        {
            var error = writeFields(writer);
            if (error != MetaIoError.SUCCESS) return error;
        }
        return writer.EndArray();
    }

    // data: write as struct::fields
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError error = MetaIoError.SUCCESS;
        // levels uses the same format as in ConfLootConfig: a counted array of U32 values, with a
        // null list written as empty.
        if ((error=writer.BeginArray(this.levels!=null? this.levels.Count : 0)) != MetaIoError.SUCCESS) return error;
        for ( var idxlevels=0; this.levels!=null && idxlevels<this.levels.Count;++idxlevels ) {
            if((error = writer.WriteU32(this.levels[idxlevels])) != MetaIoError.SUCCESS) return error;
        }
        if ((error=writer.EndArray()) != MetaIoError.SUCCESS) return error;
        // loot is written through its own write, so it appears as one bracketed element after the
        // levels array.
        if((error = this.loot.write(writer)) != MetaIoError.SUCCESS) return error;
        return error;
    }

    // data: read as struct
    public MetaIoError read(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        if((error= reader.BeginArray()) != MetaIoError.SUCCESS) return error;
        if((error = readFields(reader))!= MetaIoError.SUCCESS) return error;
        if((error= reader.EndArray()) != MetaIoError.SUCCESS) return error;
        return error;
    }

    // data: read as struct::fields
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        // reset keeps the existing loot instance, or creates one, so the loot.read call below
        // fills that instance in place.
        reset();
        if((error= reader.BeginArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootOption.levels.BeginArray', " + error); return error; }
        var lenlevels = 0;
        if((error=reader.GetArraySize(ref lenlevels))!=MetaIoError.SUCCESS) return error;
        // Capacity grows only when it is too small. A zero or negative count leaves levels empty.
        if (this.levels.Capacity<lenlevels) this.levels.Capacity = lenlevels;
        while( lenlevels>0 ) {
            uint item=0;
            if((error= reader.ReadU32(ref item))!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootOption.levels.[]', " + error); return error; }
            this.levels.Add(item);
            lenlevels-=1;
        }
        if((error= reader.EndArray())!=MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootOption.levels.EndArray', " + error); return error; }
        // Reads loot as one bracketed struct directly into the field. On failure, levels keeps
        // what was already read and the message names loot.
        if((error = this.loot.read(reader))!= MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfLootOption.loot', " + error); return error; }
        return error;
    }

    /// <summary>
    /// The two elements are the levels array and the loot struct.
    /// </summary>
    public int getFieldsCount() {
        return 2;
    }
    /// <summary>
    /// levels values are copied one by one. loot is filled in place through ConfReward.copyFrom, so
    /// this instance keeps its own loot object instead of sharing the one from other.
    /// </summary>
    public void copyFrom(ConfLootOption other) {
        reset();
		for ( var idxlevels=0; other.levels!=null && idxlevels<other.levels.Count;++idxlevels ) {
			levels.Add(other.levels[idxlevels]);
		}
        loot.copyFrom(other.loot);
    }
} // class ConfLootOption

} // namespace game
