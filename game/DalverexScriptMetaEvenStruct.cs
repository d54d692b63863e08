/*
 * Holds script-node records (all but one derive from ScriptBase) and one standalone heal-parameter
 * record, each paired with a fixed numeric class id and a name, that move their data through an
 * IDataWriter and IDataReader. write opens an array sized by getFieldsCount, calls writeFields,
 * and closes the array. writeFields emits ScriptBase's fields first, then the class's own fields
 * in declaration order. read mirrors this with BeginArray, readFields and EndArray, and readFields
 * resets the object before reading. Every step stops at the first code other than SUCCESS and
 * returns it; failures on a class's own fields are also logged through MetaHelper. Nested records
 * are written with their own write and read, so they appear as an inner array, and copyFrom fills
 * the instance this object holds rather than taking other's reference.
 */
namespace game {
/// <summary>
/// Declares no fields of its own, so what it writes, reads, resets or copies comes only from
/// ScriptBase, wrapped in this class's array.
/// </summary>
public class Script_UnitIsInteractive : ScriptBase, IMetaStruct {
    public Script_UnitIsInteractive() { // default constructor
    }
    /// <summary>
    /// Must equal the literal returned by CLASS_ID(). The two are kept separately, so changing one
    /// without the other leaves the static id and the per-instance id different.
    /// </summary>
    public static uint STATIC_CLASS_ID = 211622749;

    /// <summary>
    /// Returns a literal rather than reading STATIC_CLASS_ID. That public static field is not
    /// readonly, and this method keeps its value even if the field is reassigned.
    /// </summary>
    public uint CLASS_ID() {
        return 211622749;
    }
    public string CLASS_NAME() {
        return "Script_UnitIsInteractive";
    }
    public void reset() {
        base.reset();
    }
    /// <summary>
    /// Writes the array opener, then the fields, then the closer. The first failing step returns
    /// its code at once, so a failure in writeFields leaves the array unclosed in the writer.
    /// </summary>
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        // The result of EndArray becomes the method's result, so a failure while closing still
        // reaches the caller.
        return writer.EndArray();
    }
    /// <summary>
    /// Base fields go first. readFields reads in the same order, and the two must change together
    /// or each later value lands in the wrong field.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Expects the layout write produced: opener, fields, closer. On a failing step the object
    /// keeps whatever readFields had filled in before the failure.
    /// </summary>
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Resets first so a reused object does not keep earlier values. A failure in base.readFields
    /// is returned without a log line from this class.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Number of fields this class declares itself, passed by write to BeginArray. It is zero
    /// because this class declares none.
    /// </summary>
    public int getFieldsCount() {
        return 0;
    }
    /// <summary>
    /// Clears this object, then lets ScriptBase copy its part. other must be a
    /// Script_UnitIsInteractive.
    /// </summary>
    public void copyFrom(Script_UnitIsInteractive other) {
        reset();
        base.copyFrom(other);
    }
}
}

namespace game {
/// <summary>
/// Has the same field-free layout as Script_UnitIsInteractive; only CLASS_ID and CLASS_NAME tell
/// the two apart.
/// </summary>
public class Script_UnitIsActive : ScriptBase, IMetaStruct {
    public Script_UnitIsActive() { // default constructor
    }
    /// <summary>
    /// Kept equal to the literal in CLASS_ID().
    /// </summary>
    public static uint STATIC_CLASS_ID = 90911275;

    public uint CLASS_ID() {
        return 90911275;
    }
    public string CLASS_NAME() {
        return "Script_UnitIsActive";
    }
    public void reset() {
        base.reset();
    }
    /// <summary>
    /// Opener with count 0, then base fields, then closer. It stops at the first code other than
    /// SUCCESS.
    /// </summary>
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Returns the code from EndArray, which is SUCCESS only when the opener, the fields and the
    /// closer all succeeded.
    /// </summary>
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        // Resets before the base read, so fields the base read fails to reach keep their reset
        // values.
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public int getFieldsCount() {
        return 0;
    }
    /// <summary>
    /// Resets, then copies only the ScriptBase part, since this class adds nothing.
    /// </summary>
    public void copyFrom(Script_UnitIsActive other) {
        reset();
        base.copyFrom(other);
    }
}
}

namespace game {
/// <summary>
/// Adds one string field, action, after the base fields.
/// </summary>
public class Script_UnitSelectRandAction : ScriptBase, IMetaStruct {
    /// <summary>
    /// Starts as string.Empty, and reset puts it back to string.Empty. An object that has never
    /// read data therefore writes an empty string here, not null.
    /// </summary>
    public string action = string.Empty;

    public Script_UnitSelectRandAction() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 115529691;

    public uint CLASS_ID() {
        return 115529691;
    }
    public string CLASS_NAME() {
        return "Script_UnitSelectRandAction";
    }
    public void reset() {
        base.reset();
        action = string.Empty;
    }
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        // Written directly after the base fields; readFields reads it at the same position.
        if((err = writer.WriteString(action)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        // Read by ref into the field. On failure the error is logged with the qualified field name
        // and returned, and the base fields already read stay in place.
        err = reader.ReadString(ref action);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'Script_UnitSelectRandAction.action', {err}");
            return err;
        }

        return err;
    }
    /// <summary>
    /// One own field, action.
    /// </summary>
    public int getFieldsCount() {
        return 1;
    }
    public void copyFrom(Script_UnitSelectRandAction other) {
        reset();
        base.copyFrom(other);
        // Assigns other's string reference. C# strings are immutable, so a later assignment to
        // other.action does not change this copy; other must not be null.
        action = other.action;
    }
}
}

namespace game {
/// <summary>
/// Adds an unsigned tag and an EnumScriptState after the base fields.
/// </summary>
public class Script_UnitSetState : ScriptBase, IMetaStruct {
    /// <summary>
    /// Written with WriteU32 and read with ReadU32; it is 0 after reset.
    /// </summary>
    public uint tag = 0;
    /// <summary>
    /// Kept in the stream as a signed 32-bit integer; it is NONE after reset.
    /// </summary>
    public EnumScriptState state = EnumScriptState.NONE;

    public Script_UnitSetState() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 95267742;

    public uint CLASS_ID() {
        return 95267742;
    }
    public string CLASS_NAME() {
        return "Script_UnitSetState";
    }
    public void reset() {
        base.reset();
        tag = 0;
        state = EnumScriptState.NONE;
    }
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        if((err = writer.WriteU32(tag)) != MetaIoError.SUCCESS) {
            return err;
        }

        // Casts the enum to int, so the stream holds its underlying numeric value, not its name.
        if((err = writer.WriteI32((int)state)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        // Read straight into the field by ref; tag comes before state, the same order writeFields
        // uses.
        err = reader.ReadU32(ref tag);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'Script_UnitSetState.tag', {err}");
            return err;
        }

        // Needed because the enum field cannot be passed by ref to ReadI32, which takes an int. If
        // ReadI32 fails, state keeps the NONE that reset set.
        int temp1 = 0;
        err = reader.ReadI32(ref temp1);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'Script_UnitSetState.state', {err}");
            return err;
        }
        // The cast does not check the value against the enum's members. For example, reading 1000
        // stores (EnumScriptState)1000 unchanged.
        state = (EnumScriptState)temp1;

        return err;
    }
    /// <summary>
    /// Two own fields, tag and state, in write order.
    /// </summary>
    public int getFieldsCount() {
        return 2;
    }
    public void copyFrom(Script_UnitSetState other) {
        reset();
        base.copyFrom(other);
        tag = other.tag;
        // Both fields are value types, so this copies them outright.
        state = other.state;
    }
}
}


namespace game {
/// <summary>
/// Standalone record with no base class. Its reset, writeFields, readFields and copyFrom touch only
/// its three own fields; Script_UnitHeal holds one as a nested field.
/// </summary>
public class ConfHealParams : IMetaStruct {
    /// <summary>
    /// percentage and amount are unsigned 32-bit and seconds is a float; all three are 0 after
    /// construction or reset.
    /// </summary>
    public uint percentage = 0;
    public uint amount = 0;
    public float seconds = 0;

    public ConfHealParams() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 244115590;

    public uint CLASS_ID() {
        return 244115590;
    }
    public string CLASS_NAME() {
        return "ConfHealParams";
    }
    public void reset() {
        percentage = 0;
        amount = 0;
        seconds = 0;
    }
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    /// <summary>
    /// Written in the order percentage, amount, seconds, with no base fields before them.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = writer.WriteU32(percentage)) != MetaIoError.SUCCESS) {
            return err;
        }

        if((err = writer.WriteU32(amount)) != MetaIoError.SUCCESS) {
            return err;
        }

        if((err = writer.WriteFloat(seconds)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Fields are read one at a time after reset. If amount fails, percentage keeps its read value,
    /// seconds stays 0, and the log names ConfHealParams.amount.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = reader.ReadU32(ref percentage);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'ConfHealParams.percentage', {err}");
            return err;
        }

        err = reader.ReadU32(ref amount);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'ConfHealParams.amount', {err}");
            return err;
        }

        err = reader.ReadFloat(ref seconds);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'ConfHealParams.seconds', {err}");
            return err;
        }

        return err;
    }
    /// <summary>
    /// Matches the three values writeFields emits.
    /// </summary>
    public int getFieldsCount() {
        return 3;
    }
    /// <summary>
    /// reset is followed by overwriting every field, so the result equals other's values; other
    /// must not be null.
    /// </summary>
    public void copyFrom(ConfHealParams other) {
        reset();
        percentage = other.percentage;
        amount = other.amount;
        seconds = other.seconds;
    }
}
}

namespace game {
/// <summary>
/// Adds one nested ConfHealParams after the base fields.
/// </summary>
public class Script_UnitHeal : ScriptBase, IMetaStruct {
    /// <summary>
    /// Created at construction. reset reuses this instance and creates a new one only when the
    /// public field has been set to null.
    /// </summary>
    public ConfHealParams health = new ConfHealParams();

    public Script_UnitHeal() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 101424565;

    public uint CLASS_ID() {
        return 101424565;
    }
    public string CLASS_NAME() {
        return "Script_UnitHeal";
    }
    public void reset() {
        base.reset();
        // Because the field is public, outside code can leave it null. This check lets reset, and
        // through it readFields and copyFrom, always work on a real instance.
        if(health == null) {
            health = new ConfHealParams();
        }
        health.reset();
    }
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        // Calls health.write rather than writeFields, so the heal values appear as a nested array
        // of three inside this record's array.
        if((err = health.write(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        // Uses health.read to match the nested array that writeFields produced.
        // ConfHealParams.readFields resets the record again before filling it.
        err = health.read(reader);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'Script_UnitHeal.health', {err}");
            return err;
        }

        return err;
    }
    /// <summary>
    /// The nested record counts as one field even though it holds three values.
    /// </summary>
    public int getFieldsCount() {
        return 1;
    }
    public void copyFrom(Script_UnitHeal other) {
        reset();
        base.copyFrom(other);
        // Copies values into this object's own ConfHealParams rather than sharing other.health, so
        // a later edit to one object does not show in the other. other.health must not be null.
        health.copyFrom(other.health);
    }
}
}

namespace game {
/// <summary>
/// Has no fields of its own; its stream content is the base fields in an array opened with count 0.
/// </summary>
public class Script_UnitHideShadow : ScriptBase, IMetaStruct {
    public Script_UnitHideShadow() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 215309180;

    public uint CLASS_ID() {
        return 215309180;
    }
    public string CLASS_NAME() {
        return "Script_UnitHideShadow";
    }
    public void reset() {
        base.reset();
    }
    /// <summary>
    /// Same framing as the other records: BeginArray(0), base fields, EndArray, returning at the
    /// first failure.
    /// </summary>
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// The only content read is ScriptBase's, after reset clears this object.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public int getFieldsCount() {
        return 0;
    }
    public void copyFrom(Script_UnitHideShadow other) {
        reset();
        base.copyFrom(other);
    }
}
}

namespace game {
/// <summary>
/// Adds three floats after the base fields: unit_bounds_scale, range and range_min.
/// </summary>
public class Script_TargetInRange : ScriptBase, IMetaStruct {
    /// <summary>
    /// Defaults to 1, not 0, and reset restores 1. A fresh or reset object therefore holds 1 here
    /// while range and range_min hold 0.
    /// </summary>
    public float unit_bounds_scale = 1f;
    public float range = 0;
    public float range_min = 0;

    public Script_TargetInRange() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 133730478;

    public uint CLASS_ID() {
        return 133730478;
    }
    public string CLASS_NAME() {
        return "Script_TargetInRange";
    }
    public void reset() {
        base.reset();
        unit_bounds_scale = 1f;
        range = 0;
        range_min = 0;
    }
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        // Written in the order unit_bounds_scale, range, range_min. Swapping two of them on only
        // one side would, for example, read the stored range into range_min with no error
        // reported.
        if((err = writer.WriteFloat(unit_bounds_scale)) != MetaIoError.SUCCESS) {
            return err;
        }

        if((err = writer.WriteFloat(range)) != MetaIoError.SUCCESS) {
            return err;
        }

        if((err = writer.WriteFloat(range_min)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        // If range fails to read, unit_bounds_scale keeps its read value, range_min stays 0 from
        // reset, and the log names Script_TargetInRange.range.
        err = reader.ReadFloat(ref unit_bounds_scale);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'Script_TargetInRange.unit_bounds_scale', {err}");
            return err;
        }

        err = reader.ReadFloat(ref range);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'Script_TargetInRange.range', {err}");
            return err;
        }

        err = reader.ReadFloat(ref range_min);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'Script_TargetInRange.range_min', {err}");
            return err;
        }

        return err;
    }
    /// <summary>
    /// Three own floats.
    /// </summary>
    public int getFieldsCount() {
        return 3;
    }
    /// <summary>
    /// All three are floats, so they are copied by value after reset.
    /// </summary>
    public void copyFrom(Script_TargetInRange other) {
        reset();
        base.copyFrom(other);
        unit_bounds_scale = other.unit_bounds_scale;
        range = other.range;
        range_min = other.range_min;
    }
}
}

namespace game {
/// <summary>
/// Field-free record; only its id and name set it apart from the other empty script records here.
/// </summary>
public class Script_UnitGoalPos2NavPath : ScriptBase, IMetaStruct {
    public Script_UnitGoalPos2NavPath() { // default constructor
    }
    /// <summary>
    /// Kept equal to the literal in CLASS_ID().
    /// </summary>
    public static uint STATIC_CLASS_ID = 147140063;

    public uint CLASS_ID() {
        return 147140063;
    }
    public string CLASS_NAME() {
        return "Script_UnitGoalPos2NavPath";
    }
    public void reset() {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    /// <summary>
    /// Writes only the base fields. Since err starts at SUCCESS and changes only on base failure,
    /// the result is SUCCESS when the base succeeds.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Resets, then reads only the base fields.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public int getFieldsCount() {
        return 0;
    }
    public void copyFrom(Script_UnitGoalPos2NavPath other) {
        reset();
        base.copyFrom(other);
    }
}
}

namespace game {
/// <summary>
/// Another field-free record: write emits BeginArray(0), the base fields and EndArray.
/// </summary>
public class Script_UnitFollowNavPath : ScriptBase, IMetaStruct {
    public Script_UnitFollowNavPath() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 198039421;

    public uint CLASS_ID() {
        return 198039421;
    }
    public string CLASS_NAME() {
        return "Script_UnitFollowNavPath";
    }
    public void reset() {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    /// <summary>
    /// Nothing follows the base fields, so this returns the base result unchanged.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// reset here does only base.reset, because there is no own state to clear.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public int getFieldsCount() {
        return 0;
    }
    /// <summary>
    /// Copies only the ScriptBase part.
    /// </summary>
    public void copyFrom(Script_UnitFollowNavPath other) {
        reset();
        base.copyFrom(other);
    }
}
}

namespace game {
/// <summary>
/// Field-free record handled exactly like the other empty script records in this document.
/// </summary>
public class Script_CheckUnitInterrupt : ScriptBase, IMetaStruct {
    public Script_CheckUnitInterrupt() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 82872719;

    public uint CLASS_ID() {
        return 82872719;
    }
    public string CLASS_NAME() {
        return "Script_CheckUnitInterrupt";
    }
    public void reset() {
        base.reset();
    }
    /// <summary>
    /// Stops at the first failing step and returns its code; otherwise it returns EndArray's code.
    /// </summary>
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// The only data read is ScriptBase's, with no own field to log on failure.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public int getFieldsCount() {
        return 0;
    }
    public void copyFrom(Script_CheckUnitInterrupt other) {
        reset();
        base.copyFrom(other);
    }
}
}

namespace game {
/// <summary>
/// Field-free record; it is told apart from others only by CLASS_ID and CLASS_NAME.
/// </summary>
public class Script_UnitInterrupt : ScriptBase, IMetaStruct {
    public Script_UnitInterrupt() { // default constructor
    }
    /// <summary>
    /// Kept equal to the literal in CLASS_ID().
    /// </summary>
    public static uint STATIC_CLASS_ID = 257226939;

    public uint CLASS_ID() {
        return 257226939;
    }
    public string CLASS_NAME() {
        return "Script_UnitInterrupt";
    }
    public void reset() {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Resets, then reads the base fields; any base error passes up as it is.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public int getFieldsCount() {
        return 0;
    }
    public void copyFrom(Script_UnitInterrupt other) {
        reset();
        base.copyFrom(other);
    }
}
}

namespace game {
/// <summary>
/// Field-free record with the same write and read framing as the other empty records.
/// </summary>
public class Script_UnitWasInterrupted : ScriptBase, IMetaStruct {
    public Script_UnitWasInterrupted() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 98568533;

    public uint CLASS_ID() {
        return 98568533;
    }
    public string CLASS_NAME() {
        return "Script_UnitWasInterrupted";
    }
    public void reset() {
        base.reset();
    }
    /// <summary>
    /// Array of count 0 around the base fields.
    /// </summary>
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Only ScriptBase content is read, after reset.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public int getFieldsCount() {
        return 0;
    }
    public void copyFrom(Script_UnitWasInterrupted other) {
        reset();
        base.copyFrom(other);
    }
}
}

namespace game {
/// <summary>
/// Adds one nested ConfTarget after the base fields.
/// </summary>
public class Script_ClearTarget : ScriptBase, IMetaStruct {
    /// <summary>
    /// Nested target record, written and read as its own inner array.
    /// </summary>
    public ConfTarget target = new ConfTarget();

    public Script_ClearTarget() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 247014324;

    public uint CLASS_ID() {
        return 247014324;
    }
    public string CLASS_NAME() {
        return "Script_ClearTarget";
    }
    public void reset() {
        base.reset();
        // Unlike Script_UnitHeal, reset replaces target with a new ConfTarget every time. After
        // reset, readFields or copyFrom, any outside reference to the old target no longer points
        // at this object's data.
        target = new ConfTarget();
        target.reset();
    }
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        // Calls target.write, so the target appears as a nested array inside this record's array.
        if((err = target.write(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        // Reads into the fresh ConfTarget that reset just created. Failure is logged as
        // Script_ClearTarget.target and returned.
        err = target.read(reader);
        if(err != MetaIoError.SUCCESS) {
            MetaHelper.LogError($"Failed read 'Script_ClearTarget.target', {err}");
            return err;
        }

        return err;
    }
    /// <summary>
    /// The nested target counts as one field.
    /// </summary>
    public int getFieldsCount() {
        return 1;
    }
    public void copyFrom(Script_ClearTarget other) {
        reset();
        base.copyFrom(other);
        // Fills the ConfTarget that reset just created from other.target, rather than taking
        // other's instance.
        target.copyFrom(other.target);
    }
}
}

namespace game {
/// <summary>
/// Field-free record: what it writes and reads is only ScriptBase's part inside an array opened
/// with count 0.
/// </summary>
public class Script_PlayerClearMeAsTarget : ScriptBase, IMetaStruct {
    public Script_PlayerClearMeAsTarget() { // default constructor
    }
    public static uint STATIC_CLASS_ID = 250958053;

    public uint CLASS_ID() {
        return 250958053;
    }
    public string CLASS_NAME() {
        return "Script_PlayerClearMeAsTarget";
    }
    public void reset() {
        base.reset();
    }
    /// <summary>
    /// Same framing as the other records, returning the first code that is not SUCCESS.
    /// </summary>
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Resets, then reads only the base fields.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public int getFieldsCount() {
        return 0;
    }
    /// <summary>
    /// Copies only the ScriptBase part after reset.
    /// </summary>
    public void copyFrom(Script_PlayerClearMeAsTarget other) {
        reset();
        base.copyFrom(other);
    }
}
}

namespace game {
/// <summary>
/// Field-free record handled like the other empty script records.
/// </summary>
public class Script_IsStuck : ScriptBase, IMetaStruct {
    public Script_IsStuck() { // default constructor
    }
    /// <summary>
    /// Kept equal to the literal in CLASS_ID().
    /// </summary>
    public static uint STATIC_CLASS_ID = 205621238;

    public uint CLASS_ID() {
        return 205621238;
    }
    public string CLASS_NAME() {
        return "Script_IsStuck";
    }
    public void reset() {
        base.reset();
    }
    /// <summary>
    /// Writes BeginArray(0), the base fields and EndArray, stopping at the first failure.
    /// </summary>
    public MetaIoError write(IDataWriter writer) {
        MetaIoError err = writer.BeginArray(getFieldsCount());
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = writeFields(writer);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError err = MetaIoError.SUCCESS;
        if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Reads the opener, the base fields through readFields, and the closer, returning the first
    /// failing code.
    /// </summary>
    public MetaIoError read(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }
    
        err = readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        err = reader.EndArray();
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    /// <summary>
    /// Resets first so no earlier state survives, then reads the base fields.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        err = base.readFields(reader);
        if(err != MetaIoError.SUCCESS) {
            return err;
        }

        return err;
    }
    public int getFieldsCount() {
        return 0;
    }
    /// <summary>
    /// Resets, then delegates to ScriptBase, since there are no own fields to copy.
    /// </summary>
    public void copyFrom(Script_IsStuck other) {
        reset();
        base.copyFrom(other);
    }
}
}
