/*
 * Defines serializable script step records, one class per step kind, each extending ScriptBase
 * with a fixed numeric class ID, a class name and zero, one or two fields of its own. Every class
 * follows one pattern: write opens an array sized by getFieldsCount, writeFields emits the
 * ScriptBase fields and then the class's own fields in declaration order, and EndArray closes it;
 * read mirrors this with BeginArray, readFields and EndArray. readFields calls reset first, so
 * fields start at their defaults, and a field not reached because of an earlier error keeps that
 * default. Each call stops at and returns the first MetaIoError that is not SUCCESS, and
 * readFields logs the class and field name when one of the class's own fields fails. copyFrom
 * likewise resets, copies the base part, then each own field.
 */
namespace game {
/// <summary>
/// Step with no fields of its own, so its serialized form and its copies consist only of what
/// ScriptBase writes, reads and copies.
/// </summary>
public class Script_WaitNextFrame : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Holds the same value that CLASS_ID returns; the two are separate literals, so changing one
    /// without the other makes the static and instance IDs disagree.
    /// </summary>
    public static uint STATIC_CLASS_ID = 0x01ef4150;

    public Script_WaitNextFrame() : base()
    {
    }

    public uint CLASS_ID() { return 0x01ef4150; }
    public string CLASS_NAME() { return "Script_WaitNextFrame"; }

    public void reset()
    {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        // getFieldsCount returns 0 here, so the array header announces zero entries even though
        // base.writeFields still writes the ScriptBase fields inside the array.
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // The EndArray result is returned as is, so a failure only when closing the array still
        // reaches the caller.
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // Reached only when the base write succeeded, so err holds SUCCESS at this point.
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        // BeginArray must succeed before any field is read; on failure nothing is reset or read.
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Resetting before reading keeps a reused instance from carrying values from an earlier
        // read; here that only reaches base.reset.
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public int getFieldsCount()
    {
        // Counts only fields declared in this class; base fields are not included in the number.
        int count = 0;
        return count;
    }
    public void copyFrom(Script_WaitNextFrame other)
    {
        // reset runs before base.copyFrom, so the base part is cleared and then overwritten from
        // other.
        reset();
        base.copyFrom(other);
    }
}


/// <summary>
/// Step holding a single ConfRange, range_ms, which is serialized through its own write and read
/// methods right after the ScriptBase fields.
/// </summary>
public class Script_WaitRandom : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Mirrors the literal returned by CLASS_ID below; keep both equal.
    /// </summary>
    public static uint STATIC_CLASS_ID = 0x0d42a242;

    public Script_WaitRandom() : base()
    {
    }

    public uint CLASS_ID() { return 0x0d42a242; }
    public string CLASS_NAME() { return "Script_WaitRandom"; }

    /// <summary>
    /// Created at declaration and replaced by a new instance on every reset, so code holding an
    /// earlier reference keeps an object that later reads and copies no longer touch.
    /// </summary>
    public ConfRange range_ms = new ConfRange(); 

    public void reset()
    {
        base.reset();
        // A new ConfRange is allocated rather than the existing one cleared, and it is then reset
        // to its own defaults.
        range_ms = new ConfRange();
        range_ms.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // range_ms is written after the base fields; readFields must read it at the same position,
        // or every later value shifts.
        if ((err = range_ms.write(writer)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Because reset swaps range_ms for a fresh object, the range_ms.read below fills that new
        // object.
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = range_ms.read(reader)) != MetaIoError.SUCCESS) {
            // Only this field's failure is logged, with the error value appended; a base read
            // error is returned above without a message from this class.
            core.MetaHelper.LogError("Failed read 'Script_WaitRandom.range_ms', "+err);
            return err;
        }
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        // One increment per own field: 0 becomes 1 for range_ms, so the header declares 1.
        ++count;
        return count;
    }
    public void copyFrom(Script_WaitRandom other)
    {
        // After reset, range_ms is a fresh instance, so the copy lands in an object not shared
        // with other.range_ms; a null other ends in an exception no later than the read of
        // other.range_ms.
        reset();
        base.copyFrom(other);
        range_ms.copyFrom(other.range_ms);
    }
}


/// <summary>
/// Step with no own fields, identical in behaviour to Script_WaitNextFrame apart from its class ID
/// and name.
/// </summary>
public class Script_WaitFrame : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x0854ece8;

    public Script_WaitFrame() : base()
    {
    }

    public uint CLASS_ID() { return 0x0854ece8; }
    public string CLASS_NAME() { return "Script_WaitFrame"; }

    public void reset()
    {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // getFieldsCount is 0, so the header declares no own entries around the base fields.
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Clears the base part before base.readFields fills it.
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        return count;
    }
    public void copyFrom(Script_WaitFrame other)
    {
        reset();
        // Only the base part is copied, since this class adds nothing to copy.
        base.copyFrom(other);
    }
}


/// <summary>
/// Step with no own fields; write, read and copyFrom only delegate to ScriptBase inside the array
/// framing.
/// </summary>
public class Script_StateChanged : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x0ad37550;

    public Script_StateChanged() : base()
    {
    }

    /// <summary>
    /// CLASS_ID and CLASS_NAME return constants and do not depend on instance state.
    /// </summary>
    public uint CLASS_ID() { return 0x0ad37550; }
    public string CLASS_NAME() { return "Script_StateChanged"; }

    public void reset()
    {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        // A base read error is passed up unchanged and unlogged here.
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        return count;
    }
    public void copyFrom(Script_StateChanged other)
    {
        reset();
        base.copyFrom(other);
    }
}


/// <summary>
/// Step carrying one EnumScriptState value, stored on the wire as a 32-bit signed integer after the
/// base fields.
/// </summary>
public class Script_StateIs : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x092a6826;

    public Script_StateIs() : base()
    {
    }

    public uint CLASS_ID() { return 0x092a6826; }
    public string CLASS_NAME() { return "Script_StateIs"; }

    /// <summary>
    /// Has no initializer, so a new instance starts at the enum's zero value until reset sets NONE.
    /// </summary>
    public EnumScriptState state; 

    public void reset()
    {
        base.reset();
        // NONE is the value a read leaves in place when reading state fails.
        state = EnumScriptState.NONE;
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // The enum is cast to int for writing; readFields casts it back after ReadI32.
        if ((err = writer.WriteI32((int)state)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        // ReadI32 takes an int by ref, and an enum field cannot be passed as a ref int, so the
        // value goes through this local.
        var state_tmp=0;
        if ((err = reader.ReadI32(ref state_tmp)) != MetaIoError.SUCCESS) {
            core.MetaHelper.LogError("Failed read 'Script_StateIs.state', "+err);
            return err;
        }
        // The cast accepts any integer, including ones that match no named EnumScriptState member;
        // state is assigned only after a successful read.
        state = (EnumScriptState)state_tmp;
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        // One own field, so 0 becomes 1.
        ++count;
        return count;
    }
    public void copyFrom(Script_StateIs other)
    {
        // If other is this instance, reset sets state to NONE before it is copied, so the copy
        // ends with NONE rather than the previous value.
        reset();
        base.copyFrom(other);
        state = other.state;
    }
}


/// <summary>
/// Step carrying two EnumScriptState values, state and provided, each stored as a 32-bit signed
/// integer in that order.
/// </summary>
public class Script_StateSet : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x0a27664c;

    public Script_StateSet() : base()
    {
    }

    public uint CLASS_ID() { return 0x0a27664c; }
    public string CLASS_NAME() { return "Script_StateSet"; }

    /// <summary>
    /// Written first, read first.
    /// </summary>
    public EnumScriptState state; 
    /// <summary>
    /// Written and read after state; both default to NONE on reset.
    /// </summary>
    public EnumScriptState provided; 

    public void reset()
    {
        base.reset();
        state = EnumScriptState.NONE;
        provided = EnumScriptState.NONE;
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // state is written before provided, and readFields reads them in the same order; swapping
        // either side exchanges the two values without any error.
        if ((err = writer.WriteI32((int)state)) != MetaIoError.SUCCESS) return err;
        if ((err = writer.WriteI32((int)provided)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        var state_tmp=0;
        // If this read fails, provided is never read and stays NONE from reset.
        if ((err = reader.ReadI32(ref state_tmp)) != MetaIoError.SUCCESS) {
            core.MetaHelper.LogError("Failed read 'Script_StateSet.state', "+err);
            return err;
        }
        state = (EnumScriptState)state_tmp;
        // Same int-local pattern as state, because ReadI32 needs an int by ref.
        var provided_tmp=0;
        if ((err = reader.ReadI32(ref provided_tmp)) != MetaIoError.SUCCESS) {
            core.MetaHelper.LogError("Failed read 'Script_StateSet.provided', "+err);
            return err;
        }
        // As with state, any integer is cast without checking it against the named members.
        provided = (EnumScriptState)provided_tmp;
        return err;
    }
    public int getFieldsCount()
    {
        // Two increments for state and provided: 0 → 1 → 2, so the header declares 2.
        int count = 0;
        ++count;
        ++count;
        return count;
    }
    public void copyFrom(Script_StateSet other)
    {
        // reset clears both enums before base.copyFrom and the two assignments, so each ends with
        // other's value.
        reset();
        base.copyFrom(other);
        state = other.state;
        provided = other.provided;
    }
}


/// <summary>
/// Step with no own fields; its data is only what ScriptBase provides.
/// </summary>
public class Script_SetTargetForeground : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x0ede8d70;

    public Script_SetTargetForeground() : base()
    {
    }

    public uint CLASS_ID() { return 0x0ede8d70; }
    public string CLASS_NAME() { return "Script_SetTargetForeground"; }

    public void reset()
    {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // EndArray closes the array opened with a count of 0.
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Clears the base part so a failed base read leaves defaults rather than stale values.
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        return count;
    }
    public void copyFrom(Script_SetTargetForeground other)
    {
        reset();
        base.copyFrom(other);
    }
}


/// <summary>
/// Step with no own fields, serialized and copied purely through ScriptBase.
/// </summary>
public class Script_TargetIsForeground : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x0ff78aae;

    public Script_TargetIsForeground() : base()
    {
    }

    public uint CLASS_ID() { return 0x0ff78aae; }
    public string CLASS_NAME() { return "Script_TargetIsForeground"; }

    public void reset()
    {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // Framing is the same as every other class here: header, base fields, close.
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        // The base reader consumes exactly the values base.writeFields produced.
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        return count;
    }
    public void copyFrom(Script_TargetIsForeground other)
    {
        reset();
        base.copyFrom(other);
    }
}


/// <summary>
/// Step with no own fields, serialized and copied purely through ScriptBase.
/// </summary>
public class Script_PlayerTeleportSentinel : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x00f3e289;

    public Script_PlayerTeleportSentinel() : base()
    {
    }

    public uint CLASS_ID() { return 0x00f3e289; }
    public string CLASS_NAME() { return "Script_PlayerTeleportSentinel"; }

    public void reset()
    {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // Returns the close result directly, as every write here does.
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        // Only the base part is read; no own field follows.
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        return count;
    }
    public void copyFrom(Script_PlayerTeleportSentinel other)
    {
        reset();
        base.copyFrom(other);
    }
}


/// <summary>
/// Step with no own fields, serialized and copied purely through ScriptBase.
/// </summary>
public class Script_PlayerCameraSentinel : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x0cdc7c0c;

    public Script_PlayerCameraSentinel() : base()
    {
    }

    public uint CLASS_ID() { return 0x0cdc7c0c; }
    public string CLASS_NAME() { return "Script_PlayerCameraSentinel"; }

    public void reset()
    {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // The array holds only the base fields, under a header declaring 0.
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        return count;
    }
    public void copyFrom(Script_PlayerCameraSentinel other)
    {
        reset();
        // base.copyFrom overwrites the base part that reset has just cleared.
        base.copyFrom(other);
    }
}


/// <summary>
/// Step with no own fields, serialized and copied purely through ScriptBase.
/// </summary>
public class Script_IsUnit : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x09881f66;

    public Script_IsUnit() : base()
    {
    }

    public uint CLASS_ID() { return 0x09881f66; }
    public string CLASS_NAME() { return "Script_IsUnit"; }

    public void reset()
    {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // A failure inside writeFields stops the write before EndArray, leaving the array unclosed
        // on the writer.
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        // A base read error is returned to read, which then skips EndArray.
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        return count;
    }
    public void copyFrom(Script_IsUnit other)
    {
        reset();
        base.copyFrom(other);
    }
}


/// <summary>
/// Step with one float, duration, written after the base fields; it defaults to 3.
/// </summary>
public class Script_UnitDie : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x00188a04;

    public Script_UnitDie() : base()
    {
    }

    public uint CLASS_ID() { return 0x00188a04; }
    public string CLASS_NAME() { return "Script_UnitDie"; }

    /// <summary>
    /// The initial value 3 is repeated in reset; both places must change together so a new instance
    /// and a reset one agree.
    /// </summary>
    public float duration = 3; 

    public void reset()
    {
        base.reset();
        duration = 3;
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // Written as a float with WriteFloat; readFields uses ReadFloat at the same position.
        if ((err = writer.WriteFloat(duration)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        // ReadFloat writes straight into the field through ref, with no local; reset has already
        // set it to 3 before this read.
        if ((err = reader.ReadFloat(ref duration)) != MetaIoError.SUCCESS) {
            core.MetaHelper.LogError("Failed read 'Script_UnitDie.duration', "+err);
            return err;
        }
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        // One own field, so 0 becomes 1.
        ++count;
        return count;
    }
    public void copyFrom(Script_UnitDie other)
    {
        reset();
        base.copyFrom(other);
        // A plain value copy; the reset before it only matters for the base part.
        duration = other.duration;
    }
}


/// <summary>
/// Step with no own fields, serialized and copied purely through ScriptBase.
/// </summary>
public class Script_UnitUpdateAttackNavPath : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x0b15eb6f;

    public Script_UnitUpdateAttackNavPath() : base()
    {
    }

    public uint CLASS_ID() { return 0x0b15eb6f; }
    public string CLASS_NAME() { return "Script_UnitUpdateAttackNavPath"; }

    public void reset()
    {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // The array holds only the base fields, under a header declaring 0.
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        // Only the base part is read after reset.
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        return count;
    }
    public void copyFrom(Script_UnitUpdateAttackNavPath other)
    {
        reset();
        base.copyFrom(other);
    }
}


/// <summary>
/// Step with one byte, fully_in_bounds, written as an unsigned 8-bit value and defaulting to 1.
/// </summary>
public class Script_UpdateGoToViewNavPath : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x0c48753a;

    public Script_UpdateGoToViewNavPath() : base()
    {
    }

    public uint CLASS_ID() { return 0x0c48753a; }
    public string CLASS_NAME() { return "Script_UpdateGoToViewNavPath"; }

    /// <summary>
    /// Any value from 0 to 255 can come back from a read; nothing here narrows it to 0 or 1.
    /// </summary>
    public byte fully_in_bounds = 1; 

    public void reset()
    {
        base.reset();
        // Restores the same default of 1 that the declaration sets.
        fully_in_bounds = 1;
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // Written with WriteU8, matching the ReadU8 in readFields.
        if ((err = writer.WriteU8(fully_in_bounds)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        // Reads straight into the field through ref after reset has set it to 1.
        if ((err = reader.ReadU8(ref fully_in_bounds)) != MetaIoError.SUCCESS) {
            core.MetaHelper.LogError("Failed read 'Script_UpdateGoToViewNavPath.fully_in_bounds', "+err);
            return err;
        }
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        ++count;
        return count;
    }
    public void copyFrom(Script_UpdateGoToViewNavPath other)
    {
        reset();
        base.copyFrom(other);
        // A plain byte copy.
        fully_in_bounds = other.fully_in_bounds;
    }
}


/// <summary>
/// Step holding a single ConfPosition, pos, serialized through its own write and read methods after
/// the ScriptBase fields.
/// </summary>
public class Script_UpdateGoToNonSpawnNavPath : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x0b7bbe53;

    public Script_UpdateGoToNonSpawnNavPath() : base()
    {
    }

    public uint CLASS_ID() { return 0x0b7bbe53; }
    public string CLASS_NAME() { return "Script_UpdateGoToNonSpawnNavPath"; }

    /// <summary>
    /// Created at declaration and replaced by a new instance on every reset, as range_ms is in
    /// Script_WaitRandom, so earlier references stop being updated.
    /// </summary>
    public ConfPosition pos = new ConfPosition(); 

    public void reset()
    {
        base.reset();
        // A fresh ConfPosition is allocated, then reset to its own defaults.
        pos = new ConfPosition();
        pos.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // pos is written after the base fields, and readFields reads it at the same position.
        if ((err = pos.write(writer)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        // Fills the ConfPosition that reset just allocated; on failure the error is logged with
        // the field name and returned.
        if ((err = pos.read(reader)) != MetaIoError.SUCCESS) {
            core.MetaHelper.LogError("Failed read 'Script_UpdateGoToNonSpawnNavPath.pos', "+err);
            return err;
        }
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        // One own field, so 0 becomes 1.
        ++count;
        return count;
    }
    public void copyFrom(Script_UpdateGoToNonSpawnNavPath other)
    {
        reset();
        base.copyFrom(other);
        // After reset, pos is a fresh instance, so the copy goes into an object not shared with
        // other.pos.
        pos.copyFrom(other.pos);
    }
}


/// <summary>
/// Step holding a ConfVarName and a float time_threshold, written in that order after the
/// ScriptBase fields; time_threshold defaults to 1.
/// </summary>
public class Script_UpdateNavPathFromVar : ScriptBase, IMetaStruct
{
    public static uint STATIC_CLASS_ID = 0x01663f43;

    public Script_UpdateNavPathFromVar() : base()
    {
    }

    public uint CLASS_ID() { return 0x01663f43; }
    public string CLASS_NAME() { return "Script_UpdateNavPathFromVar"; }

    /// <summary>
    /// The @ prefix lets the C# keyword var serve as the field name; the log message in readFields
    /// calls it 'var'.
    /// </summary>
    public ConfVarName @var = new ConfVarName(); 
    /// <summary>
    /// Its default of 1 is repeated in reset; both must change together.
    /// </summary>
    public float time_threshold = 1; 

    public void reset()
    {
        base.reset();
        // Unlike range_ms and pos in the classes above, @var is reset in place and only allocated
        // when null, so an existing reference to it stays the object that later reads and copies
        // fill.
        if (@var == null) @var = new ConfVarName();
        @var.reset();
        time_threshold = 1;
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) return err;
        if ((err = writeFields(writer)) != MetaIoError.SUCCESS) return err;
        return writer.EndArray();
    }
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
        // @var goes first and time_threshold second; readFields keeps this order.
        if ((err = @var.write(writer)) != MetaIoError.SUCCESS) return err;
        if ((err = writer.WriteFloat(time_threshold)) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err;
        if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) return err;
        if ((err = readFields(reader)) != MetaIoError.SUCCESS) return err;
        if ((err = reader.EndArray()) != MetaIoError.SUCCESS) return err;
        return err;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        reset();
        if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
        // Reads into the same @var object that reset cleared; if this fails, time_threshold is not
        // read and stays 1.
        if ((err = @var.read(reader)) != MetaIoError.SUCCESS) {
            core.MetaHelper.LogError("Failed read 'Script_UpdateNavPathFromVar.var', "+err);
            return err;
        }
        // Reads straight into the field through ref, after reset has set it to 1.
        if ((err = reader.ReadFloat(ref time_threshold)) != MetaIoError.SUCCESS) {
            core.MetaHelper.LogError("Failed read 'Script_UpdateNavPathFromVar.time_threshold', "+err);
            return err;
        }
        return err;
    }
    public int getFieldsCount()
    {
        int count = 0;
        // Two own fields, @var and time_threshold: 0 → 1 → 2, so the header declares 2.
        ++count;
        ++count;
        return count;
    }
    public void copyFrom(Script_UpdateNavPathFromVar other)
    {
        reset();
        base.copyFrom(other);
        // Copies into the existing @var object rather than replacing it; if other is this
        // instance, reset has already cleared @var and time_threshold, so both end at their
        // defaults.
        @var.copyFrom(other.@var);
        time_threshold = other.time_threshold;
    }
}


} // Close namespace game
