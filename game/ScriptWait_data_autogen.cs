/*
 * Holds and serializes the settings of two script steps. The first is a look-at step with a target
 * position, a turn speed and an angle threshold. The second is a unit search with a matcher, a
 * result variable, a radius and a centre position. Both follow the same write/read/reset/copyFrom
 * protocol: base fields first, then their own fields in a fixed order. readFields resets before
 * reading, so fields after a failure keep their defaults. reset restores non-zero defaults where
 * they exist and keeps the search's variable object, resetting it in place.
 */
namespace game
{
///<summary>
///Keep turning to position until subject has direcly been looking to it for at least keep_looking_at_time
///or until long_time_limit has passed.
///
///</summary>
public class Script_KeepLookingAt : ScriptBase, IMetaStruct 
{
    public Script_KeepLookingAt():base()
    {
    }
    /// <summary>
    /// What position to look at (target)
    /// </summary>
    public ConfPosition pos = new ConfPosition();
    /// <summary>
    /// Speed of turning (in degrees per second)
    /// </summary>
    public float turn_speed_per_sec = 30;
    /// <summary>
    /// Minimal angle between actual and intended director that is considered looking at target (in degrees)
    /// </summary>
    public float angle_threshold = 10;

    /// <summary>
    /// Must stay equal to the value CLASS_ID returns.
    /// </summary>
    public static uint STATIC_CLASS_ID = 238556911;
    public uint CLASS_ID()
    {
        return 238556911;
    }

    public string CLASS_NAME()
    {
        return "Script_KeepLookingAt";
    }

    public void reset()
    {
        base.reset();
        pos = new ConfPosition();
        pos.reset();
        // reset restores 30 and 10 to match the initializers, so a failed pos.read leaves speed
        // and threshold at those values rather than at 0.
        turn_speed_per_sec = 30;
        angle_threshold = 10;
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
        error = pos.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // Both floats follow pos: turn_speed_per_sec first, then angle_threshold. readFields reads
        // them in the same order, so changing only one side would exchange speed and threshold.
        error = writer.WriteFloat(turn_speed_per_sec);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteFloat(angle_threshold);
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
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = pos.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_KeepLookingAt.pos', " + error);
            return error;
        }
        error = reader.ReadFloat(ref turn_speed_per_sec);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_KeepLookingAt.turn_speed_per_sec', " + error);
            return error;
        }
        error = reader.ReadFloat(ref angle_threshold);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_KeepLookingAt.angle_threshold', " + error);
            return error;
        }
        return error;
    }
    
    /// <summary>
    /// Three own fields: pos, turn_speed_per_sec, angle_threshold.
    /// </summary>
    public int getFieldsCount()
    {
        return 3;
    }
    
    
    public void copyFrom(Script_KeepLookingAt other)
    {
        reset();
        base.copyFrom(other);
        pos.copyFrom(other.pos);
        turn_speed_per_sec = other.turn_speed_per_sec;
        angle_threshold = other.angle_threshold;
    }
}
/// <summary>
/// The stream order is matcher, var, radius, pos, so the search centre comes last, after the
/// radius.
/// </summary>
public class Script_GetAliveUnitInArea : ScriptBase, IMetaStruct 
{
    public Script_GetAliveUnitInArea():base()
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
    /// What position should be the center of an object search
    /// </summary>
    public ConfPosition pos = new ConfPosition();

    public static uint STATIC_CLASS_ID = 166156332;
    public uint CLASS_ID()
    {
        return 166156332;
    }

    public string CLASS_NAME()
    {
        return "Script_GetAliveUnitInArea";
    }

    public void reset()
    {
        base.reset();
        matcher = new ConfMatcher();
        matcher.reset();
        // var is kept and reset in place when it already exists, while matcher and pos are
        // replaced with new objects.
        if (var == null) {
            var = new ConfVarName();
        }
        var.reset();
        // With radius 0 and a fresh pos, a reset instance describes a zero-size search area until
        // read or copyFrom fills it.
        radius = 0;
        pos = new ConfPosition();
        pos.reset();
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
        // radius is written as a float between var and pos; readFields reads it at the same
        // position with ReadFloat.
        error = writer.WriteFloat(radius);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = pos.write(writer);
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
        // If matcher.read fails, var stays cleared, radius stays 0 and pos is a fresh object.
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = matcher.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GetAliveUnitInArea.matcher', " + error);
            return error;
        }
        error = var.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GetAliveUnitInArea.var', " + error);
            return error;
        }
        error = reader.ReadFloat(ref radius);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GetAliveUnitInArea.radius', " + error);
            return error;
        }
        error = pos.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GetAliveUnitInArea.pos', " + error);
            return error;
        }
        return error;
    }
    
    /// <summary>
    /// Four own fields: matcher, var, radius, pos.
    /// </summary>
    public int getFieldsCount()
    {
        return 4;
    }
    
    
    public void copyFrom(Script_GetAliveUnitInArea other)
    {
        reset();
        base.copyFrom(other);
        matcher.copyFrom(other.matcher);
        // var copies into the instance reset kept; radius is a plain float, so it is assigned
        // directly.
        var.copyFrom(other.var);
        radius = other.radius;
        pos.copyFrom(other.pos);
    }

}
}
