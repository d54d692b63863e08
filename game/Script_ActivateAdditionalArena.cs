/*
 * Holds a single string id for a script step and moves it between the object and an IDataWriter or
 * IDataReader stream, with reset and copy helpers. write and read wrap writeFields and readFields
 * in an array. The field methods handle ScriptBase's fields first and then id, so the read order
 * must match the write order. readFields and copyFrom both call reset before filling, so no
 * earlier value survives either call.
 */
namespace game
{
public class Script_ActivateAdditionalArena : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_ActivateAdditionalArena()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 192087950;

    /// <summary>
    /// Returns the same number as STATIC_CLASS_ID, but as a literal that is not tied to the field,
    /// so changing one means changing the other by hand.
    /// </summary>
    public uint CLASS_ID()
    {
        return 192087950;
    }

    public string CLASS_NAME()
    {
        return "Script_ActivateAdditionalArena";
    }

    /// <summary>
    /// A freshly constructed object holds an empty id here, while reset sets "default", so the two
    /// starting states differ.
    /// </summary>
    public string id = string.Empty;

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
        // Because readFields resets first, a read that fails on id leaves "default" in place
        // rather than the previous value.
        id = "default";
    }

    public MetaIoError write(IDataWriter writer)
    {
        // BeginArray receives getFieldsCount's value, 1 here, and each later step stops at the
        // first non-SUCCESS result and returns it. That leaves the stream partly written with the
        // array still open.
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

        // ScriptBase's fields come before id in the stream, mirroring writeFields, so reordering
        // either method breaks round trips.
        if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) return error;

        if ((error = reader.ReadString(ref id)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ActivateAdditionalArena.id', " + error);
            return error;
        }

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        return 1;
    }

    public new void copyFrom(Script_ActivateAdditionalArena other)
    {
        // reset runs before base.copyFrom, so the result depends only on other, not on what this
        // object held.
        reset();

        base.copyFrom(other);

        id = other.id;
    }

}
}
