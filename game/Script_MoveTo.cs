/*
 * Serializes a movement script step: a nested ConfPosition, a float speed, a uint ignore_obstacles
 * and a nested ConfTarget, after ScriptBase's fields. The nested objects write and read
 * themselves, and the scalars go through the writer and reader directly, in the order pos, speed,
 * ignore_obstacles, subject. reset replaces both nested objects with fresh instances. readFields
 * and copyFrom therefore always fill objects not shared with anyone else.
 */
namespace game
{
public class Script_MoveTo : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_MoveTo()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 156649872;

    public uint CLASS_ID()
    {
        return 156649872;
    }

    public string CLASS_NAME()
    {
        return "Script_MoveTo";
    }

    /// <summary>
    /// pos and subject are owned instances; their contents are written through their own write and
    /// read methods.
    /// </summary>
    public ConfPosition pos = new ConfPosition();
    public float speed;
    public uint ignore_obstacles;
    public ConfTarget subject = new ConfTarget();

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
        // Allocates new objects instead of resetting the old ones. Any outside reference to the
        // previous pos or subject is detached and keeps its values.
        pos = new ConfPosition();
        pos.reset();
        speed = 0.0f;
        ignore_obstacles = 0;
        subject = new ConfTarget();
        subject.reset();
    }

    public MetaIoError write(IDataWriter writer)
    {
        // The array size comes from getFieldsCount, 4, and any failure returns without closing the
        // array.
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
        // The order pos, speed, ignore_obstacles, subject has to match readFields, since the
        // reader has no field names to realign by.
        if ((error = pos.write(writer)) != MetaIoError.SUCCESS) return error;
        if ((error = writer.WriteFloat(speed)) != MetaIoError.SUCCESS) return error;
        if ((error = writer.WriteU32(ignore_obstacles)) != MetaIoError.SUCCESS) return error;
        if ((error = subject.write(writer)) != MetaIoError.SUCCESS) return error;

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
        // After this reset, pos.read and subject.read fill the fresh instances created here.
        reset();

        if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) return error;

        if ((error = pos.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_MoveTo.pos', " + error);
            return error;
        }

        if ((error = reader.ReadFloat(ref speed)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_MoveTo.speed', " + error);
            return error;
        }

        if ((error = reader.ReadU32(ref ignore_obstacles)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_MoveTo.ignore_obstacles', " + error);
            return error;
        }

        // Example: if subject.read fails, pos, speed and ignore_obstacles hold the values just
        // read. subject holds whatever its read left, and the error is logged and returned.
        if ((error = subject.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_MoveTo.subject', " + error);
            return error;
        }

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        return 4;
    }

    public new void copyFrom(Script_MoveTo other)
    {
        reset();

        base.copyFrom(other);

        // Copies into the fresh instances made by reset, so this object never shares pos or
        // subject with other.
        pos.copyFrom(other.pos);
        speed = other.speed;
        ignore_obstacles = other.ignore_obstacles;
        subject.copyFrom(other.subject);
    }

}
}
