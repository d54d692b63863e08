/*
 * Serializes a script step with one unsigned 32-bit field, hint_cam_on_first_run, after
 * ScriptBase's fields. write and read add the array around writeFields and readFields. readFields
 * and copyFrom reset first, so the field starts at 0 before being filled. The read order, base
 * fields then the uint, mirrors the write order.
 */
namespace game
{
public class Script_WaitPlayerFollowsPath : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_WaitPlayerFollowsPath()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 111633525;

    public uint CLASS_ID()
    {
        return 111633525;
    }

    public string CLASS_NAME()
    {
        return "Script_WaitPlayerFollowsPath";
    }

    /// <summary>
    /// Stored as a full uint with WriteU32 and ReadU32 rather than a bool, so any 32-bit value
    /// round-trips unchanged.
    /// </summary>
    public uint hint_cam_on_first_run;

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
        hint_cam_on_first_run = 0;
    }

    public MetaIoError write(IDataWriter writer)
    {
        // The declared array size is getFieldsCount, 1, and the first non-SUCCESS result is
        // returned.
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
        if ((error = writer.WriteU32(hint_cam_on_first_run)) != MetaIoError.SUCCESS) return error;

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
        // Clears the field first; if ReadU32 fails, it stays 0 and the error is logged and
        // returned.
        reset();

        if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) return error;

        if ((error = reader.ReadU32(ref hint_cam_on_first_run)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_WaitPlayerFollowsPath.hint_cam_on_first_run', " + error);
            return error;
        }

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        return 1;
    }

    public new void copyFrom(Script_WaitPlayerFollowsPath other)
    {
        reset();

        base.copyFrom(other);

        // A plain value copy made after reset and base.copyFrom, so nothing is shared with other.
        hint_cam_on_first_run = other.hint_cam_on_first_run;
    }

}
}
