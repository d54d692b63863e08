/*
 * Holds and serializes the settings of a script step with a matcher, a result variable and a
 * radius. It has the same first three fields as the area search in its neighbouring file, but no
 * centre position. write and read wrap writeFields and readFields in an array, with base fields
 * first and then matcher, var and radius. readFields resets first so that fields after a failed
 * read keep their defaults.
 */
namespace game
{
/// <summary>
/// Its own fields follow the same order as the first three of Script_GetAliveUnitInArea, so the two
/// stream layouts share that prefix.
/// </summary>
public class Script_GetUnitForMotivation : ScriptBase, IMetaStruct 
{
    public Script_GetUnitForMotivation():base()
    {
    }
    public ConfMatcher matcher = new ConfMatcher();
    /// <summary>
    /// What object should be put into this variable
    /// </summary>
    public ConfVarName var = new ConfVarName();
    /// <summary>
    /// Filter units by this range only
    /// </summary>
    public float radius = 0;

    /// <summary>
    /// Must stay equal to the value CLASS_ID returns.
    /// </summary>
    public static uint STATIC_CLASS_ID = 136576584;
    public uint CLASS_ID()
    {
        return 136576584;
    }

    public string CLASS_NAME()
    {
        return "Script_GetUnitForMotivation";
    }

    public void reset()
    {
        base.reset();
        matcher = new ConfMatcher();
        matcher.reset();
        // A new ConfVarName is created only when var is null; otherwise the existing object is
        // reset in place.
        if (var == null) {
            var = new ConfVarName();
        }
        var.reset();
        radius = 0;
    }

    public MetaIoError write(IDataWriter writer)
    {
        var error = writer.BeginArray(getFieldsCount());
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        error = base.writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = matcher.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = var.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // radius is written last, as a float; readFields reads it with ReadFloat at the same
        // position.
        error = writer.WriteFloat(radius);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return error;
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        error = reader.BeginArray();
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = reader.EndArray();
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return error;
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        // If matcher.read fails, radius stays 0 from reset and var stays cleared.
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = matcher.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GetUnitForMotivation.matcher', " + error);
            return error;
        }
        error = var.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GetUnitForMotivation.var', " + error);
            return error;
        }
        error = reader.ReadFloat(ref radius);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GetUnitForMotivation.radius', " + error);
            return error;
        }
        return error;
    }
    
    /// <summary>
    /// Three own fields: matcher, var, radius.
    /// </summary>
    public int getFieldsCount()
    {
        return 3;
    }
    
    
    public void copyFrom(Script_GetUnitForMotivation other)
    {
        // reset replaces matcher but keeps var, so the matcher copy fills a new object and the var
        // copy fills the existing one.
        reset();
        base.copyFrom(other);
        matcher.copyFrom(other.matcher);
        var.copyFrom(other.var);
        radius = other.radius;
    }

}
}
