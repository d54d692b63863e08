/*
 * Defines script-step records. Each is a ScriptBase subclass implementing IMetaStruct that stores
 * a few parameters and can write, read, reset and copy them. write opens an array through
 * IDataWriter, lets writeFields emit the ScriptBase fields first and then the class's own fields
 * in declaration order, and closes the array. read mirrors this through IDataReader, so the field
 * order on both sides must stay identical. readFields calls reset before reading, so a record is
 * rebuilt from defaults rather than merged with what it held, and every step stops at the first
 * MetaIoError other than SUCCESS. Nested records (ConfTarget, ConfVarName, ConfColor, ItemAmount)
 * go through their own write, read and copyFrom.
 */
using msgpack;
using MetaUtil;

using System.Collections.Generic;

namespace game {
/// <summary>
/// Holds two strings, action and trigger, serialized in that order after whatever ScriptBase
/// writes.
/// </summary>
public class Script_AnimIsBeingPlayed : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 245180009; }
    /// <summary>
    /// Static copy of the identifier CLASS_ID returns, readable without an instance. Changing one
    /// number without the other would make the two disagree.
    /// </summary>
    public static uint STATIC_CLASS_ID = 245180009;
    public string CLASS_NAME() { return "Script_AnimIsBeingPlayed"; }
    public string action = string.Empty;
    public string trigger = string.Empty;
    public Script_AnimIsBeingPlayed() {
    }

    /// <summary>
    /// Calls base.reset first so the ScriptBase fields return to their defaults as well, then
    /// empties both strings. readFields and copyFrom both begin with this call.
    /// </summary>
    public void reset() {
        base.reset();
        action = string.Empty;
        trigger = string.Empty;
    }

    /// <summary>
    /// Wraps writeFields in an array whose declared length comes from getFieldsCount. If BeginArray
    /// or writeFields fails, that error is returned at once and EndArray is never written.
    /// </summary>
    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        // Base fields are written first. read relies on exactly this order, so reordering a line
        // here or in readFields shifts every later value onto the wrong field.
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteString(action)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteString(trigger)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    /// <summary>
    /// Expects the shape produced by write: BeginArray, the fields via readFields, then EndArray.
    /// Each step returns its error immediately if it is not SUCCESS.
    /// </summary>
    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        // reset runs before anything is read, so a reused instance keeps nothing from earlier
        // contents. If trigger then fails to read, action holds the value just read and trigger
        // stays empty.
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        var errreadaction = reader.ReadString(ref action);
        result = errreadaction;
        if (errreadaction != MetaIoError.SUCCESS) {
            // Logs the failing field name together with the error code before passing the code up.
            // A failure inside base.readFields is returned above without a log line from this
            // class.
            MetaHelper.LogError("Failed read 'Script_AnimIsBeingPlayed.action', " + result);
            return result;
        }
        var errreadtrigger = reader.ReadString(ref trigger);
        result = errreadtrigger;
        if (errreadtrigger != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_AnimIsBeingPlayed.trigger', " + result);
            return result;
        }
        return result;
    }

    /// <summary>
    /// Counts only action and trigger, not the ScriptBase fields. write uses it as the declared
    /// length of the outer array.
    /// </summary>
    public int getFieldsCount() { return 2; }

    /// <summary>
    /// Order is reset, then base.copyFrom, then the own fields. Strings are assigned by reference,
    /// which gives an independent copy in effect because C# strings cannot be changed in place.
    /// </summary>
    public void copyFrom(Script_AnimIsBeingPlayed other) {
        reset();
        base.copyFrom(other);
        action = other.action;
        trigger = other.trigger;
    }

}

/// <summary>
/// Pairs a name string with a float val, serialized in that order after the ScriptBase fields.
/// </summary>
public class Script_SetAnimParam : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 94361350; }
    public static uint STATIC_CLASS_ID = 94361350;
    public string CLASS_NAME() { return "Script_SetAnimParam"; }
    public string name = string.Empty;
    public float val = 0f;
    public Script_SetAnimParam() {
    }

    /// <summary>
    /// Restores name to empty and val to 0 after resetting the base part.
    /// </summary>
    public void reset() {
        base.reset();
        name = string.Empty;
        val = 0f;
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteString(name)) != MetaIoError.SUCCESS) return result;
        // val is written with WriteFloat, so readFields must read it with ReadFloat at the same
        // position or the stream falls out of step.
        if ((result = writer.WriteFloat(val)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        // Clears all fields first. If name reads but val fails, name keeps the string just read
        // and val stays 0 from reset.
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        var errreadname = reader.ReadString(ref name);
        result = errreadname;
        if (errreadname != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_SetAnimParam.name', " + result);
            return result;
        }
        var errreadval = reader.ReadFloat(ref val);
        result = errreadval;
        if (errreadval != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_SetAnimParam.val', " + result);
            return result;
        }
        return result;
    }

    /// <summary>
    /// Two own fields, name and val. ScriptBase fields are not included in this count.
    /// </summary>
    public int getFieldsCount() { return 2; }

    /// <summary>
    /// Both own fields are a string and a float, so plain assignment leaves the copy independent of
    /// other.
    /// </summary>
    public void copyFrom(Script_SetAnimParam other) {
        reset();
        base.copyFrom(other);
        name = other.name;
        val = other.val;
    }

}

/// <summary>
/// Holds a parameter name, a comparison operator and a float. op travels as a 32-bit integer on
/// both the write and the read side.
/// </summary>
public class Script_CheckAnimParam : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 265232330; }
    public static uint STATIC_CLASS_ID = 265232330;
    public string CLASS_NAME() { return "Script_CheckAnimParam"; }
    public string name = string.Empty;
    /// <summary>
    /// Defaults to EQ, and reset restores that default.
    /// </summary>
    public EnumCompareOp op = EnumCompareOp.EQ;
    public float val = 0f;
    public Script_CheckAnimParam() {
    }

    public void reset() {
        base.reset();
        name = string.Empty;
        op = EnumCompareOp.EQ;
        val = 0f;
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteString(name)) != MetaIoError.SUCCESS) return result;
        // The enum is cast to int, so the stored value is each member's number. Renumbering
        // EnumCompareOp would change the meaning of data already written.
        if ((result = writer.WriteI32((int)op)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteFloat(val)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        var errreadname = reader.ReadString(ref name);
        result = errreadname;
        if (errreadname != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_CheckAnimParam.name', " + result);
            return result;
        }
        // Reads into a temporary int because ReadI32 takes an int by ref, not the enum type.
        int opAsInt = 0;
        var errreadop = reader.ReadI32(ref opAsInt);
        result = errreadop;
        if (errreadop != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_CheckAnimParam.op', " + result);
            return result;
        }
        // A C# enum cast does not check the range, so an integer with no matching member is kept
        // in op as it is.
        op = (EnumCompareOp)opAsInt;
        var errreadval = reader.ReadFloat(ref val);
        result = errreadval;
        if (errreadval != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_CheckAnimParam.val', " + result);
            return result;
        }
        return result;
    }

    /// <summary>
    /// Three own fields: name, op and val.
    /// </summary>
    public int getFieldsCount() { return 3; }

    /// <summary>
    /// Copies the enum by value alongside the string and float, after reset and base.copyFrom.
    /// </summary>
    public void copyFrom(Script_CheckAnimParam other) {
        reset();
        base.copyFrom(other);
        name = other.name;
        op = other.op;
        val = other.val;
    }

}

/// <summary>
/// Holds a nested ConfTarget and a weapon-type enum. target is serialized through its own write and
/// read at its position in this record's array.
/// </summary>
public class Script_CheckWeaponType : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 109140925; }
    public static uint STATIC_CLASS_ID = 109140925;
    public string CLASS_NAME() { return "Script_CheckWeaponType"; }
    public ConfTarget target = new ConfTarget();
    public EnumWeaponType type = EnumWeaponType.NONE;
    public Script_CheckWeaponType() {
    }

    public void reset() {
        base.reset();
        // Replaces target with a new instance rather than clearing the existing one. Any other
        // holder of the old ConfTarget reference is therefore no longer linked to this record
        // after a reset, read or copy.
        target = new ConfTarget();
        target.reset();
        type = EnumWeaponType.NONE;
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        // target.write emits the whole nested record at this position. It counts as a single entry
        // in getFieldsCount.
        if ((result = target.write(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteI32((int)type)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        // target was created fresh by reset just above, so this read fills a new object.
        var errreadtarget = target.read(reader);
        result = errreadtarget;
        if (errreadtarget != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_CheckWeaponType.target', " + result);
            return result;
        }
        // The enum arrives as a plain int and is cast only after the read succeeds. On failure,
        // type keeps NONE from reset.
        int typeAsInt = 0;
        var errreadtype = reader.ReadI32(ref typeAsInt);
        result = errreadtype;
        if (errreadtype != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_CheckWeaponType.type', " + result);
            return result;
        }
        // No range check: an integer with no EnumWeaponType member is stored unchanged.
        type = (EnumWeaponType)typeAsInt;
        return result;
    }

    public int getFieldsCount() { return 2; }

    public void copyFrom(Script_CheckWeaponType other) {
        reset();
        base.copyFrom(other);
        // Copies into the ConfTarget that reset just created, so the two records never share one
        // target object.
        target.copyFrom(other.target);
        type = other.type;
    }

}

/// <summary>
/// Carries one string, name, after the ScriptBase fields.
/// </summary>
public class Script_WaitAnimEvent : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 135946388; }
    public static uint STATIC_CLASS_ID = 135946388;
    public string CLASS_NAME() { return "Script_WaitAnimEvent"; }
    public string name = string.Empty;
    public Script_WaitAnimEvent() {
    }

    public void reset() {
        base.reset();
        name = string.Empty;
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteString(name)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    /// <summary>
    /// reset empties name first, so a failed read leaves it empty rather than holding an older
    /// value.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        var errreadname = reader.ReadString(ref name);
        result = errreadname;
        if (errreadname != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_WaitAnimEvent.name', " + result);
            return result;
        }
        return result;
    }

    /// <summary>
    /// One own field, name.
    /// </summary>
    public int getFieldsCount() { return 1; }

    public void copyFrom(Script_WaitAnimEvent other) {
        reset();
        base.copyFrom(other);
        name = other.name;
    }

}

/// <summary>
/// Same layout as Script_CheckAnimParam: name, then op as a 32-bit integer, then val as a float.
/// </summary>
public class Script_WaitAnimParam : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 122558138; }
    public static uint STATIC_CLASS_ID = 122558138;
    public string CLASS_NAME() { return "Script_WaitAnimParam"; }
    public string name = string.Empty;
    public EnumCompareOp op = EnumCompareOp.EQ;
    public float val = 0f;
    public Script_WaitAnimParam() {
    }

    public void reset() {
        base.reset();
        name = string.Empty;
        op = EnumCompareOp.EQ;
        val = 0f;
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteString(name)) != MetaIoError.SUCCESS) return result;
        // Writes the enum's numeric value, so reading it back depends on EnumCompareOp keeping its
        // numbering.
        if ((result = writer.WriteI32((int)op)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteFloat(val)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        var errreadname = reader.ReadString(ref name);
        result = errreadname;
        if (errreadname != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_WaitAnimParam.name', " + result);
            return result;
        }
        // Temporary int for ReadI32. op keeps EQ from reset if this read fails.
        int opAsInt = 0;
        var errreadop = reader.ReadI32(ref opAsInt);
        result = errreadop;
        if (errreadop != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_WaitAnimParam.op', " + result);
            return result;
        }
        // Cast without a range check, as elsewhere in these records.
        op = (EnumCompareOp)opAsInt;
        var errreadval = reader.ReadFloat(ref val);
        result = errreadval;
        if (errreadval != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_WaitAnimParam.val', " + result);
            return result;
        }
        return result;
    }

    /// <summary>
    /// Three own fields: name, op and val.
    /// </summary>
    public int getFieldsCount() { return 3; }

    public void copyFrom(Script_WaitAnimParam other) {
        reset();
        base.copyFrom(other);
        name = other.name;
        op = other.op;
        val = other.val;
    }

}

/// <summary>
/// Holds a name, a nested ConfVarName and an integer mode, serialized in that order.
/// </summary>
public class Script_AnimParam2Var : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 138815885; }
    public static uint STATIC_CLASS_ID = 138815885;
    public string CLASS_NAME() { return "Script_AnimParam2Var"; }
    public string name = string.Empty;
    public ConfVarName var = new ConfVarName();
    public int mode = 0;
    public Script_AnimParam2Var() {
    }

    public void reset() {
        base.reset();
        name = string.Empty;
        // Unlike target and color in other records, var is reused: it is recreated only if null,
        // otherwise cleared in place. References to it held elsewhere stay valid but see the
        // cleared contents.
        if (var == null) var = new ConfVarName();
        var.reset();
        mode = 0;
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteString(name)) != MetaIoError.SUCCESS) return result;
        // var.write emits the nested record between name and mode. It is one entry in the count of
        // three.
        if ((result = var.write(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteI32(mode)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        var errreadname = reader.ReadString(ref name);
        result = errreadname;
        if (errreadname != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_AnimParam2Var.name', " + result);
            return result;
        }
        // Reads into the same var instance that reset just cleared.
        var errreadvar = var.read(reader);
        result = errreadvar;
        if (errreadvar != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_AnimParam2Var.var', " + result);
            return result;
        }
        // mode is read straight into the field because it is already an int. No range or allowed
        // value is checked here.
        var errreadmode = reader.ReadI32(ref mode);
        result = errreadmode;
        if (errreadmode != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_AnimParam2Var.mode', " + result);
            return result;
        }
        return result;
    }

    public int getFieldsCount() { return 3; }

    public void copyFrom(Script_AnimParam2Var other) {
        reset();
        base.copyFrom(other);
        name = other.name;
        // copyFrom into the existing var keeps this record's instance separate from other.var
        // instead of sharing it.
        var.copyFrom(other.var);
        mode = other.mode;
    }

}

/// <summary>
/// Carries a single name string after the ScriptBase fields.
/// </summary>
public class Script_CheckAnimParamExists : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 261185434; }
    public static uint STATIC_CLASS_ID = 261185434;
    public string CLASS_NAME() { return "Script_CheckAnimParamExists"; }
    public string name = string.Empty;
    public Script_CheckAnimParamExists() {
    }

    public void reset() {
        base.reset();
        name = string.Empty;
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteString(name)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    /// <summary>
    /// Clears name through reset, then reads it. If the read fails, name stays empty.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        var errreadname = reader.ReadString(ref name);
        result = errreadname;
        if (errreadname != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_CheckAnimParamExists.name', " + result);
            return result;
        }
        return result;
    }

    public int getFieldsCount() { return 1; }

    public void copyFrom(Script_CheckAnimParamExists other) {
        reset();
        base.copyFrom(other);
        name = other.name;
    }

}

/// <summary>
/// Adds no fields of its own. Every method only passes through to ScriptBase inside this record's
/// array handling.
/// </summary>
public class Script_EnsureSameWeapon : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 20292257; }
    public static uint STATIC_CLASS_ID = 20292257;
    public string CLASS_NAME() { return "Script_EnsureSameWeapon"; }
    public Script_EnsureSameWeapon() {
    }

    public void reset() {
        base.reset();
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    /// <summary>
    /// Only the base part is read. The reset call still clears the ScriptBase fields before the
    /// read.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        return result;
    }

    /// <summary>
    /// Zero own fields, so write declares an array length of 0 even though writeFields still writes
    /// the base fields inside it.
    /// </summary>
    public int getFieldsCount() { return 0; }

    public void copyFrom(Script_EnsureSameWeapon other) {
        reset();
        base.copyFrom(other);
    }

}

/// <summary>
/// Holds a prefab string, an integer use_color value and a nested ConfColor, serialized in that
/// order.
/// </summary>
public class Script_KeepWeaponTrail : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 34914105; }
    public static uint STATIC_CLASS_ID = 34914105;
    public string CLASS_NAME() { return "Script_KeepWeaponTrail"; }
    public string prefab = string.Empty;
    /// <summary>
    /// Kept and serialized as a plain int. color is written and read whatever this value is.
    /// </summary>
    public int use_color = 0;
    public ConfColor color = new ConfColor();
    public Script_KeepWeaponTrail() {
    }

    public void reset() {
        base.reset();
        prefab = string.Empty;
        use_color = 0;
        // reset builds a new ConfColor and then resets it, so the earlier color object is detached
        // from this record.
        color = new ConfColor();
        color.reset();
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteString(prefab)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteI32(use_color)) != MetaIoError.SUCCESS) return result;
        // color is written last as a nested record through its own write.
        if ((result = color.write(writer)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        var errreadprefab = reader.ReadString(ref prefab);
        result = errreadprefab;
        if (errreadprefab != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_KeepWeaponTrail.prefab', " + result);
            return result;
        }
        // use_color is read directly into the field. If it fails, prefab already holds its read
        // value and color is still the fresh default.
        var errreaduse_color = reader.ReadI32(ref use_color);
        result = errreaduse_color;
        if (errreaduse_color != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_KeepWeaponTrail.use_color', " + result);
            return result;
        }
        // Reads into the ConfColor that reset just created.
        var errreadcolor = color.read(reader);
        result = errreadcolor;
        if (errreadcolor != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_KeepWeaponTrail.color', " + result);
            return result;
        }
        return result;
    }

    public int getFieldsCount() { return 3; }

    public void copyFrom(Script_KeepWeaponTrail other) {
        reset();
        base.copyFrom(other);
        prefab = other.prefab;
        use_color = other.use_color;
        // Copies into the new ConfColor from reset, so no color object is shared with other.
        color.copyFrom(other.color);
    }

}

/// <summary>
/// Holds an unsigned revive value, a list of ItemAmount entries and an integer start_angle_idx. The
/// list is serialized as a nested array between the two scalars.
/// </summary>
public class Script_DropLoot : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 178763838; }
    public static uint STATIC_CLASS_ID = 178763838;
    public string CLASS_NAME() { return "Script_DropLoot"; }
    public uint revive = 0;
    public List<ItemAmount> force_items = new List<ItemAmount>();
    public int start_angle_idx = 0;
    public Script_DropLoot() {
    }

    public void reset() {
        base.reset();
        revive = 0;
        // Keeps the same list object and empties it, creating a new list only if the field is
        // null.
        if (force_items == null) force_items = new List<ItemAmount>();
        force_items.Clear();
        start_angle_idx = 0;
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteU32(revive)) != MetaIoError.SUCCESS) return result;
        // A null list is written as an empty array, so a reader always finds an array at this
        // position.
        if ((result = writer.BeginArray(force_items == null ? 0 : force_items.Count)) != MetaIoError.SUCCESS) return result;
        // Each entry writes itself through ItemAmount.write. The first failure returns, leaving
        // the nested array unclosed.
        for (var idx_force_items = 0 ; force_items != null && idx_force_items < force_items.Count; ++idx_force_items) {
            if ((result = force_items[idx_force_items].write(writer)) != MetaIoError.SUCCESS) return result;
        }
        // Closes the nested array before start_angle_idx, matching the EndArray call in
        // readFields.
        if ((result = writer.EndArray()) != MetaIoError.SUCCESS) return result;
        if ((result = writer.WriteI32(start_angle_idx)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        var errreadrevive = reader.ReadU32(ref revive);
        result = errreadrevive;
        if (errreadrevive != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_DropLoot.revive', " + result);
            return result;
        }
        // force_items is read as its own nested array: BeginArray, GetArraySize, one
        // ItemAmount.read per element, then EndArray.
        var errbegin_force_items = reader.BeginArray();
        result = errbegin_force_items;
        if (errbegin_force_items != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_DropLoot.force_items.BeginArray', " + result);
            return result;
        }
        int tmpforce_itemsCount = 0;
        // The element count comes from the reader. A failure here is returned without a log line.
        result = reader.GetArraySize(ref tmpforce_itemsCount);
        if (result != MetaIoError.SUCCESS) return result;
        // Grows capacity once before the loop and never shrinks it. For example, a list of
        // capacity 4 reading 10 items gets capacity 10 first, while reading 3 leaves it at 4. A
        // count of 0 or less changes nothing and skips the loop.
        if (force_items.Capacity < tmpforce_itemsCount) force_items.Capacity = tmpforce_itemsCount;
        for (; tmpforce_itemsCount > 0; --tmpforce_itemsCount) {
            // Each element is a new ItemAmount, added only after its read succeeds. On failure,
            // the elements read before it stay in the list.
            var tmpforce_items = new ItemAmount();
            var errreadforce_items = tmpforce_items.read(reader);
            result = errreadforce_items;
            if (errreadforce_items != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'Script_DropLoot.force_items.[]', " + result);
                return result;
            }
            force_items.Add(tmpforce_items);
        }
        // Must match the BeginArray above, or start_angle_idx would be read from inside the list.
        var errend_force_items = reader.EndArray();
        result = errend_force_items;
        if (errend_force_items != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_DropLoot.force_items.EndArray', " + result);
            return result;
        }
        var errreadstart_angle_idx = reader.ReadI32(ref start_angle_idx);
        result = errreadstart_angle_idx;
        if (errreadstart_angle_idx != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_DropLoot.start_angle_idx', " + result);
            return result;
        }
        return result;
    }

    public int getFieldsCount() { return 3; }

    public void copyFrom(Script_DropLoot other) {
        reset();
        base.copyFrom(other);
        revive = other.revive;
        // reset has just cleared force_items, so this fills an empty list with new ItemAmount
        // copies, giving a deep copy. A null other.force_items leaves the list empty.
        for (var idx_forceitems = 0 ; other.force_items != null && idx_forceitems < other.force_items.Count; ++idx_forceitems) {
               var newitem = new ItemAmount();
               newitem.copyFrom(other.force_items[idx_forceitems]);
               force_items.Add(newitem);
       }
        start_angle_idx = other.start_angle_idx;
    }

}

/// <summary>
/// Adds no fields. reset, write, read and copyFrom only pass through to ScriptBase inside this
/// record's own array.
/// </summary>
public class Script_DropXP : ScriptBase, IMetaStruct {
    public uint CLASS_ID() { return 184963284; }
    public static uint STATIC_CLASS_ID = 184963284;
    public string CLASS_NAME() { return "Script_DropXP"; }
    public Script_DropXP() {
    }

    public void reset() {
        base.reset();
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError result = writer.BeginArray(getFieldsCount());
        if (result != MetaIoError.SUCCESS) return result;
        result = writeFields(writer);
        if (result != MetaIoError.SUCCESS) return result;
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError result = MetaIoError.SUCCESS;
        if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS) return result;
        return result;
    }

    public MetaIoError read(IDataReader reader) {
        MetaIoError result = MetaIoError.SUCCESS;
        result = reader.BeginArray();
        if (result != MetaIoError.SUCCESS) return result;

        result = readFields(reader);
        if (result != MetaIoError.SUCCESS) return result;
        result = reader.EndArray();
        if (result != MetaIoError.SUCCESS) return result;
        return result;
    }

    /// <summary>
    /// Reads only the ScriptBase part, after reset clears it.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        var result = MetaIoError.SUCCESS;
        reset();
        var err_base = base.readFields(reader);
        result = err_base;
        if (err_base != MetaIoError.SUCCESS) return result;
        return result;
    }

    public int getFieldsCount() { return 0; }

    public void copyFrom(Script_DropXP other) {
        reset();
        base.copyFrom(other);
    }

}

}
