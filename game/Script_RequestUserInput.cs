/*
 * Defines a script step that stores nothing beyond what ScriptBase holds. Its reset, field I/O and
 * copy all delegate to ScriptBase, and write and read add only the surrounding array. The array is
 * declared with size 0 from getFieldsCount, while writeFields still emits ScriptBase's fields.
 */
namespace game
{
public class Script_RequestUserInput : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_RequestUserInput()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 178512891;

    /// <summary>
    /// Kept equal to STATIC_CLASS_ID by hand; the two are not linked.
    /// </summary>
    public uint CLASS_ID()
    {
        return 178512891;
    }

    public string CLASS_NAME()
    {
        return "Script_RequestUserInput";
    }

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
    }

    public MetaIoError write(IDataWriter writer)
    {
        // Returns the first non-SUCCESS result and skips the remaining steps.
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
        // Only the base fields go to the stream, so readFields reads only those back.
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
        // reset amounts to base.reset here, since no fields of its own exist.
        reset();

        if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) return error;

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        // Zero because this class declares no fields; write passes it to BeginArray.
        return 0;
    }

    public new void copyFrom(Script_RequestUserInput other)
    {
        reset();

        // Declared with new, so this copyFrom is reached only through a reference of this exact
        // type or through a dynamic call.
        base.copyFrom(other);
    }

}
}
