/*
 * Keeps a list of ConfLootConfig entries for a script step and serializes them as a nested array
 * after ScriptBase's fields. Each entry is written and read by its own write and read methods.
 * reset leaves a non-null empty list, which readFields and copyFrom need before appending.
 * copyFrom builds new ConfLootConfig objects, so the two instances never share entries.
 */
using System.Collections.Generic;

namespace game
{
public class Script_InitUnitLootGenerator : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_InitUnitLootGenerator()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 23155463;

    public uint CLASS_ID()
    {
        return 23155463;
    }

    public string CLASS_NAME()
    {
        return "Script_InitUnitLootGenerator";
    }

    /// <summary>
    /// Entries keep their order across write, read and copy.
    /// </summary>
    public List<ConfLootConfig> configs = new List<ConfLootConfig>();

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
        // Restores a null list before clearing, so Add never runs on null later.
        if (configs == null) configs = new List<ConfLootConfig>();
        configs.Clear();
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError error = writer.BeginArray(getFieldsCount());
        if (error != MetaIoError.SUCCESS)
            return error;

        error = writeFields(writer);
        if (error != MetaIoError.SUCCESS)
            return error;

        error = writer.EndArray();
        if (error != MetaIoError.SUCCESS)
            return error;

        return error;
    }

    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS) return error;
        // A null list is emitted as an array of size 0. After reading it back, configs is empty
        // rather than null.
        if ((error = writer.BeginArray(configs != null ? configs.Count : 0)) != MetaIoError.SUCCESS) return error;
        for (int i = 0; configs != null && i < configs.Count; i++)
        {
            // Each entry writes itself through ConfLootConfig.write, which is called on the
            // element, so a null entry throws here.
            if ((error = configs[i].write(writer)) != MetaIoError.SUCCESS) return error;
        }

        if ((error = writer.EndArray()) != MetaIoError.SUCCESS) return error;

        return error;
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;

        error = reader.BeginArray();
        if (error != MetaIoError.SUCCESS)
            return error;

        error = readFields(reader);
        if (error != MetaIoError.SUCCESS)
            return error;

        error = reader.EndArray();
        if (error != MetaIoError.SUCCESS)
            return error;

        return error;
    }

    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        reset();

        if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) return error;

        int configs_size = 0;
        if ((error = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_InitUnitLootGenerator.configs.BeginArray', " + error);
            return error;
        }

        error = reader.GetArraySize(ref configs_size);
        if (error != MetaIoError.SUCCESS)
            return error;

        // Grows capacity once to the announced size, for example from 0 to 4 for four entries. A
        // size of 0 leaves the list untouched and skips the loop.
        if (configs.Capacity < configs_size)
            configs.Capacity = configs_size;

        for (; configs_size > 0; configs_size--)
        {
            // Every entry is a new ConfLootConfig filled by its own read. On failure the error is
            // logged and returned, keeping the entries added so far and skipping EndArray.
            ConfLootConfig tmp_0_ = new ConfLootConfig();
            if ((error = tmp_0_.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_InitUnitLootGenerator.configs.[]', " + error);
                return error;
            }

            configs.Add(tmp_0_);
        }

        // Closes the inner array. The outer array is closed by read after readFields returns.
        if ((error = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_InitUnitLootGenerator.configs.EndArray', " + error);
            return error;
        }

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        return 1;
    }

    public new void copyFrom(Script_InitUnitLootGenerator other)
    {
        reset();

        base.copyFrom(other);

        for (int i = 0; other.configs != null && i < other.configs.Count; i++)
        {
            // Builds a new entry and copies into it, giving a deep copy. This requires each source
            // entry to be non-null.
            ConfLootConfig tmp_0_ = new ConfLootConfig();
            tmp_0_.copyFrom(other.configs[i]);
            configs.Add(tmp_0_);
        }
    }

}
}
