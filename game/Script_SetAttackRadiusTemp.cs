/*
 * Serializes a script step carrying a single float radius after ScriptBase's fields. write and
 * read wrap the field methods in an array. readFields and copyFrom reset first, so radius starts
 * at 0.0f before it is filled. The read order, base fields then radius, mirrors writeFields.
 */
namespace game
{
public class Script_SetAttackRadiusTemp : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_SetAttackRadiusTemp()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 220673836;

    public uint CLASS_ID()
    {
        return 220673836;
    }

    public string CLASS_NAME()
    {
        return "Script_SetAttackRadiusTemp";
    }

    /// <summary>
    /// Written with WriteFloat and read with ReadFloat. No range check is applied, so zero,
    /// negative or non-finite values pass through as stored.
    /// </summary>
    public float radius;

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
        radius = 0.0f;
    }

    public MetaIoError write(IDataWriter writer)
    {
        // The array size is getFieldsCount, 1, and each failing step returns its error without
        // writing more.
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
        if ((error = writer.WriteFloat(radius)) != MetaIoError.SUCCESS) return error;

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
        // Clears radius so a failed read leaves 0.0f instead of the previous value.
        reset();

        if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) return error;

        // On failure the error is logged with the field name and returned; read then skips
        // EndArray.
        if ((error = reader.ReadFloat(ref radius)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_SetAttackRadiusTemp.radius', " + error);
            return error;
        }

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        return 1;
    }

    public new void copyFrom(Script_SetAttackRadiusTemp other)
    {
        reset();

        base.copyFrom(other);

        // A plain float copy, applied after reset and base.copyFrom.
        radius = other.radius;
    }

}
}
