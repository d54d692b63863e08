/*
 * Holds an ordered list of nested script steps whose runtime types can differ, and serializes them
 * as an array inside the object's own array. Each element is written with MetaHelper.writeGeneric
 * and read back with readGeneric, which yields the object to cast to ScriptBase. reset guarantees
 * a non-null, empty list, which readFields and copyFrom rely on before adding. copyFrom makes a
 * deep copy by creating each element anew and copying into it.
 */
using System.Collections.Generic;

namespace game
{
public class Script_CustomAttackGuard : ScriptBase, IMetaStruct
{
/*==========================================================================*/
    public Script_CustomAttackGuard()
    {
    }

/*==========================================================================*/
    public static uint STATIC_CLASS_ID = 174680209;

    public uint CLASS_ID()
    {
        return 174680209;
    }

    public string CLASS_NAME()
    {
        return "Script_CustomAttackGuard";
    }

    /// <summary>
    /// Element order is kept on write, read and copy.
    /// </summary>
    public List<ScriptBase> script = new List<ScriptBase>();

/*==========================================================================*/
    public new void reset()
    {
        base.reset();
        // A null list is replaced before Clear, so later Add calls in readFields and copyFrom
        // never hit null.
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
        // A null list is written as an empty array of size 0. Reading it back therefore yields an
        // empty list, not null.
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
            MetaHelper.LogError("Failed read 'Script_CustomAttackGuard.script.BeginArray', " + error);
            return error;
        }

        error = reader.GetArraySize(ref script_size);
        if (error != MetaIoError.SUCCESS)
            return error;

        // Pre-sizes the list so the adds do not trigger regrowth: with a size of 5 and capacity 0,
        // capacity becomes 5. Capacity is never shrunk.
        if (script.Capacity < script_size)
            script.Capacity = script_size;

        for (; script_size > 0; script_size--)
        {
            // The new ScriptBase is discarded as soon as readGeneric returns. A null result or a
            // non-SUCCESS error stops the loop and returns, keeping the elements already added and
            // leaving the inner array open.
            ScriptBase tmp_0_ = new ScriptBase();
            if ((tmp_0_ = (ScriptBase)MetaHelper.readGeneric(reader, ref error)) == null || error != MetaIoError.SUCCESS)
                return error;

            script.Add(tmp_0_);
        }

        if ((error = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_CustomAttackGuard.script.EndArray', " + error);
            return error;
        }

        return error;
    }

/*==========================================================================*/
    public new int getFieldsCount()
    {
        return 1;
    }

    public new void copyFrom(Script_CustomAttackGuard other)
    {
        reset();

        base.copyFrom(other);

        for (int i = 0; other.script != null && i < other.script.Count; i++)
        {
            // Each copy is created from the element's runtime type, which needs a public
            // parameterless constructor. The dynamic call then picks the copyFrom that matches
            // that type. A static call would bind to ScriptBase.copyFrom, because these members
            // are hidden with new rather than overridden. A null element throws at GetType.
            ScriptBase tmp_0_ = (ScriptBase)System.Activator.CreateInstance(other.script[i].GetType());
            ((dynamic)tmp_0_).copyFrom((dynamic)other.script[i]);
            script.Add(tmp_0_);
        }
    }

}
}
