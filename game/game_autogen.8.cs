/*
 * Defines serializable configuration records for scripts: an area script, a named memory variable,
 * and scripts that reference, start, query, stop or look up other scripts. Every class pairs a
 * numeric class id and a class name with reset, write, writeFields, read, readFields,
 * getFieldsCount and copyFrom. write and read each wrap the fields in one array. The fields inside
 * are positional, so the order in writeFields must match readFields exactly. readFields always
 * calls reset first, then reads the base fields (where a base exists), then its own fields, and
 * returns at the first error code. Lists of ScriptBase go through MetaHelper's generic helpers so
 * each element keeps its runtime type; copyFrom makes deep copies.
 */
using MsgPack;
using System;
using System.Collections.Generic;

namespace game {
// ScriptArea component script.
public class Script_ScriptArea : ScriptBase, IMetaStruct {

// ID класса.
// CLASS_ID, STATIC_CLASS_ID
// Type ID 
public static uint STATIC_CLASS_ID = 205554185;
/// <summary>
/// Returns the same number as STATIC_CLASS_ID. They are separate literals, so changing only one
/// makes the instance id and the static id disagree.
/// </summary>
public uint CLASS_ID()
{
    return 205554185;
}

// Возвращает имя класса.
public string CLASS_NAME()
{
    return "Script_ScriptArea";
}

/// <summary>
/// Defaults to 0. It is declared first but written and read third, after matcher and pos.
/// </summary>
public float radius;
public ConfMatcher matcher = new ConfMatcher();
public ConfPosition pos = new ConfPosition();
// Injected scripts.
public List<ScriptBase> inject_script = new List<ScriptBase>();
/// <summary>
/// A default of -1 comes from this initializer and is restored by reset.
/// </summary>
public float ttl = -1;
/// <summary>
/// Stored and serialized as a u32 rather than a bool; both flags default to 1 here and in reset.
/// </summary>
public uint stop_on_leave = 1;
public uint stop_on_deinit = 1;

public Script_ScriptArea()
{
}

// Сбрасывает переменные класса в состояние по умолчанию.
public void reset()
{
    // Base state is cleared before this class's fields so one call leaves the whole object at its
    // defaults.
    base.reset();
    // The matcher is replaced with a fresh instance rather than cleared in place, so any object
    // still holding the old matcher keeps its contents.
    matcher = new ConfMatcher();
    matcher.reset();
    pos = new ConfPosition();
    pos.reset();
    radius = 0;
    // The list object is kept and cleared, not replaced, so an outside reference to it sees it
    // emptied; the null guard lets reset recover a list set to null.
    if (inject_script == null)
    {
        inject_script = new List<ScriptBase>();
    }
    inject_script.Clear();
    ttl = -1;
    stop_on_leave = 1;
    stop_on_deinit = 1;
}

// Записывает класс в writer.
public MetaIoError write(IDataWriter writer)
{
    // The header count is getFieldsCount(), which is 7: the fields this class declares, not
    // counting base fields. Example: with two injected scripts the output is array(7), the base
    // fields, matcher, pos, radius, array(2) holding the two scripts, then ttl, stop_on_leave and
    // stop_on_deinit.
    MetaIoError e_code = writer.BeginArray(getFieldsCount());
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    // On failure this returns before EndArray, so the writer is left inside the open array.
    e_code = writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return writer.EndArray();
}

// Записывает поля класса в writer.
public MetaIoError writeFields(IDataWriter writer)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Base fields go first; readFields reads them first as well, and the two must stay in the same
    // order.
    e_code = base.writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // Wire order is matcher, pos, radius, which differs from the declaration order; because values
    // are positional, readFields has to follow this order and not the declarations.
    e_code = matcher.write(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = pos.write(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteFloat(radius);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // A null list is written as an empty array of length 0, so after a round trip the field is an
    // empty list, never null.
    e_code = writer.BeginArray(inject_script != null ? inject_script.Count : 0);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    for (int i = 0; inject_script != null && i < inject_script.Count; i++)
    {
        // writeGeneric is used per element because the list holds ScriptBase subclasses; the first
        // failing element stops the write with the array still open.
        e_code = MetaHelper.writeGeneric(writer, inject_script[i]);
        if (e_code != MetaIoError.SUCCESS)
        {
            return e_code;
        }
    }
    e_code = writer.EndArray();
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // ttl and the two flags follow the closed list, in the same order readFields expects.
    e_code = writer.WriteFloat(ttl);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteU32(stop_on_leave);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteU32(stop_on_deinit);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    return e_code;
}

// Читает класс из reader.
public MetaIoError read(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Mirrors write: open the enclosing array, read the fields, close it.
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    // If readFields fails, the object keeps whatever it read before the error, with defaults in
    // the fields after it.
    e_code = readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return e_code;
}

// Читает класс из reader.
public MetaIoError readFields(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Resetting first clears inject_script; without it, reading into a used object would append
    // the new elements after the old ones.
    reset();
    e_code = base.readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = matcher.read(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_ScriptArea.matcher', " + e_code);
        return e_code;
    }
    e_code = pos.read(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_ScriptArea.pos', " + e_code);
        return e_code;
    }
    // radius is read after pos to match writeFields.
    e_code = reader.ReadFloat(ref radius);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_ScriptArea.radius', " + e_code);
        return e_code;
    }
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_ScriptArea.inject_script.BeginArray', " + e_code);
        return e_code;
    }
    int arraySize = 0;
    // GetArraySize gives the element count of the array just opened; unlike the other steps, a
    // failure here returns without logging.
    e_code = reader.GetArraySize(ref arraySize);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    // Capacity is only raised, never lowered, so the Adds below do not reallocate; with a count of
    // 0 nothing changes.
    if (inject_script.Capacity < arraySize)
    {
        inject_script.Capacity = arraySize;
    }
    // Counts arraySize down to zero, reading exactly that many elements; a count of 0 skips the
    // loop.
    for (; arraySize > 0; arraySize--)
    {
        ScriptBase value = new ScriptBase();
        // readGeneric picks the concrete type from the stream and reports errors through e_code. A
        // null result or an error ends the read, and elements already added stay in the list.
        value = (ScriptBase)MetaHelper.readGeneric(reader, ref e_code);
        if (value == null || e_code != MetaIoError.SUCCESS)
        {
            return e_code;
        }
        inject_script.Add(value);
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_ScriptArea.inject_script.EndArray', " + e_code);
        return e_code;
    }
    e_code = reader.ReadFloat(ref ttl);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_ScriptArea.ttl', " + e_code);
        return e_code;
    }
    e_code = reader.ReadU32(ref stop_on_leave);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_ScriptArea.stop_on_leave', " + e_code);
        return e_code;
    }
    e_code = reader.ReadU32(ref stop_on_deinit);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_ScriptArea.stop_on_deinit', " + e_code);
        return e_code;
    }
    return e_code;
}

// Возвращает количество serializable полей.
public int getFieldsCount()
{
    // 7 = matcher, pos, radius, inject_script, ttl, stop_on_leave, stop_on_deinit. It must change
    // whenever writeFields gains or loses a value.
    return 7;
}

// Копирует значения из other.
public void copyFrom(Script_ScriptArea other)
{
    // reset empties inject_script so the copy replaces the list instead of appending to it. other
    // must be non-null because its members are dereferenced.
    reset();
    base.copyFrom(other);
    matcher.copyFrom(other.matcher);
    pos.copyFrom(other.pos);
    radius = other.radius;
    for (int i = 0; other.inject_script != null && i < other.inject_script.Count; i++)
    {
        // The copy is built with the element's runtime type, so that type needs a public
        // parameterless constructor. The dynamic call then binds the copyFrom overload of that
        // runtime type, which copies subclass fields too. A null element would throw here.
        ScriptBase tmp = (ScriptBase)System.Activator.CreateInstance(other.inject_script[i].GetType());
        ((dynamic)tmp).copyFrom((dynamic)other.inject_script[i]);
        inject_script.Add(tmp);
    }
    // Scalars are copied by value.
    ttl = other.ttl;
    stop_on_leave = other.stop_on_leave;
    stop_on_deinit = other.stop_on_deinit;
}
}

/// <summary>
/// A record holding a variable name, a position, a float and a string. It does not derive from
/// ScriptBase, so it has no base fields to reset, write, read or copy.
/// </summary>
public class ConfMemVar : IMetaStruct {

// ID класса.
// CLASS_ID, STATIC_CLASS_ID
// Type ID 
public static uint STATIC_CLASS_ID = 157189971;
public uint CLASS_ID()
{
    return 157189971;
}

// Возвращает имя класса.
public string CLASS_NAME()
{
    return "ConfMemVar";
}

/// <summary>
/// Declared first but written third, after name and pos.
/// </summary>
public float value = 0.0f;
public ConfVarName name = new ConfVarName();
public ConfVec3 pos = new ConfVec3();
/// <summary>
/// Starts as an empty string, and reset restores it to that.
/// </summary>
public string str = string.Empty;

public ConfMemVar()
{
}

// Сбрасывает переменные класса в состояние по умолчанию.
public void reset()
{
    // name is kept and reset in place, with a guard against null, while pos on the next lines is
    // replaced by a new instance.
    if (name == null)
    {
        name = new ConfVarName();
    }
    name.reset();
    pos = new ConfVec3();
    pos.reset();
    value = 0;
    str = string.Empty;
}

// Записывает класс в writer.
public MetaIoError write(IDataWriter writer)
{
    // Header count is 4: name, pos, value, str.
    MetaIoError e_code = writer.BeginArray(getFieldsCount());
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return writer.EndArray();
}

// Записывает поля класса в writer.
public MetaIoError writeFields(IDataWriter writer)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Wire order is name, pos, value, str; readFields reads in the same order.
    e_code = name.write(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = pos.write(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteFloat(value);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // Written last; readFields reads it back with ReadString.
    e_code = writer.WriteString(str);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    return e_code;
}

// Читает класс из reader.
public MetaIoError read(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return e_code;
}

// Читает класс из reader.
public MetaIoError readFields(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Clears all four fields first so a failed read leaves defaults after the failing field.
    reset();
    e_code = name.read(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'ConfMemVar.name', " + e_code);
        return e_code;
    }
    e_code = pos.read(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'ConfMemVar.pos', " + e_code);
        return e_code;
    }
    e_code = reader.ReadFloat(ref value);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'ConfMemVar.value', " + e_code);
        return e_code;
    }
    // The string is read into str by reference and is the last value inside the enclosing array.
    e_code = reader.ReadString(ref str);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'ConfMemVar.str', " + e_code);
        return e_code;
    }
    return e_code;
}

// Возвращает количество serializable полей.
public int getFieldsCount()
{
    // 4 = name, pos, value, str.
    return 4;
}

// Копирует значения из other.
public void copyFrom(ConfMemVar other)
{
    reset();
    name.copyFrom(other.name);
    pos.copyFrom(other.pos);
    value = other.value;
    // Sharing the string reference is enough because .NET strings are immutable.
    str = other.str;
}
}

/// <summary>
/// A script record that names another script by a u32 and carries a list of ConfMemVar values.
/// </summary>
public class Script_RefScript : ScriptBase, IMetaStruct {

// ID класса.
// CLASS_ID, STATIC_CLASS_ID
// Type ID 
public static uint STATIC_CLASS_ID = 143023896;
public uint CLASS_ID()
{
    return 143023896;
}

// Возвращает имя класса.
public string CLASS_NAME()
{
    return "Script_RefScript";
}

/// <summary>
/// Serialized as a u32 and reset to 0.
/// </summary>
public uint script;
// Variables added to script before start.
public List<ConfMemVar> vars = new List<ConfMemVar>();

public Script_RefScript()
{
}

// Сбрасывает переменные класса в состояние по умолчанию.
public void reset()
{
    base.reset();
    script = 0;
    // The list is reused and cleared, the same pattern as inject_script above.
    if (vars == null)
    {
        vars = new List<ConfMemVar>();
    }
    vars.Clear();
}

// Записывает класс в writer.
public MetaIoError write(IDataWriter writer)
{
    MetaIoError e_code = writer.BeginArray(getFieldsCount());
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return writer.EndArray();
}

// Записывает поля класса в writer.
public MetaIoError writeFields(IDataWriter writer)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = base.writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteU32(script);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // A null vars list is written as a zero-length array.
    e_code = writer.BeginArray(vars != null ? vars.Count : 0);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    for (int i = 0; vars != null && i < vars.Count; i++)
    {
        // Each element writes itself as its own 4-value array. No generic helper is used because
        // every element is a ConfMemVar.
        e_code = vars[i].write(writer);
        if (e_code != MetaIoError.SUCCESS)
        {
            return e_code;
        }
    }
    e_code = writer.EndArray();
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    return e_code;
}

// Читает класс из reader.
public MetaIoError read(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return e_code;
}

// Читает класс из reader.
public MetaIoError readFields(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Clears vars first so the elements read below are not appended to old ones.
    reset();
    e_code = base.readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = reader.ReadU32(ref script);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_RefScript.script', " + e_code);
        return e_code;
    }
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_RefScript.vars.BeginArray', " + e_code);
        return e_code;
    }
    int arraySize = 0;
    e_code = reader.GetArraySize(ref arraySize);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    // Capacity is raised once to the element count before the Adds.
    if (vars.Capacity < arraySize)
    {
        vars.Capacity = arraySize;
    }
    for (; arraySize > 0; arraySize--)
    {
        // A new ConfMemVar per element. Its read consumes that element's nested array, and a
        // failure is logged with the element marker '[]'.
        ConfMemVar value = new ConfMemVar();
        e_code = value.read(reader);
        if (e_code != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_RefScript.vars.[]', " + e_code);
            return e_code;
        }
        vars.Add(value);
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_RefScript.vars.EndArray', " + e_code);
        return e_code;
    }
    return e_code;
}

// Возвращает количество serializable полей.
public int getFieldsCount()
{
    // 2 = script, vars.
    return 2;
}

// Копирует значения из other.
public void copyFrom(Script_RefScript other)
{
    reset();
    base.copyFrom(other);
    script = other.script;
    // Deep copy: each var is copied into a new ConfMemVar, so the two objects share no list
    // elements.
    for (int i = 0; other.vars != null && i < other.vars.Count; i++)
    {
        ConfMemVar tmp = new ConfMemVar();
        tmp.copyFrom(other.vars[i]);
        vars.Add(tmp);
    }
}
}

/// <summary>
/// A script record with a target, a list of scripts, an int id and a u32 flag.
/// </summary>
public class Script_StartScript : ScriptBase, IMetaStruct {

// ID класса.
// CLASS_ID, STATIC_CLASS_ID
// Type ID 
public static uint STATIC_CLASS_ID = 47242331;
public uint CLASS_ID()
{
    return 47242331;
}

// Возвращает имя класса.
public string CLASS_NAME()
{
    return "Script_StartScript";
}

/// <summary>
/// Declared first but written after the script list, as an I32.
/// </summary>
public int id;
public ConfTarget target = new ConfTarget();
// Script for start.
public List<ScriptBase> script = new List<ScriptBase>();
// Force update declared variables.
public uint force_update = 1;

public Script_StartScript()
{
}

// Сбрасывает переменные класса в состояние по умолчанию.
public void reset()
{
    base.reset();
    // target is replaced with a new instance and then reset, like matcher in Script_ScriptArea.
    target = new ConfTarget();
    target.reset();
    if (script == null)
    {
        script = new List<ScriptBase>();
    }
    script.Clear();
    id = 0;
    force_update = 1;
}

// Записывает класс в writer.
public MetaIoError write(IDataWriter writer)
{
    MetaIoError e_code = writer.BeginArray(getFieldsCount());
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return writer.EndArray();
}

// Записывает поля класса в writer.
public MetaIoError writeFields(IDataWriter writer)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = base.writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = target.write(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // A null script list is written as a zero-length array.
    e_code = writer.BeginArray(script != null ? script.Count : 0);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    for (int i = 0; script != null && i < script.Count; i++)
    {
        // Each element goes through writeGeneric so readFields can recover its concrete type.
        e_code = MetaHelper.writeGeneric(writer, script[i]);
        if (e_code != MetaIoError.SUCCESS)
        {
            return e_code;
        }
    }
    e_code = writer.EndArray();
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // Wire order is base fields, target, script list, id, force_update.
    e_code = writer.WriteI32(id);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteU32(force_update);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    return e_code;
}

// Читает класс из reader.
public MetaIoError read(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return e_code;
}

// Читает класс из reader.
public MetaIoError readFields(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Empties the script list before appending elements read from the stream.
    reset();
    e_code = base.readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = target.read(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_StartScript.target', " + e_code);
        return e_code;
    }
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_StartScript.script.BeginArray', " + e_code);
        return e_code;
    }
    int arraySize = 0;
    e_code = reader.GetArraySize(ref arraySize);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    // Capacity is raised only when the incoming count is larger.
    if (script.Capacity < arraySize)
    {
        script.Capacity = arraySize;
    }
    for (; arraySize > 0; arraySize--)
    {
        ScriptBase value = new ScriptBase();
        // Same generic element read as in Script_ScriptArea; a null result or error ends the read
        // with the elements read so far kept.
        value = (ScriptBase)MetaHelper.readGeneric(reader, ref e_code);
        if (value == null || e_code != MetaIoError.SUCCESS)
        {
            return e_code;
        }
        script.Add(value);
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_StartScript.script.EndArray', " + e_code);
        return e_code;
    }
    e_code = reader.ReadI32(ref id);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_StartScript.id', " + e_code);
        return e_code;
    }
    e_code = reader.ReadU32(ref force_update);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_StartScript.force_update', " + e_code);
        return e_code;
    }
    return e_code;
}

// Возвращает количество serializable полей.
public int getFieldsCount()
{
    // 4 = target, script, id, force_update.
    return 4;
}

// Копирует значения из other.
public void copyFrom(Script_StartScript other)
{
    reset();
    base.copyFrom(other);
    target.copyFrom(other.target);
    for (int i = 0; other.script != null && i < other.script.Count; i++)
    {
        // The runtime type is cloned and the matching copyFrom is bound dynamically, so subclasses
        // of ScriptBase are deep copied.
        ScriptBase tmp = (ScriptBase)System.Activator.CreateInstance(other.script[i].GetType());
        ((dynamic)tmp).copyFrom((dynamic)other.script[i]);
        script.Add(tmp);
    }
    id = other.id;
    force_update = other.force_update;
}
}

/// <summary>
/// Holds a target and an int id; its fields and their wire order match Script_StopScript, and only
/// the class id and name differ.
/// </summary>
public class Script_ScriptIsRunning : ScriptBase, IMetaStruct {

// ID класса.
// CLASS_ID, STATIC_CLASS_ID
// Type ID 
public static uint STATIC_CLASS_ID = 250537807;
public uint CLASS_ID()
{
    return 250537807;
}

// Возвращает имя класса.
public string CLASS_NAME()
{
    return "Script_ScriptIsRunning";
}

/// <summary>
/// Written as an I32 after target.
/// </summary>
public int id;
public ConfTarget target = new ConfTarget();

public Script_ScriptIsRunning()
{
}

// Сбрасывает переменные класса в состояние по умолчанию.
public void reset()
{
    base.reset();
    // A new target replaces the old one, and reset then clears it.
    target = new ConfTarget();
    target.reset();
    id = 0;
}

// Записывает класс в writer.
public MetaIoError write(IDataWriter writer)
{
    MetaIoError e_code = writer.BeginArray(getFieldsCount());
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return writer.EndArray();
}

// Записывает поля класса в writer.
public MetaIoError writeFields(IDataWriter writer)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = base.writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // Wire order is base fields, target, id.
    e_code = target.write(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteI32(id);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    return e_code;
}

// Читает класс из reader.
public MetaIoError read(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return e_code;
}

// Читает класс из reader.
public MetaIoError readFields(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Clears target and id before reading.
    reset();
    e_code = base.readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = target.read(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_ScriptIsRunning.target', " + e_code);
        return e_code;
    }
    e_code = reader.ReadI32(ref id);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_ScriptIsRunning.id', " + e_code);
        return e_code;
    }
    return e_code;
}

// Возвращает количество serializable полей.
public int getFieldsCount()
{
    // 2 = target, id.
    return 2;
}

// Копирует значения из other.
public void copyFrom(Script_ScriptIsRunning other)
{
    reset();
    base.copyFrom(other);
    // Deep copy of target into this object's own instance; id is copied by value.
    target.copyFrom(other.target);
    id = other.id;
}
}

/// <summary>
/// Same layout as Script_ScriptIsRunning: base fields, then target, then an I32 id.
/// </summary>
public class Script_StopScript : ScriptBase, IMetaStruct {

// ID класса.
// CLASS_ID, STATIC_CLASS_ID
// Type ID 
public static uint STATIC_CLASS_ID = 174355837;
public uint CLASS_ID()
{
    return 174355837;
}

// Возвращает имя класса.
public string CLASS_NAME()
{
    return "Script_StopScript";
}

public int id;
/// <summary>
/// Replaced, not reused, on each reset.
/// </summary>
public ConfTarget target = new ConfTarget();

public Script_StopScript()
{
}

// Сбрасывает переменные класса в состояние по умолчанию.
public void reset()
{
    base.reset();
    target = new ConfTarget();
    target.reset();
    id = 0;
}

// Записывает класс в writer.
public MetaIoError write(IDataWriter writer)
{
    MetaIoError e_code = writer.BeginArray(getFieldsCount());
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return writer.EndArray();
}

// Записывает поля класса в writer.
public MetaIoError writeFields(IDataWriter writer)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = base.writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // target, then id; readFields reads in this order.
    e_code = target.write(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteI32(id);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    return e_code;
}

// Читает класс из reader.
public MetaIoError read(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return e_code;
}

// Читает класс из reader.
public MetaIoError readFields(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Clears target and id before reading.
    reset();
    e_code = base.readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = target.read(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_StopScript.target', " + e_code);
        return e_code;
    }
    e_code = reader.ReadI32(ref id);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_StopScript.id', " + e_code);
        return e_code;
    }
    return e_code;
}

// Возвращает количество serializable полей.
public int getFieldsCount()
{
    // 2 = target, id.
    return 2;
}

// Копирует значения из other.
public void copyFrom(Script_StopScript other)
{
    reset();
    base.copyFrom(other);
    // target is deep copied into this object's own instance.
    target.copyFrom(other.target);
    id = other.id;
}
}

/// <summary>
/// Holds only an int id on top of the base fields, with no target.
/// </summary>
public class Script_StopScriptInAllUnits : ScriptBase, IMetaStruct {

// ID класса.
// CLASS_ID, STATIC_CLASS_ID
// Type ID 
public static uint STATIC_CLASS_ID = 209980150;
public uint CLASS_ID()
{
    return 209980150;
}

// Возвращает имя класса.
public string CLASS_NAME()
{
    return "Script_StopScriptInAllUnits";
}

public int id;

public Script_StopScriptInAllUnits()
{
}

// Сбрасывает переменные класса в состояние по умолчанию.
public void reset()
{
    base.reset();
    // id returns to 0; no other own state needs clearing.
    id = 0;
}

// Записывает класс в writer.
public MetaIoError write(IDataWriter writer)
{
    MetaIoError e_code = writer.BeginArray(getFieldsCount());
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return writer.EndArray();
}

// Записывает поля класса в writer.
public MetaIoError writeFields(IDataWriter writer)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = base.writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // The single own value, written after the base fields.
    e_code = writer.WriteI32(id);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    return e_code;
}

// Читает класс из reader.
public MetaIoError read(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return e_code;
}

// Читает класс из reader.
public MetaIoError readFields(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    reset();
    e_code = base.readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    // The I32 id is read right after the base fields.
    e_code = reader.ReadI32(ref id);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_StopScriptInAllUnits.id', " + e_code);
        return e_code;
    }
    return e_code;
}

// Возвращает количество serializable полей.
public int getFieldsCount()
{
    // 1 = id.
    return 1;
}

// Копирует значения из other.
public void copyFrom(Script_StopScriptInAllUnits other)
{
    reset();
    base.copyFrom(other);
    id = other.id;
}
}

/// <summary>
/// Holds a matcher, a script id, a u32 flag, a variable name and a radius. Unlike the classes
/// above, the wire order matches the declaration order.
/// </summary>
public class Script_GetAliveUnitByScript : ScriptBase, IMetaStruct {

// ID класса.
// CLASS_ID, STATIC_CLASS_ID
// Type ID 
public static uint STATIC_CLASS_ID = 174053513;
public uint CLASS_ID()
{
    return 174053513;
}

// Возвращает имя класса.
public string CLASS_NAME()
{
    return "Script_GetAliveUnitByScript";
}

public ConfMatcher matcher = new ConfMatcher();
public int script_id;
/// <summary>
/// Defaults to 1 here and in reset; serialized as a u32.
/// </summary>
public uint script_must_be_running = 1;
public ConfVarName var = new ConfVarName();
public float radius;

public Script_GetAliveUnitByScript()
{
}

// Сбрасывает переменные класса в состояние по умолчанию.
public void reset()
{
    base.reset();
    // matcher is replaced by a new instance, while var below is kept and reset in place behind a
    // null guard.
    matcher = new ConfMatcher();
    matcher.reset();
    script_id = 0;
    script_must_be_running = 1;
    if (var == null)
    {
        var = new ConfVarName();
    }
    var.reset();
    radius = 0;
}

// Записывает класс в writer.
public MetaIoError write(IDataWriter writer)
{
    MetaIoError e_code = writer.BeginArray(getFieldsCount());
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return writer.EndArray();
}

// Записывает поля класса в writer.
public MetaIoError writeFields(IDataWriter writer)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Wire order is base fields, matcher, script_id, script_must_be_running, var, radius.
    e_code = base.writeFields(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = matcher.write(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteI32(script_id);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteU32(script_must_be_running);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = var.write(writer);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = writer.WriteFloat(radius);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    return e_code;
}

// Читает класс из reader.
public MetaIoError read(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    e_code = reader.BeginArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    e_code = reader.EndArray();
    if (e_code != MetaIoError.SUCCESS)
    {
        return e_code;
    }
    return e_code;
}

// Читает класс из reader.
public MetaIoError readFields(IDataReader reader)
{
    MetaIoError e_code = MetaIoError.SUCCESS;
    // Clears all own fields first, so a read that fails partway leaves defaults in the fields
    // after the failing one.
    reset();
    e_code = base.readFields(reader);
    if (e_code != MetaIoError.SUCCESS)
        return e_code;
    e_code = matcher.read(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_GetAliveUnitByScript.matcher', " + e_code);
        return e_code;
    }
    e_code = reader.ReadI32(ref script_id);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_GetAliveUnitByScript.script_id', " + e_code);
        return e_code;
    }
    e_code = reader.ReadU32(ref script_must_be_running);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_GetAliveUnitByScript.script_must_be_running', " + e_code);
        return e_code;
    }
    e_code = var.read(reader);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_GetAliveUnitByScript.var', " + e_code);
        return e_code;
    }
    // radius is the last value inside the enclosing array.
    e_code = reader.ReadFloat(ref radius);
    if (e_code != MetaIoError.SUCCESS)
    {
        MetaHelper.LogError("Failed read 'Script_GetAliveUnitByScript.radius', " + e_code);
        return e_code;
    }
    return e_code;
}

// Возвращает количество serializable полей.
public int getFieldsCount()
{
    // 5 = matcher, script_id, script_must_be_running, var, radius.
    return 5;
}

// Копирует значения из other.
public void copyFrom(Script_GetAliveUnitByScript other)
{
    reset();
    base.copyFrom(other);
    // matcher and var are deep copied into this object's own instances; the scalars are copied by
    // value.
    matcher.copyFrom(other.matcher);
    script_id = other.script_id;
    script_must_be_running = other.script_must_be_running;
    var.copyFrom(other.var);
    radius = other.radius;
}
}
} // game
