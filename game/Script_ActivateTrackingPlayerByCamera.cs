/*
 * Defines a script step with no fields of its own. Reset, serialization and copying all defer to
 * ScriptBase, and this class adds only the array wrapper and its class id. The array that write
 * opens is declared with size 0 from getFieldsCount, while writeFields still emits whatever
 * ScriptBase writes.
 */
namespace game
{
public class Script_ActivateTrackingPlayerByCamera : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_ActivateTrackingPlayerByCamera()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 126255453;

    /// <summary>
    /// The literal must match STATIC_CLASS_ID, since nothing ties the two together.
    /// </summary>
    public uint CLASS_ID()
    {
        return 126255453;
    }

    public string CLASS_NAME()
    {
        return "Script_ActivateTrackingPlayerByCamera";
    }

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
    }

    public MetaIoError write(IDataWriter writer)
    {
        // Each step returns its error immediately, so a failing BeginArray writes nothing further.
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
        // Only ScriptBase's fields are written, so readFields must read exactly those and nothing
        // more.
        if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS) return error;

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
        // reset here reduces to base.reset, because this class has no fields to clear.
        reset();

        if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) return error;

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        // Zero because no fields are declared here; write passes this value to BeginArray.
        return 0;
    }

    public new void copyFrom(Script_ActivateTrackingPlayerByCamera other)
    {
        reset();

        // Because copyFrom is declared with new, calling it through a ScriptBase reference binds
        // to ScriptBase's copyFrom instead of this one.
        base.copyFrom(other);
    }

}
}
