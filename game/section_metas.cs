/*
 * Defines serializable configuration records for script steps, each deriving from ScriptBase and
 * implementing IMetaStruct, holding target, matcher, position, variable-name and numeric settings.
 * Each class follows one protocol: write opens an array sized by getFieldsCount, writeFields emits
 * the base fields and then its own in a fixed order, and EndArray closes the array. read mirrors
 * this with BeginArray, readFields and EndArray, and readFields calls reset first so it starts
 * from defaults before pulling values back in the same order they were written. Every step stops
 * at the first non-success MetaIoError and returns it. Script_Override is the one class holding a
 * nested list of other script steps, which it writes, reads and copies through generic helpers
 * that follow each element's runtime type.
 */
using System.Collections.Generic;

namespace game;

/// <summary>
/// Script step configuration that pairs a ConfTarget with an ordered list of nested ScriptBase
/// steps and an unsigned force_update value defaulting to 1.
/// </summary>
public class Script_Override : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Static identifier for this class; CLASS_ID below returns the same literal, so the two must
    /// be changed together.
    /// </summary>
    public static new uint STATIC_CLASS_ID = 98892388u; // Script_Override
    /// <summary>
    /// Declared with new rather than override, like the other members here, so a call made through
    /// a reference typed as ScriptBase runs the base version and not this one; which version runs
    /// depends on the static type of the reference.
    /// </summary>
    public new uint CLASS_ID()
    {
        return 98892388u; // Script_Override
    }

    public new string CLASS_NAME()
    {
        return "Script_Override";
    }

    /// <summary>
    /// Replaced with a fresh instance by reset, so it is never shared with a previously read or
    /// copied object.
    /// </summary>
    public ConfTarget target = new ConfTarget();
    /// <summary>
    /// Holds nested steps that may be different ScriptBase subclasses. writeFields and copyFrom
    /// both guard against a null list, and reset swaps a null list for an empty one before
    /// readFields uses it.
    /// </summary>
    public List<ScriptBase> script = new List<ScriptBase>();
    /// <summary>
    /// The default of 1 is restored by reset as well, so a freshly built instance and a reset one
    /// agree.
    /// </summary>
    public uint force_update = 1;

    /// <summary>
    /// Restores defaults before every read and copy. target gets a brand new ConfTarget, detaching
    /// any outside reference to the old one, while an existing script list is cleared in place, so
    /// code still holding that same list sees it emptied.
    /// </summary>
    public new void reset()
    {
        base.reset();
        target = new ConfTarget();
        target.reset();
        if (script == null)
        {
            script = new List<ScriptBase>();
        }
        script.Clear();
        force_update = 1;
    }

    /// <summary>
    /// Wraps the fields in one array whose header count comes from getFieldsCount. If BeginArray or
    /// writeFields fails, that status is returned at once and EndArray is not called.
    /// </summary>
    public new MetaIoError write(IDataWriter writer)
    {
        var iRes = MetaIoError.SUCCESS;
        iRes = writer.BeginArray(this.getFieldsCount());
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = writeFields(writer);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return writer.EndArray();
    }

    /// <summary>
    /// Emits base fields, then target, then the script list as a nested array, then force_update.
    /// readFields consumes them in exactly this order, and no field names are written, so
    /// reordering one side without the other shifts every later value.
    /// </summary>
    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        if ((iRes = base.writeFields(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = target.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        // The nested header carries the element count, 0 when script is null, so the reader knows
        // how many entries follow; a list of two steps writes a header of 2 followed by two
        // generic entries.
        if ((iRes = writer.BeginArray((script != null) ? script.Count : 0)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        for (int i = 0; ((script != null) && (i < script.Count)); i++)
        {
            // Elements go through the generic helper rather than a fixed type's write, since each
            // may be a different ScriptBase subclass; readFields reads them back with
            // MetaHelper.readGeneric.
            if ((iRes = MetaHelper.writeGeneric(writer, script[i])) != MetaIoError.SUCCESS)
            {
                return iRes;
            }
        }

        if ((iRes = writer.EndArray()) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteU32(force_update)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Reads one array produced by write: opens it, fills the fields through readFields, then
    /// closes it, returning the first non-success status.
    /// </summary>
    public new MetaIoError read(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        iRes = reader.BeginArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = readFields(reader);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = reader.EndArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// reset runs first, so every field starts from its default and the script list is empty. If a
    /// read fails partway, fields read before the failure keep their new values and the rest stay
    /// at defaults.
    /// </summary>
    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        reset();
        if ((iRes = base.readFields(reader)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = target.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_Override.target', {iRes}");
            return iRes;
        }

        if ((iRes = reader.BeginArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_Override.script.BeginArray', {iRes}");
            return iRes;
        }

        int arraySize;
        // The element count written by writeFields is read back here and drives how many entries
        // the loop below pulls.
        if ((iRes = reader.GetArraySize(out arraySize)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        // Grows the list's capacity up front for the expected elements but never shrinks it; a
        // size of 0 or less leaves capacity unchanged.
        script.Capacity = System.Math.Max(script.Capacity, arraySize);
        // The post-decrement test runs the body exactly arraySize times: for 3 it sees 3, 2 and 1,
        // adding three elements, then stops at 0.
        while (arraySize-- > 0)
        {
            ScriptBase elVal;
            // The explicit cast throws InvalidCastException if readGeneric returns a non-null
            // object that is not a ScriptBase.
            elVal = ((ScriptBase)(MetaHelper.readGeneric(reader, out iRes)));
            // Stops at the first element that comes back null or with an error and returns the
            // current status; elements already added stay in the list.
            if ((elVal == null) || (iRes != MetaIoError.SUCCESS))
            {
                return iRes;
            }

            script.Add(elVal);
        }

        if ((iRes = reader.EndArray()) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_Override.script.EndArray', {iRes}");
            return iRes;
        }

        // force_update is read straight into the field through the out parameter.
        if ((iRes = reader.ReadU32(out force_update)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_Override.force_update', {iRes}");
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Counts only the three fields this class adds (target, script, force_update); write uses it
    /// as the array header, so it must track writeFields.
    /// </summary>
    public new int getFieldsCount()
    {
        return 3;
    }

    /// <summary>
    /// Makes this instance a deep copy of other. reset runs first so copied elements are not
    /// appended after old ones and target starts fresh.
    /// </summary>
    public void copyFrom(Script_Override other)
    {
        reset();
        base.copyFrom(other);
        target.copyFrom(other.target);
        for (int i = 0; ((other.script != null) && (i < other.script.Count)); i++)
        {
            // Each copy is created from the source element's runtime type, which needs a public
            // parameterless constructor, so the subclass is kept. The dynamic call on the next
            // line then binds copyFrom at run time to the overload for that actual class, because
            // each class's copyFrom takes its own type and is not virtual.
            ScriptBase __tmp = (ScriptBase)System.Activator.CreateInstance(other.script[i].GetType());
            ((dynamic)__tmp).copyFrom((dynamic)other.script[i]);
            script.Add(__tmp);
        }

        // A plain value copy; nothing is shared.
        force_update = other.force_update;
    }
}

/// <summary>
/// Script step configuration holding only a ConfTarget on top of the base fields.
/// </summary>
public class Script_OverrideFinish : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Static identifier matching the literal CLASS_ID returns; keep the two equal.
    /// </summary>
    public new static uint STATIC_CLASS_ID = 25506874u; // Script_OverrideFinish
    public new uint CLASS_ID()
    {
        return 25506874u; // Script_OverrideFinish
    }

    public new string CLASS_NAME()
    {
        return "Script_OverrideFinish";
    }

    public ConfTarget target = new ConfTarget();

    /// <summary>
    /// Replaces target with a new instance instead of resetting the old one in place, so a
    /// reference taken before reset no longer follows this object.
    /// </summary>
    public new void reset()
    {
        base.reset();
        target = new ConfTarget();
        target.reset();
    }

    /// <summary>
    /// Same envelope as the other classes: array header from getFieldsCount, fields, then EndArray,
    /// returning early on the first failure.
    /// </summary>
    public new MetaIoError write(IDataWriter writer)
    {
        var iRes = MetaIoError.SUCCESS;
        iRes = writer.BeginArray(this.getFieldsCount());
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = writeFields(writer);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return writer.EndArray();
    }

    /// <summary>
    /// Writes base fields, then target; readFields reads them back in the same order.
    /// </summary>
    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        if ((iRes = base.writeFields(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = target.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError read(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        iRes = reader.BeginArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = readFields(reader);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = reader.EndArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Resets before reading, so nothing from the previous contents survives a read. A failed
    /// target read is logged with the class and field name before its status is returned.
    /// </summary>
    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        reset();
        if ((iRes = base.readFields(reader)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = target.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_OverrideFinish.target', {iRes}");
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// One own field, target; this is the header count write uses.
    /// </summary>
    public new int getFieldsCount()
    {
        return 1;
    }

    /// <summary>
    /// Resets, copies base fields, then copies other.target's contents into the fresh target that
    /// reset created rather than sharing other's object.
    /// </summary>
    public void copyFrom(Script_OverrideFinish other)
    {
        reset();
        base.copyFrom(other);
        target.copyFrom(other.target);
    }
}

/// <summary>
/// Script step configuration with no fields beyond ScriptBase; everything it writes and reads comes
/// from the base class.
/// </summary>
public class Script_OverrideNode : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Static identifier matching the literal returned by CLASS_ID.
    /// </summary>
    public new static uint STATIC_CLASS_ID = 244347414u; // Script_OverrideNode
    public new uint CLASS_ID()
    {
        return 244347414u; // Script_OverrideNode
    }

    public new string CLASS_NAME()
    {
        return "Script_OverrideNode";
    }

    /// <summary>
    /// Only base state exists to reset.
    /// </summary>
    public new void reset()
    {
        base.reset();
    }

    /// <summary>
    /// Still wraps the base fields in its own array, so the stored layout has the same envelope as
    /// every other class here.
    /// </summary>
    public new MetaIoError write(IDataWriter writer)
    {
        var iRes = MetaIoError.SUCCESS;
        iRes = writer.BeginArray(this.getFieldsCount());
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = writeFields(writer);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return writer.EndArray();
    }

    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        if ((iRes = base.writeFields(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError read(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        iRes = reader.BeginArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = readFields(reader);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = reader.EndArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Resets first, then reads only the base fields.
    /// </summary>
    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        reset();
        if ((iRes = base.readFields(reader)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// No own fields, so write opens its array with a count of 0.
    /// </summary>
    public new int getFieldsCount()
    {
        return 0;
    }

    /// <summary>
    /// Copying reduces to resetting and copying the base fields.
    /// </summary>
    public void copyFrom(Script_OverrideNode other)
    {
        reset();
        base.copyFrom(other);
    }
}

/// <summary>
/// Script step configuration holding a ConfMatcher, a signed integer amount and a float hp_percent.
/// </summary>
public class Script_CheckEnoughDamagedUnits : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Static identifier matching the literal returned by CLASS_ID.
    /// </summary>
    public new static uint STATIC_CLASS_ID = 215535938u; // Script_CheckEnoughDamagedUnits
    public new uint CLASS_ID()
    {
        return 215535938u; // Script_CheckEnoughDamagedUnits
    }

    public new string CLASS_NAME()
    {
        return "Script_CheckEnoughDamagedUnits";
    }

    public ConfMatcher matcher = new ConfMatcher();
    public int amount;
    public float hp_percent;

    /// <summary>
    /// matcher is replaced with a new instance, while amount and hp_percent go back to zero.
    /// </summary>
    public new void reset()
    {
        base.reset();
        matcher = new ConfMatcher();
        matcher.reset();
        amount = 0;
        hp_percent = (float)(0.0);
    }

    public new MetaIoError write(IDataWriter writer)
    {
        var iRes = MetaIoError.SUCCESS;
        iRes = writer.BeginArray(this.getFieldsCount());
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = writeFields(writer);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return writer.EndArray();
    }

    /// <summary>
    /// Order is base fields, matcher, amount as a 32-bit signed integer, then hp_percent as a
    /// float. readFields uses ReadI32 and ReadFloat in the same sequence, so both the order and the
    /// value types must match on each side.
    /// </summary>
    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        if ((iRes = base.writeFields(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = matcher.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteI32(amount)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteFloat(hp_percent)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError read(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        iRes = reader.BeginArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = readFields(reader);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = reader.EndArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Each own-field failure is logged with the class and field name before its status is
    /// returned; values read before it remain set.
    /// </summary>
    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        reset();
        if ((iRes = base.readFields(reader)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = matcher.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_CheckEnoughDamagedUnits.matcher', {iRes}");
            return iRes;
        }

        if ((iRes = reader.ReadI32(out amount)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_CheckEnoughDamagedUnits.amount', {iRes}");
            return iRes;
        }

        if ((iRes = reader.ReadFloat(out hp_percent)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_CheckEnoughDamagedUnits.hp_percent', {iRes}");
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Three own fields: matcher, amount and hp_percent.
    /// </summary>
    public new int getFieldsCount()
    {
        return 3;
    }

    /// <summary>
    /// matcher's contents are copied into the fresh instance reset created, and the two numbers are
    /// plain value copies.
    /// </summary>
    public void copyFrom(Script_CheckEnoughDamagedUnits other)
    {
        reset();
        base.copyFrom(other);
        matcher.copyFrom(other.matcher);
        amount = other.amount;
        hp_percent = other.hp_percent;
    }
}

/// <summary>
/// Script step configuration holding a ConfMatcher, a float hp_percent and a ConfVarName.
/// </summary>
public class Script_GetAveragedDamagedUnitsPos : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Static identifier matching the literal returned by CLASS_ID.
    /// </summary>
    public new static uint STATIC_CLASS_ID = 19138516u; // Script_GetAveragedDamagedUnitsPos
    public new uint CLASS_ID()
    {
        return 19138516u; // Script_GetAveragedDamagedUnitsPos
    }

    public new string CLASS_NAME()
    {
        return "Script_GetAveragedDamagedUnitsPos";
    }

    public ConfMatcher matcher = new ConfMatcher();
    public float hp_percent;
    public ConfVarName var = new ConfVarName();

    /// <summary>
    /// matcher is replaced with a new instance, but var is kept and reset in place unless null, so
    /// an outside reference to var stays attached to this object while one to matcher does not.
    /// </summary>
    public new void reset()
    {
        base.reset();
        matcher = new ConfMatcher();
        matcher.reset();
        hp_percent = (float)(0.0);
        if (var == null)
        {
            var = new ConfVarName();
        }
        var.reset();
    }

    public new MetaIoError write(IDataWriter writer)
    {
        var iRes = MetaIoError.SUCCESS;
        iRes = writer.BeginArray(this.getFieldsCount());
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = writeFields(writer);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return writer.EndArray();
    }

    /// <summary>
    /// Order is base fields, matcher, hp_percent, var; readFields follows the same sequence.
    /// </summary>
    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        if ((iRes = base.writeFields(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = matcher.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteFloat(hp_percent)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = var.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError read(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        iRes = reader.BeginArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = readFields(reader);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = reader.EndArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Resets first, then reads matcher, hp_percent and var in write order, logging and returning
    /// at the first failure.
    /// </summary>
    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        reset();
        if ((iRes = base.readFields(reader)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = matcher.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetAveragedDamagedUnitsPos.matcher', {iRes}");
            return iRes;
        }

        if ((iRes = reader.ReadFloat(out hp_percent)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetAveragedDamagedUnitsPos.hp_percent', {iRes}");
            return iRes;
        }

        if ((iRes = var.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetAveragedDamagedUnitsPos.var', {iRes}");
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Three own fields: matcher, hp_percent and var.
    /// </summary>
    public new int getFieldsCount()
    {
        return 3;
    }

    /// <summary>
    /// Both nested objects are filled through their own copyFrom instead of taking other's
    /// references.
    /// </summary>
    public void copyFrom(Script_GetAveragedDamagedUnitsPos other)
    {
        reset();
        base.copyFrom(other);
        matcher.copyFrom(other.matcher);
        hp_percent = other.hp_percent;
        var.copyFrom(other.var);
    }
}

/// <summary>
/// Script step configuration holding a ConfVarName and a float radius.
/// </summary>
public class Script_GetEnemyUnitsAttackAveragePos : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Static identifier matching the literal returned by CLASS_ID.
    /// </summary>
    public new static uint STATIC_CLASS_ID = 123373498u; // Script_GetEnemyUnitsAttackAveragePos
    public new uint CLASS_ID()
    {
        return 123373498u; // Script_GetEnemyUnitsAttackAveragePos
    }

    public new string CLASS_NAME()
    {
        return "Script_GetEnemyUnitsAttackAveragePos";
    }

    public ConfVarName var = new ConfVarName();
    public float radius;

    /// <summary>
    /// var is kept and reset in place; radius returns to 0, the same value the field starts with.
    /// </summary>
    public new void reset()
    {
        base.reset();
        if (var == null)
        {
            var = new ConfVarName();
        }
        var.reset();
        radius = (float)(0.0);
    }

    public new MetaIoError write(IDataWriter writer)
    {
        var iRes = MetaIoError.SUCCESS;
        iRes = writer.BeginArray(this.getFieldsCount());
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = writeFields(writer);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return writer.EndArray();
    }

    /// <summary>
    /// var is written before radius, and readFields reads them in that order.
    /// </summary>
    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        if ((iRes = base.writeFields(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = var.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteFloat(radius)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError read(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        iRes = reader.BeginArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = readFields(reader);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = reader.EndArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        reset();
        if ((iRes = base.readFields(reader)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = var.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetEnemyUnitsAttackAveragePos.var', {iRes}");
            return iRes;
        }

        if ((iRes = reader.ReadFloat(out radius)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetEnemyUnitsAttackAveragePos.radius', {iRes}");
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Two own fields: var and radius.
    /// </summary>
    public new int getFieldsCount()
    {
        return 2;
    }

    /// <summary>
    /// var is copied into the existing instance; radius is a value copy.
    /// </summary>
    public void copyFrom(Script_GetEnemyUnitsAttackAveragePos other)
    {
        reset();
        base.copyFrom(other);
        var.copyFrom(other.var);
        radius = other.radius;
    }
}

/// <summary>
/// Script step configuration holding an EnumSpawnZone value and a ConfVarName.
/// </summary>
public class Script_GetSpawnZonePos : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Static identifier matching the literal returned by CLASS_ID.
    /// </summary>
    public new static uint STATIC_CLASS_ID = 148632003u; // Script_GetSpawnZonePos
    public new uint CLASS_ID()
    {
        return 148632003u; // Script_GetSpawnZonePos
    }

    public new string CLASS_NAME()
    {
        return "Script_GetSpawnZonePos";
    }

    public EnumSpawnZone zone;
    public ConfVarName var = new ConfVarName();

    public new void reset()
    {
        base.reset();
        // EnumSpawnZone.none is the value after reset and therefore the starting point for every
        // read.
        zone = EnumSpawnZone.none;
        if (var == null)
        {
            var = new ConfVarName();
        }
        var.reset();
    }

    public new MetaIoError write(IDataWriter writer)
    {
        var iRes = MetaIoError.SUCCESS;
        iRes = writer.BeginArray(this.getFieldsCount());
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = writeFields(writer);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return writer.EndArray();
    }

    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        if ((iRes = base.writeFields(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        // The enum is stored as its underlying integer through WriteI32 and read back through
        // ReadI32.
        if ((iRes = writer.WriteI32((int)zone)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = var.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError read(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        iRes = reader.BeginArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = readFields(reader);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = reader.EndArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        reset();
        if ((iRes = base.readFields(reader)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        int zoneConf;
        if ((iRes = reader.ReadI32(out zoneConf)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetSpawnZonePos.zone', {iRes}");
            return iRes;
        }
        // The cast accepts any int, including values that name no EnumSpawnZone member, so zone
        // can hold an undefined value after a read.
        zone = ((EnumSpawnZone)(zoneConf));

        if ((iRes = var.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetSpawnZonePos.var', {iRes}");
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Two own fields: zone and var.
    /// </summary>
    public new int getFieldsCount()
    {
        return 2;
    }

    public void copyFrom(Script_GetSpawnZonePos other)
    {
        reset();
        base.copyFrom(other);
        zone = other.zone;
        var.copyFrom(other.var);
    }
}

/// <summary>
/// Script step configuration holding a ConfPosition center, a float radius and a ConfVarName.
/// </summary>
public class Script_GetWanderPos : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Static identifier matching the literal returned by CLASS_ID.
    /// </summary>
    public new static uint STATIC_CLASS_ID = 184224368u; // Script_GetWanderPos
    public new uint CLASS_ID()
    {
        return 184224368u; // Script_GetWanderPos
    }

    public new string CLASS_NAME()
    {
        return "Script_GetWanderPos";
    }

    public ConfPosition center = new ConfPosition();
    /// <summary>
    /// The 5.0 default is repeated in reset, so fresh and reset instances agree; readFields then
    /// overwrites it with the stored value.
    /// </summary>
    public float radius = (float)5.0;
    public ConfVarName var = new ConfVarName();

    /// <summary>
    /// center is replaced with a new instance, while var is reset in place unless null.
    /// </summary>
    public new void reset()
    {
        base.reset();
        center = new ConfPosition();
        center.reset();
        radius = (float)5.0;
        if (var == null)
        {
            var = new ConfVarName();
        }
        var.reset();
    }

    public new MetaIoError write(IDataWriter writer)
    {
        var iRes = MetaIoError.SUCCESS;
        iRes = writer.BeginArray(this.getFieldsCount());
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = writeFields(writer);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return writer.EndArray();
    }

    /// <summary>
    /// Order is base fields, center, radius, var; readFields reads them back in that sequence.
    /// </summary>
    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        if ((iRes = base.writeFields(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = center.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteFloat(radius)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = var.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError read(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        iRes = reader.BeginArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = readFields(reader);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = reader.EndArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        reset();
        if ((iRes = base.readFields(reader)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = center.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetWanderPos.center', {iRes}");
            return iRes;
        }

        if ((iRes = reader.ReadFloat(out radius)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetWanderPos.radius', {iRes}");
            return iRes;
        }

        if ((iRes = var.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetWanderPos.var', {iRes}");
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Three own fields: center, radius and var.
    /// </summary>
    public new int getFieldsCount()
    {
        return 3;
    }

    /// <summary>
    /// Copies center and var into the instances left by reset, and radius by value.
    /// </summary>
    public void copyFrom(Script_GetWanderPos other)
    {
        reset();
        base.copyFrom(other);
        center.copyFrom(other.center);
        radius = other.radius;
        var.copyFrom(other.var);
    }
}

/// <summary>
/// Script step configuration holding a ConfMatcher, a ConfVarName, a ConfPosition, a float radius
/// and a single byte only_in_screen_targets.
/// </summary>
public class Script_GetAveragedUnitsPos : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Static identifier matching the literal returned by CLASS_ID.
    /// </summary>
    public new static uint STATIC_CLASS_ID = 99387220u; // Script_GetAveragedUnitsPos
    public new uint CLASS_ID()
    {
        return 99387220u; // Script_GetAveragedUnitsPos
    }

    public new string CLASS_NAME()
    {
        return "Script_GetAveragedUnitsPos";
    }

    public ConfMatcher matcher = new ConfMatcher();
    public ConfVarName var = new ConfVarName();
    public ConfPosition pos = new ConfPosition();
    public float radius = (float)5.0;
    /// <summary>
    /// Stored as one byte with WriteU8 and read with ReadU8; reset sets it to 0.
    /// </summary>
    public byte only_in_screen_targets;

    /// <summary>
    /// matcher and pos are replaced with new instances, var is reset in place unless null, and
    /// radius goes back to 5.0 as in its initializer.
    /// </summary>
    public new void reset()
    {
        base.reset();
        matcher = new ConfMatcher();
        matcher.reset();
        if (var == null)
        {
            var = new ConfVarName();
        }
        var.reset();
        pos = new ConfPosition();
        pos.reset();
        radius = (float)5.0;
        only_in_screen_targets = 0;
    }

    public new MetaIoError write(IDataWriter writer)
    {
        var iRes = MetaIoError.SUCCESS;
        iRes = writer.BeginArray(this.getFieldsCount());
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = writeFields(writer);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return writer.EndArray();
    }

    /// <summary>
    /// Five own fields follow the base fields in this order: matcher, var, pos, radius,
    /// only_in_screen_targets. readFields must match it exactly.
    /// </summary>
    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        if ((iRes = base.writeFields(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = matcher.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = var.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = pos.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteFloat(radius)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteU8(only_in_screen_targets)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError read(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        iRes = reader.BeginArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = readFields(reader);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = reader.EndArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        reset();
        if ((iRes = base.readFields(reader)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = matcher.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetAveragedUnitsPos.matcher', {iRes}");
            return iRes;
        }

        if ((iRes = var.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetAveragedUnitsPos.var', {iRes}");
            return iRes;
        }

        if ((iRes = pos.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetAveragedUnitsPos.pos', {iRes}");
            return iRes;
        }

        if ((iRes = reader.ReadFloat(out radius)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetAveragedUnitsPos.radius', {iRes}");
            return iRes;
        }

        if ((iRes = reader.ReadU8(out only_in_screen_targets)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_GetAveragedUnitsPos.only_in_screen_targets', {iRes}");
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Five own fields, matching what writeFields emits after the base fields.
    /// </summary>
    public new int getFieldsCount()
    {
        return 5;
    }

    /// <summary>
    /// Nested objects are copied into the instances reset leaves behind; radius and the byte are
    /// value copies.
    /// </summary>
    public void copyFrom(Script_GetAveragedUnitsPos other)
    {
        reset();
        base.copyFrom(other);
        matcher.copyFrom(other.matcher);
        var.copyFrom(other.var);
        pos.copyFrom(other.pos);
        radius = other.radius;
        only_in_screen_targets = other.only_in_screen_targets;
    }
}

/// <summary>
/// Script step configuration holding an unsigned projectile value, a ConfAttackSoundFX, an
/// EnumEquipmentSlot and a from_bone string.
/// </summary>
public class Script_ProjectileWeaponCast : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Static identifier matching the literal returned by CLASS_ID.
    /// </summary>
    public new static uint STATIC_CLASS_ID = 144487328u; // Script_ProjectileWeaponCast
    public new uint CLASS_ID()
    {
        return 144487328u; // Script_ProjectileWeaponCast
    }

    public new string CLASS_NAME()
    {
        return "Script_ProjectileWeaponCast";
    }

    public uint projectile;
    public ConfAttackSoundFX sfx = new ConfAttackSoundFX();
    public EnumEquipmentSlot from_slot;
    /// <summary>
    /// Starts as an empty string rather than null, and reset restores that.
    /// </summary>
    public string from_bone = string.Empty;

    /// <summary>
    /// sfx is reset in place unless null, projectile and from_slot return to their defaults, and
    /// from_bone goes back to empty.
    /// </summary>
    public new void reset()
    {
        base.reset();
        projectile = 0;
        if (sfx == null)
        {
            sfx = new ConfAttackSoundFX();
        }
        sfx.reset();
        from_slot = EnumEquipmentSlot.none;
        from_bone = string.Empty;
    }

    public new MetaIoError write(IDataWriter writer)
    {
        var iRes = MetaIoError.SUCCESS;
        iRes = writer.BeginArray(this.getFieldsCount());
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = writeFields(writer);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return writer.EndArray();
    }

    /// <summary>
    /// Order is base fields, projectile, sfx, from_slot as a 32-bit integer, then from_bone;
    /// readFields reads them in the same order and with the same types.
    /// </summary>
    public new MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        if ((iRes = base.writeFields(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteU32(projectile)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = sfx.write(writer)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteI32((int)from_slot)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = writer.WriteString(from_bone)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError read(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        iRes = reader.BeginArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = readFields(reader);
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        iRes = reader.EndArray();
        if (iRes != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        return iRes;
    }

    public new MetaIoError readFields(IDataReader reader)
    {
        MetaIoError iRes = MetaIoError.SUCCESS;
        reset();
        if ((iRes = base.readFields(reader)) != MetaIoError.SUCCESS)
        {
            return iRes;
        }

        if ((iRes = reader.ReadU32(out projectile)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_ProjectileWeaponCast.projectile', {iRes}");
            return iRes;
        }

        if ((iRes = sfx.read(reader)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_ProjectileWeaponCast.sfx', {iRes}");
            return iRes;
        }

        int from_slotConf;
        if ((iRes = reader.ReadI32(out from_slotConf)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_ProjectileWeaponCast.from_slot', {iRes}");
            return iRes;
        }
        // The cast accepts any int, so from_slot may hold a value that names no EnumEquipmentSlot
        // member.
        from_slot = ((EnumEquipmentSlot)(from_slotConf));

        if ((iRes = reader.ReadString(out from_bone)) != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError($"Failed read 'Script_ProjectileWeaponCast.from_bone', {iRes}");
            return iRes;
        }

        return iRes;
    }

    /// <summary>
    /// Four own fields: projectile, sfx, from_slot and from_bone.
    /// </summary>
    public new int getFieldsCount()
    {
        return 4;
    }

    public void copyFrom(Script_ProjectileWeaponCast other)
    {
        reset();
        base.copyFrom(other);
        projectile = other.projectile;
        sfx.copyFrom(other.sfx);
        from_slot = other.from_slot;
        // Strings are immutable, so sharing other's reference gives the same result as copying the
        // text.
        from_bone = other.from_bone;
    }
}
