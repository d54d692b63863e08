
/*
 * Holds eight typed lists of game records and moves them through IDataWriter and IDataReader as
 * nested arrays, plus a small struct that pairs a class id with a list of uint ids using the same
 * scheme. Each type's write opens an outer array whose length comes from getFieldsCount, lets
 * writeFields emit the fields in a fixed order, and closes the array. Its read opens the outer
 * array, lets readFields reset the object and read the fields back in that same order, and closes
 * it. Element records are written, read and copied through their own write, read and copyFrom
 * methods. Every call stops at the first result other than SUCCESS and returns it.
 */
namespace game {

/// <summary>
/// Each list is written as one inner array. When reading, the last two lists, inventories and
/// ts_dungeons, may be absent from the input, while the other six must be present.
/// </summary>
public class DataCollections : IMetaStruct
{
    /// <summary>
    /// Each list starts empty rather than null. reset recreates any list that was set to null, so
    /// readFields and copyFrom can add to the lists directly.
    /// </summary>
    public System.Collections.Generic.List<DataMigrate> migrations = new System.Collections.Generic.List<DataMigrate>();
    public System.Collections.Generic.List<DataItem> items = new System.Collections.Generic.List<DataItem>();
    public System.Collections.Generic.List<DataRegion> regions = new System.Collections.Generic.List<DataRegion>();
    public System.Collections.Generic.List<DataDungeon> dungeons = new System.Collections.Generic.List<DataDungeon>();
    public System.Collections.Generic.List<DataGate> gates = new System.Collections.Generic.List<DataGate>();
    public System.Collections.Generic.List<DataBooster> boosters = new System.Collections.Generic.List<DataBooster>();
    public System.Collections.Generic.List<DataInventoryInfo> inventories = new System.Collections.Generic.List<DataInventoryInfo>();
    public System.Collections.Generic.List<DataTreasureSearchDungeon> ts_dungeons = new System.Collections.Generic.List<DataTreasureSearchDungeon>();

    /// <summary>
    /// Same number that CLASS_ID returns, but CLASS_ID returns the literal and does not read this
    /// field.
    /// </summary>
    public static uint STATIC_CLASS_ID = 16951302;
    public uint CLASS_ID()
    {
        return 16951302;
    }
    public string CLASS_NAME()
    {
        return "DataCollections";
    }

    /// <summary>
    /// Clear keeps the existing list objects, so code holding a reference to one of these lists
    /// sees it emptied, not replaced. Only lists that are null get new objects.
    /// </summary>
    public void reset()
    {
        if (migrations == null) { migrations = new System.Collections.Generic.List<DataMigrate>(); }
        migrations.Clear();
        if (items == null) { items = new System.Collections.Generic.List<DataItem>(); }
        items.Clear();
        if (regions == null) { regions = new System.Collections.Generic.List<DataRegion>(); }
        regions.Clear();
        if (dungeons == null) { dungeons = new System.Collections.Generic.List<DataDungeon>(); }
        dungeons.Clear();
        if (gates == null) { gates = new System.Collections.Generic.List<DataGate>(); }
        gates.Clear();
        if (boosters == null) { boosters = new System.Collections.Generic.List<DataBooster>(); }
        boosters.Clear();
        if (inventories == null) { inventories = new System.Collections.Generic.List<DataInventoryInfo>(); }
        inventories.Clear();
        if (ts_dungeons == null) { ts_dungeons = new System.Collections.Generic.List<DataTreasureSearchDungeon>(); }
        ts_dungeons.Clear();
    }
    /// <summary>
    /// Nothing is rolled back on failure. Whatever writeFields emitted before the error stays in
    /// the writer, and the outer EndArray is skipped.
    /// </summary>
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if (err != MetaIoError.SUCCESS) { return err; }
        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS) { return err; }
        return writer.EndArray();
    }

    /// <summary>
    /// Emits one inner array per list, in the order migrations, items, regions, dungeons, gates,
    /// boosters, inventories, ts_dungeons. readFields expects exactly this order, so reordering
    /// either method breaks the reading of data written by the other.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // A null list is written as an empty array, because the count is 0 and the loop condition
        // rejects null, so no element is touched. With three entries the output is BeginArray(3),
        // three nested element writes, then EndArray.
        if ((err = writer.BeginArray(migrations != null ? migrations.Count : 0)) != MetaIoError.SUCCESS) { return err; }
        for (var i_migrations = 0; migrations != null && i_migrations < migrations.Count; ++i_migrations)
        {
            // Each element writes its own nested array through its write method.
            if ((err = migrations[i_migrations].write(writer)) != MetaIoError.SUCCESS) { return err; }
        }
        if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
        if ((err = writer.BeginArray(items != null ? items.Count : 0)) != MetaIoError.SUCCESS) { return err; }
        for (var i_items = 0; items != null && i_items < items.Count; ++i_items)
        {
            if ((err = items[i_items].write(writer)) != MetaIoError.SUCCESS) { return err; }
        }
        if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
        if ((err = writer.BeginArray(regions != null ? regions.Count : 0)) != MetaIoError.SUCCESS) { return err; }
        for (var i_regions = 0; regions != null && i_regions < regions.Count; ++i_regions)
        {
            if ((err = regions[i_regions].write(writer)) != MetaIoError.SUCCESS) { return err; }
        }
        if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
        if ((err = writer.BeginArray(dungeons != null ? dungeons.Count : 0)) != MetaIoError.SUCCESS) { return err; }
        for (var i_dungeons = 0; dungeons != null && i_dungeons < dungeons.Count; ++i_dungeons)
        {
            if ((err = dungeons[i_dungeons].write(writer)) != MetaIoError.SUCCESS) { return err; }
        }
        if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
        if ((err = writer.BeginArray(gates != null ? gates.Count : 0)) != MetaIoError.SUCCESS) { return err; }
        for (var i_gates = 0; gates != null && i_gates < gates.Count; ++i_gates)
        {
            if ((err = gates[i_gates].write(writer)) != MetaIoError.SUCCESS) { return err; }
        }
        if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
        if ((err = writer.BeginArray(boosters != null ? boosters.Count : 0)) != MetaIoError.SUCCESS) { return err; }
        for (var i_boosters = 0; boosters != null && i_boosters < boosters.Count; ++i_boosters)
        {
            if ((err = boosters[i_boosters].write(writer)) != MetaIoError.SUCCESS) { return err; }
        }
        if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
        if ((err = writer.BeginArray(inventories != null ? inventories.Count : 0)) != MetaIoError.SUCCESS) { return err; }
        for (var i_inventories = 0; inventories != null && i_inventories < inventories.Count; ++i_inventories)
        {
            if ((err = inventories[i_inventories].write(writer)) != MetaIoError.SUCCESS) { return err; }
        }
        if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
        if ((err = writer.BeginArray(ts_dungeons != null ? ts_dungeons.Count : 0)) != MetaIoError.SUCCESS) { return err; }
        for (var i_ts_dungeons = 0; ts_dungeons != null && i_ts_dungeons < ts_dungeons.Count; ++i_ts_dungeons)
        {
            if ((err = ts_dungeons[i_ts_dungeons].write(writer)) != MetaIoError.SUCCESS) { return err; }
        }
        if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
        return err;
    }
    /// <summary>
    /// The outer EndArray runs only after readFields returns SUCCESS, which includes the early
    /// SUCCESS returns for a missing inventories or ts_dungeons list.
    /// </summary>
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS) { return err; }
        err = readFields(reader);
        if (err != MetaIoError.SUCCESS) { return err; }
        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS) { return err; }
        return err;
    }

    /// <summary>
    /// reset runs first, so a read that fails partway leaves the lists read so far filled and the
    /// rest empty, and nothing of the earlier content survives. For each list the reader must
    /// supply BeginArray, a size, that many elements and EndArray.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        // The first six lists are required, so any failure in their steps is logged with the field
        // path and returned to the caller.
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.migrations.BeginArray', {err}");
            return err;
        }
        int migrations_array_size = 0;
        // A failing GetArraySize is returned without a log entry, unlike the other steps.
        if ((err = reader.GetArraySize(ref migrations_array_size)) != MetaIoError.SUCCESS) { return err; }
        // Capacity only grows to the reported size and is never lowered. A size of 0 or less
        // leaves the capacity alone and skips the loop.
        if (migrations.Capacity < migrations_array_size) { migrations.Capacity = migrations_array_size; }
        // Counts the reported size down to zero, so exactly that many elements are read. For
        // example, a size of 2 reads two DataMigrate entries.
        while (migrations_array_size > 0)
        {
            // Each element is read into a new object and added only after its read succeeds, so a
            // failing element never lands in the list.
            DataMigrate migrations_tmp = new DataMigrate();
            if ((err = migrations_tmp.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataCollections.migrations.[]', {err}");
                return err;
            }
            migrations.Add(migrations_tmp);

            --migrations_array_size;
        }
        // The closing marker of each required list is checked too, and a failure there is logged
        // and returned.
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.migrations.EndArray', {err}");
            return err;
        }
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.items.BeginArray', {err}");
            return err;
        }
        int items_array_size = 0;
        if ((err = reader.GetArraySize(ref items_array_size)) != MetaIoError.SUCCESS) { return err; }
        if (items.Capacity < items_array_size) { items.Capacity = items_array_size; }
        while (items_array_size > 0)
        {
            DataItem items_tmp = new DataItem();
            if ((err = items_tmp.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataCollections.items.[]', {err}");
                return err;
            }
            items.Add(items_tmp);

            --items_array_size;
        }
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.items.EndArray', {err}");
            return err;
        }
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.regions.BeginArray', {err}");
            return err;
        }
        int regions_array_size = 0;
        if ((err = reader.GetArraySize(ref regions_array_size)) != MetaIoError.SUCCESS) { return err; }
        if (regions.Capacity < regions_array_size) { regions.Capacity = regions_array_size; }
        while (regions_array_size > 0)
        {
            DataRegion regions_tmp = new DataRegion();
            if ((err = regions_tmp.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataCollections.regions.[]', {err}");
                return err;
            }
            regions.Add(regions_tmp);

            --regions_array_size;
        }
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.regions.EndArray', {err}");
            return err;
        }
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.dungeons.BeginArray', {err}");
            return err;
        }
        int dungeons_array_size = 0;
        if ((err = reader.GetArraySize(ref dungeons_array_size)) != MetaIoError.SUCCESS) { return err; }
        if (dungeons.Capacity < dungeons_array_size) { dungeons.Capacity = dungeons_array_size; }
        while (dungeons_array_size > 0)
        {
            DataDungeon dungeons_tmp = new DataDungeon();
            if ((err = dungeons_tmp.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataCollections.dungeons.[]', {err}");
                return err;
            }
            dungeons.Add(dungeons_tmp);

            --dungeons_array_size;
        }
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.dungeons.EndArray', {err}");
            return err;
        }
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.gates.BeginArray', {err}");
            return err;
        }
        int gates_array_size = 0;
        if ((err = reader.GetArraySize(ref gates_array_size)) != MetaIoError.SUCCESS) { return err; }
        if (gates.Capacity < gates_array_size) { gates.Capacity = gates_array_size; }
        while (gates_array_size > 0)
        {
            DataGate gates_tmp = new DataGate();
            if ((err = gates_tmp.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataCollections.gates.[]', {err}");
                return err;
            }
            gates.Add(gates_tmp);

            --gates_array_size;
        }
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.gates.EndArray', {err}");
            return err;
        }
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.boosters.BeginArray', {err}");
            return err;
        }
        int boosters_array_size = 0;
        if ((err = reader.GetArraySize(ref boosters_array_size)) != MetaIoError.SUCCESS) { return err; }
        if (boosters.Capacity < boosters_array_size) { boosters.Capacity = boosters_array_size; }
        while (boosters_array_size > 0)
        {
            DataBooster boosters_tmp = new DataBooster();
            if ((err = boosters_tmp.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataCollections.boosters.[]', {err}");
                return err;
            }
            boosters.Add(boosters_tmp);

            --boosters_array_size;
        }
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataCollections.boosters.EndArray', {err}");
            return err;
        }
        // The lists from here on are optional. DATA_MISSING at the start of inventories ends
        // readFields with SUCCESS, so both inventories and ts_dungeons stay empty, while any other
        // error is still logged and returned.
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn($"Missing optional field'DataCollections.inventories.BeginArray'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError($"Failed read 'DataCollections.inventories.BeginArray', {err}");
            return err;
        }
        int inventories_array_size = 0;
        // A GetArraySize failure is returned even for this optional list, with no DATA_MISSING
        // check.
        if ((err = reader.GetArraySize(ref inventories_array_size)) != MetaIoError.SUCCESS) { return err; }
        if (inventories.Capacity < inventories_array_size) { inventories.Capacity = inventories_array_size; }
        while (inventories_array_size > 0)
        {
            DataInventoryInfo inventories_tmp = new DataInventoryInfo();
            if ((err = inventories_tmp.read(reader)) != MetaIoError.SUCCESS)
            {
                // If an element reports DATA_MISSING, reading stops with SUCCESS. Entries added
                // before it stay in inventories, and ts_dungeons is left empty.
                if (err == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn($"Missing optional field'DataCollections.inventories.[]'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError($"Failed read 'DataCollections.inventories.[]', {err}");
                return err;
            }
            inventories.Add(inventories_tmp);

            --inventories_array_size;
        }
        // DATA_MISSING on the closing marker also counts as success and leaves ts_dungeons empty.
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn($"Missing optional field'DataCollections.inventories.EndArray'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError($"Failed read 'DataCollections.inventories.EndArray', {err}");
            return err;
        }
        // Handled the same way as inventories. Because this is the last list, a DATA_MISSING here
        // affects only ts_dungeons.
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn($"Missing optional field'DataCollections.ts_dungeons.BeginArray'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError($"Failed read 'DataCollections.ts_dungeons.BeginArray', {err}");
            return err;
        }
        int ts_dungeons_array_size = 0;
        if ((err = reader.GetArraySize(ref ts_dungeons_array_size)) != MetaIoError.SUCCESS) { return err; }
        if (ts_dungeons.Capacity < ts_dungeons_array_size) { ts_dungeons.Capacity = ts_dungeons_array_size; }
        while (ts_dungeons_array_size > 0)
        {
            DataTreasureSearchDungeon ts_dungeons_tmp = new DataTreasureSearchDungeon();
            if ((err = ts_dungeons_tmp.read(reader)) != MetaIoError.SUCCESS)
            {
                if (err == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn($"Missing optional field'DataCollections.ts_dungeons.[]'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError($"Failed read 'DataCollections.ts_dungeons.[]', {err}");
                return err;
            }
            ts_dungeons.Add(ts_dungeons_tmp);

            --ts_dungeons_array_size;
        }
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            if (err == MetaIoError.DATA_MISSING)
            {
                MetaHelper.LogWarn($"Missing optional field'DataCollections.ts_dungeons.EndArray'");
                return MetaIoError.SUCCESS;
            }
            MetaHelper.LogError($"Failed read 'DataCollections.ts_dungeons.EndArray', {err}");
            return err;
        }
        // Only SUCCESS reaches this point, since every failing path returned earlier.
        return err;
    }
    /// <summary>
    /// write passes this as the outer array length, so it has to equal the eight inner arrays that
    /// writeFields emits.
    /// </summary>
    public int getFieldsCount() { return 8; }

    /// <summary>
    /// Builds a fresh element for every entry of other and fills it through that element's
    /// copyFrom, so the lists here stay separate objects from other's lists. A null list in other
    /// leaves the matching list here empty.
    /// </summary>
    public void copyFrom(DataCollections other)
    {
        reset();
        for (var i_migrations = 0; other.migrations != null && i_migrations < other.migrations.Count; ++i_migrations)
        {
            DataMigrate migrations_tmp = new DataMigrate();
            migrations_tmp.copyFrom(other.migrations[i_migrations]);
            migrations.Add(migrations_tmp);
        }
        for (var i_items = 0; other.items != null && i_items < other.items.Count; ++i_items)
        {
            DataItem items_tmp = new DataItem();
            items_tmp.copyFrom(other.items[i_items]);
            items.Add(items_tmp);
        }
        for (var i_regions = 0; other.regions != null && i_regions < other.regions.Count; ++i_regions)
        {
            DataRegion regions_tmp = new DataRegion();
            regions_tmp.copyFrom(other.regions[i_regions]);
            regions.Add(regions_tmp);
        }
        for (var i_dungeons = 0; other.dungeons != null && i_dungeons < other.dungeons.Count; ++i_dungeons)
        {
            DataDungeon dungeons_tmp = new DataDungeon();
            dungeons_tmp.copyFrom(other.dungeons[i_dungeons]);
            dungeons.Add(dungeons_tmp);
        }
        for (var i_gates = 0; other.gates != null && i_gates < other.gates.Count; ++i_gates)
        {
            DataGate gates_tmp = new DataGate();
            gates_tmp.copyFrom(other.gates[i_gates]);
            gates.Add(gates_tmp);
        }
        for (var i_boosters = 0; other.boosters != null && i_boosters < other.boosters.Count; ++i_boosters)
        {
            DataBooster boosters_tmp = new DataBooster();
            boosters_tmp.copyFrom(other.boosters[i_boosters]);
            boosters.Add(boosters_tmp);
        }
        for (var i_inventories = 0; other.inventories != null && i_inventories < other.inventories.Count; ++i_inventories)
        {
            DataInventoryInfo inventories_tmp = new DataInventoryInfo();
            inventories_tmp.copyFrom(other.inventories[i_inventories]);
            inventories.Add(inventories_tmp);
        }
        for (var i_ts_dungeons = 0; other.ts_dungeons != null && i_ts_dungeons < other.ts_dungeons.Count; ++i_ts_dungeons)
        {
            DataTreasureSearchDungeon ts_dungeons_tmp = new DataTreasureSearchDungeon();
            ts_dungeons_tmp.copyFrom(other.ts_dungeons[i_ts_dungeons]);
            ts_dungeons.Add(ts_dungeons_tmp);
        }
    }
}

/// <summary>
/// Value type: copying the struct copies only the ids reference, so two copies share one list, and
/// reset on either copy clears it for both.
/// </summary>
public struct DataRemovedIds : IMetaStruct
{
    public uint class_id;
    /// <summary>
    /// Has no initializer, so a default instance holds null ids until reset, readFields or copyFrom
    /// runs. writeFields writes a null ids as an empty array.
    /// </summary>
    public System.Collections.Generic.List<uint> ids;

    public static uint STATIC_CLASS_ID = 249799842;
    public uint CLASS_ID()
    {
        return 249799842;
    }
    public string CLASS_NAME()
    {
        return "DataRemovedIds";
    }

    public void reset()
    {
        class_id = 0;
        if (ids == null) { ids = new System.Collections.Generic.List<uint>(); }
        ids.Clear();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if (err != MetaIoError.SUCCESS) { return err; }
        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS) { return err; }
        return writer.EndArray();
    }

    /// <summary>
    /// Writes class_id and then ids as one inner array. These two entries match getFieldsCount and
    /// the order in which readFields reads them back.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        if ((err = writer.WriteU32(class_id)) != MetaIoError.SUCCESS) { return err; }
        if ((err = writer.BeginArray(ids != null ? ids.Count : 0)) != MetaIoError.SUCCESS) { return err; }
        for (var i_ids = 0; ids != null && i_ids < ids.Count; ++i_ids)
        {
            // Each id is a plain U32 inside the array, not a nested record.
            if ((err = writer.WriteU32(ids[i_ids])) != MetaIoError.SUCCESS) { return err; }
        }
        if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS) { return err; }
        err = readFields(reader);
        if (err != MetaIoError.SUCCESS) { return err; }
        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS) { return err; }
        return err;
    }

    /// <summary>
    /// reset makes ids non-null before Capacity and Add are used below. Both fields are required,
    /// so any failure is logged and returned.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        if ((err = reader.ReadU32(ref class_id)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataRemovedIds.class_id', {err}");
            return err;
        }
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataRemovedIds.ids.BeginArray', {err}");
            return err;
        }
        int ids_array_size = 0;
        if ((err = reader.GetArraySize(ref ids_array_size)) != MetaIoError.SUCCESS) { return err; }
        // Capacity only grows, and the loop reads exactly the reported number of U32 values,
        // adding each one only after its read succeeds.
        if (ids.Capacity < ids_array_size) { ids.Capacity = ids_array_size; }
        while (ids_array_size > 0)
        {
            uint ids_tmp = 0;
            if ((err = reader.ReadU32(ref ids_tmp)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataRemovedIds.ids.[]', {err}");
                return err;
            }
            ids.Add(ids_tmp);

            --ids_array_size;
        }
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'DataRemovedIds.ids.EndArray', {err}");
            return err;
        }
        return err;
    }
    /// <summary>
    /// Counts class_id plus the ids array.
    /// </summary>
    public int getFieldsCount() { return 2; }

    /// <summary>
    /// A list shared with the source is dropped, then reset() allocates ids, so this copy gets its
    /// own list of values even when the source shares a list.
    /// </summary>
    public void copyFrom(DataRemovedIds other)
    {
        if (ReferenceEquals(ids, other.ids)) { ids = null; }
        reset();
        class_id = other.class_id;
        // A null other.ids leaves the new list empty. The ids are uint values, so adding them one
        // by one gives an independent copy.
        for (var i_ids = 0; other.ids != null && i_ids < other.ids.Count; ++i_ids)
        {
            ids.Add(other.ids[i_ids]);
        }
    }
}

} // namespace game
