/*
 * Keeps an ordered list of nested script steps that may be of different ScriptBase-derived types,
 * and serializes them as an array after ScriptBase's fields. Elements go out through
 * MetaHelper.writeGeneric and come back through readGeneric, and the result is cast to ScriptBase.
 * reset ensures a non-null empty list before readFields or copyFrom append to it. copyFrom
 * recreates each element from its runtime type so the copy is deep.
 */
using System.Collections.Generic;

namespace game
{
public class Script_SetCustomAttackTemp : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_SetCustomAttackTemp()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 44273200;

    public uint CLASS_ID()
    {
        return 44273200;
    }

    public string CLASS_NAME()
    {
        return "Script_SetCustomAttackTemp";
    }

    /// <summary>
    /// Order of the steps is preserved through write, read and copy.
    /// </summary>
    public List<ScriptBase> script = new List<ScriptBase>();

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
        // A null list is replaced here, so Clear and the later Add calls never run on null.
        if (script == null) script = new List<ScriptBase>();
        script.Clear();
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
        // The inner array's size is the list's count, or 0 when the list is null, so a null list
        // reads back as empty.
        if ((error = writer.BeginArray(script != null ? script.Count : 0)) != MetaIoError.SUCCESS) return error;
        for (int i = 0; script != null && i < script.Count; i++)
        {
            if ((error = MetaHelper.writeGeneric(writer, script[i])) != MetaIoError.SUCCESS) return error;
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

        int script_size = 0;
        if ((error = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_SetCustomAttackTemp.script.BeginArray', " + error);
            return error;
        }

        error = reader.GetArraySize(ref script_size);
        if (error != MetaIoError.SUCCESS)
            return error;

        // Raises capacity to the announced size up front; with 3 elements and capacity 0 it
        // becomes 3. It never shrinks.
        if (script.Capacity < script_size)
            script.Capacity = script_size;

        for (; script_size > 0; script_size--)
        {
            // The placeholder ScriptBase is overwritten by readGeneric's result. A null result or
            // a non-SUCCESS error ends the loop and returns error, keeping elements already added
            // and leaving the inner array open.
            ScriptBase tmp_0_ = new ScriptBase();
            if ((tmp_0_ = (ScriptBase)MetaHelper.readGeneric(reader, ref error)) == null || error != MetaIoError.SUCCESS)
                return error;

            script.Add(tmp_0_);
        }

        // Closes only the inner list array; read closes the outer one.
        if ((error = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_SetCustomAttackTemp.script.EndArray', " + error);
            return error;
        }

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        return 1;
    }

    public new void copyFrom(Script_SetCustomAttackTemp other)
    {
        reset();

        base.copyFrom(other);

        for (int i = 0; other.script != null && i < other.script.Count; i++)
        {
            // Each copy is created from the source element's runtime type, which needs a public
            // parameterless constructor. The dynamic call then reaches that type's copyFrom
            // instead of ScriptBase's, since the members are hidden with new. A null source
            // element throws at GetType.
            ScriptBase tmp_0_ = (ScriptBase)System.Activator.CreateInstance(other.script[i].GetType());
            ((dynamic)tmp_0_).copyFrom((dynamic)other.script[i]);
            script.Add(tmp_0_);
        }
    }

}
}
