/*
 * Serializes a script step with a string id, a float time and an unsigned 32-bit invert, after
 * ScriptBase's fields. write and read add the array wrapper around writeFields and readFields,
 * which use the fixed order base, id, time, invert. readFields and copyFrom reset the object
 * first, so every field starts from empty or zero.
 */
namespace game
{
public class Script_FlyPath : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_FlyPath()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 185439773;

    public uint CLASS_ID()
    {
        return 185439773;
    }

    public string CLASS_NAME()
    {
        return "Script_FlyPath";
    }

    public string id = string.Empty;
    /// <summary>
    /// Written with WriteFloat and reset to 0.0f. No range check is applied, so negative values
    /// pass through unchanged.
    /// </summary>
    public float time;
    /// <summary>
    /// Stored and serialized as a full uint with WriteU32 and ReadU32, not as a single bit, so any
    /// 32-bit value round-trips.
    /// </summary>
    public uint invert;

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
        id = string.Empty;
        time = 0.0f;
        invert = 0;
    }

    public MetaIoError write(IDataWriter writer)
    {
        // The array size is getFieldsCount, 3, and the first failing step returns its error.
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
        // The order id, time, invert must match readFields exactly; swapping two writes would make
        // reads misinterpret the bytes.
        if ((error = writer.WriteFloat(time)) != MetaIoError.SUCCESS) return error;
        if ((error = writer.WriteU32(invert)) != MetaIoError.SUCCESS) return error;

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
        // Example: if ReadFloat fails, id keeps the string just read while time stays 0.0f and
        // invert stays 0. The error is then logged and returned.
        reset();

        if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) return error;

        if ((error = reader.ReadString(ref id)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_FlyPath.id', " + error);
            return error;
        }

        if ((error = reader.ReadFloat(ref time)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_FlyPath.time', " + error);
            return error;
        }

        if ((error = reader.ReadU32(ref invert)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_FlyPath.invert', " + error);
            return error;
        }

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        // Counts the three fields declared here and is passed to BeginArray by write.
        return 3;
    }

    public new void copyFrom(Script_FlyPath other)
    {
        reset();

        base.copyFrom(other);

        id = other.id;
        time = other.time;
        // Plain value copies, so the objects share no mutable state after copyFrom.
        invert = other.invert;
    }

}
}
