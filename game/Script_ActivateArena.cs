/*
 * Carries a string id and a one-byte idle_mode for a script step and serializes them after
 * ScriptBase's own fields. write and read add the array wrapper, while writeFields and readFields
 * handle the fields in the fixed order base, id, idle_mode. readFields and copyFrom call reset
 * first. A failed read therefore leaves each not-yet-read field at its reset value rather than at
 * old data.
 */
namespace game
{
public class Script_ActivateArena : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_ActivateArena()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 165941552;

    public uint CLASS_ID()
    {
        return 165941552;
    }

    public string CLASS_NAME()
    {
        return "Script_ActivateArena";
    }

    public string id = string.Empty;
    /// <summary>
    /// Written with WriteU8 and read with ReadU8, so any byte value from 0 to 255 survives a round
    /// trip unchanged.
    /// </summary>
    public byte idle_mode;

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
        id = string.Empty;
        idle_mode = 0;
    }

    public MetaIoError write(IDataWriter writer)
    {
        // The declared array size is getFieldsCount, 2 here; any failing step returns its error at
        // once without closing the array.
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
        if ((error = writer.WriteString(id)) != MetaIoError.SUCCESS) return error;
        // Must stay after id, because readFields reads the string first and then the byte.
        if ((error = writer.WriteU8(idle_mode)) != MetaIoError.SUCCESS) return error;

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
        // Example: if id reads correctly but ReadU8 fails, id holds the new string and idle_mode
        // stays 0 from this reset, and the error is logged and returned.
        reset();

        if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) return error;

        if ((error = reader.ReadString(ref id)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ActivateArena.id', " + error);
            return error;
        }

        if ((error = reader.ReadU8(ref idle_mode)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ActivateArena.idle_mode', " + error);
            return error;
        }

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        // Counts only the fields declared in this class, id and idle_mode, and is the size write
        // passes to BeginArray.
        return 2;
    }

    public new void copyFrom(Script_ActivateArena other)
    {
        reset();

        base.copyFrom(other);

        id = other.id;
        idle_mode = other.idle_mode;
    }

}
}
