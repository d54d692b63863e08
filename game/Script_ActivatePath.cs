/*
 * Serializes a script step that carries one string id after ScriptBase's fields. write and read
 * wrap the field methods in an array, and readFields and copyFrom reset the object before filling
 * it. Reads must follow the same order as writes: base fields, then id.
 */
namespace game
{
public class Script_ActivatePath : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_ActivatePath()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 77717175;

    public uint CLASS_ID()
    {
        return 77717175;
    }

    public string CLASS_NAME()
    {
        return "Script_ActivatePath";
    }

    /// <summary>
    /// reset also sets this to an empty string, so a new object and a reset one start out alike.
    /// </summary>
    public string id = string.Empty;

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
        id = string.Empty;
    }

    public MetaIoError write(IDataWriter writer)
    {
        // Passes getFieldsCount, 1 here, as the array size. The first non-SUCCESS result from
        // BeginArray, writeFields or EndArray is returned and the remaining steps are skipped.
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
        // Clears id before reading, so a failure in base.readFields or ReadString leaves id empty
        // rather than holding its prior value.
        reset();

        if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) return error;

        // On failure the error is logged with the field name and returned, and the enclosing read
        // then skips EndArray.
        if ((error = reader.ReadString(ref id)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ActivatePath.id', " + error);
            return error;
        }

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        return 1;
    }

    public new void copyFrom(Script_ActivatePath other)
    {
        reset();

        base.copyFrom(other);

        // Strings are immutable, so sharing the reference with other cannot let later changes leak
        // between the two objects.
        id = other.id;
    }

}
}
