/*
 * Defines small configuration records that serialize themselves field by field through IDataWriter
 * and IDataReader, each as an array with a fixed element count per type. For each type, write
 * opens an array sized by getFieldsCount, calls writeFields and closes the array. In the other
 * direction, read opens an array, lets readFields reset the object and fill its fields in the same
 * order, then closes it. Every step returns a MetaIoError, and the first result other than SUCCESS
 * is returned at once, so no later step runs. ConfTransform, ConfPosition, ConfRotation and
 * ConfTarget contain other records, which are written and read as inner arrays inside the outer
 * one.
 */
using System;

namespace game
{
using hash_t = System.UInt32;

/// <summary>
/// A class, so assigning an instance to another variable shares one object; copyFrom fills a
/// separate one. Serialized as a 2-element array of strings, atlas before sprite.
/// </summary>
public class ConfAtlasItem : IMetaStruct
{
    /// <summary>
    /// Starts as string.Empty rather than null, and reset restores string.Empty, so a freshly built
    /// or reset item writes two empty strings.
    /// </summary>
    public string atlas = string.Empty;
    public string sprite = string.Empty;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 100416756u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        // Returns the same number that STATIC_CLASS_ID holds initially. The instance method serves
        // callers holding an IMetaStruct, and the static field serves callers that have only the
        // type.
        return 100416756u;
    }

    public string CLASS_NAME()
    {
        // The literal matches the type name used as the prefix in the readFields error messages,
        // e.g. 'ConfAtlasItem.atlas'.
        return "ConfAtlasItem";
    }

    public void reset()
    {
        // Both strings go back to empty. readFields and copyFrom call this first, so any field
        // they do not reach afterwards keeps this value.
        atlas = string.Empty;
        sprite = string.Empty;
    }

    public MetaIoError write(IDataWriter writer)
    {
        // Holds the most recent step result. Each step below overwrites it, and any value other
        // than SUCCESS is returned immediately.
        MetaIoError err = MetaIoError.SUCCESS;

        // The count given to BeginArray must equal the number of values writeFields emits, here 2.
        // If the two disagree, the array header and its contents no longer match.
        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        // If a field write fails, the method returns before EndArray, so the writer is left with
        // an array that was opened but never closed.
        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    /// <summary>
    /// Emits only the field values, without array framing of its own. Their order here defines the
    /// layout that readFields expects, so the two methods must change together.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            err = writer.WriteString(atlas);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteString(sprite);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    /// <summary>
    /// Mirrors write. BeginArray here takes no count, so this method does not compare the array's
    /// length with getFieldsCount.
    /// </summary>
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        // Failures from BeginArray and EndArray are returned without a log line. Only the
        // per-field failures inside readFields are logged.
        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    /// <summary>
    /// Resets first and then reads fields in write order. On the first failure it logs the field
    /// name and stops, so fields read earlier keep their new values and later ones stay at their
    /// reset values.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        this.reset();
        {
            // ReadString writes straight into the field by ref, so a successful read replaces the
            // string.Empty left by reset.
            err = reader.ReadString(ref atlas);
            if (err != MetaIoError.SUCCESS)
            {
                // The message names the exact field that failed, e.g. "Failed read
                // 'ConfAtlasItem.atlas', " followed by the error value.
                MetaHelper.LogError("Failed read 'ConfAtlasItem.atlas', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadString(ref sprite);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAtlasItem.sprite', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        // Equals the number of values written by writeFields and read by readFields.
        return 2;
    }

    /// <summary>
    /// Resets first and then assigns each field from other. Strings are immutable, so sharing them
    /// with other is harmless. Passing null throws a NullReferenceException when other.atlas is
    /// read.
    /// </summary>
    public void copyFrom(ConfAtlasItem other)
    {
        this.reset();
        {
            this.atlas = other.atlas;
        }
        {
            this.sprite = other.sprite;
        }
    }
}
/// <summary>
/// A class holding an opcode plus a float argument and a string argument, serialized as a 3-element
/// array in the order op, argf, arg.
/// </summary>
public class ConfEvalOpcode : IMetaStruct
{
    /// <summary>
    /// Stored as an enum but serialized as a 32-bit integer through a cast, in both directions.
    /// </summary>
    public EnumEvalOpcode op;
    public float argf;
    public string arg = string.Empty;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 101842966u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 101842966u;
    }

    public string CLASS_NAME()
    {
        return "ConfEvalOpcode";
    }

    public void reset()
    {
        // Sets the enum's zero value, whether or not EnumEvalOpcode names a member for 0.
        op = (EnumEvalOpcode)0;
        argf = 0.0f;
        arg = string.Empty;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            // The enum is cast to int, so the stream carries its numeric value, not its name.
            err = writer.WriteI32((int)op);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            // The float is written as a separate element even when op does not use it. Each of the
            // three fields is always written.
            err = writer.WriteFloat(argf);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteString(arg);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Needed because ReadI32 takes a ref int, and a ref argument must match the parameter type
        // exactly, so the enum field cannot be passed directly.
        var tmp_op = 0;
        this.reset();
        {
            err = reader.ReadI32(ref tmp_op);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfEvalOpcode.op', " + err);
                return (err);
            }
            // The cast accepts any integer, so reading 999 leaves op equal to (EnumEvalOpcode)999
            // even if no member has that value.
            op = (EnumEvalOpcode)tmp_op;
        }

        {
            // Read after op because writeFields wrote it second. Reordering either method alone
            // would shift every following value.
            err = reader.ReadFloat(ref argf);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfEvalOpcode.argf', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadString(ref arg);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfEvalOpcode.arg', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        return 3;
    }

    /// <summary>
    /// Resets and then copies the three fields. The enum and float are copied by value, and the
    /// string reference is shared, which is harmless because strings are immutable.
    /// </summary>
    public void copyFrom(ConfEvalOpcode other)
    {
        this.reset();
        {
            this.op = other.op;
        }
        {
            this.argf = other.argf;
        }
        {
            this.arg = other.arg;
        }
    }
}
/// <summary>
/// A class of three values (a byte, an unsigned int and a string), serialized as a 3-element array.
/// ConfPosition, ConfRotation and ConfTarget each embed one as a nested array.
/// </summary>
public class ConfVarName : IMetaStruct
{
    /// <summary>
    /// A single byte, written with WriteU8 and read with ReadU8, so it ranges from 0 to 255.
    /// </summary>
    public Byte type;
    /// <summary>
    /// Unsigned 32-bit, serialized with WriteU32 and ReadU32.
    /// </summary>
    public uint n;
    /// <summary>
    /// Initialized to string.Empty, so a new ConfVarName() is already in the same state that reset
    /// produces: 0, 0 and empty.
    /// </summary>
    public string s = string.Empty;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 151969548u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 151969548u;
    }

    public string CLASS_NAME()
    {
        return "ConfVarName";
    }

    public void reset()
    {
        // A fresh instance and a reset one are indistinguishable. ConfPosition.writeFields relies
        // on this when it writes a new ConfVarName in place of a null one.
        type = 0;
        n = 0;
        s = string.Empty;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            // The width of each write call must match the field type and the read call: U8 here,
            // then U32, then a string.
            err = writer.WriteU8(type);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteU32(n);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteString(s);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Clears all three values before reading. A failure on n leaves type read and s empty.
        this.reset();
        {
            err = reader.ReadU8(ref type);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfVarName.type', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadU32(ref n);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfVarName.n', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadString(ref s);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfVarName.s', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        return 3;
    }

    /// <summary>
    /// Resets and then copies all three values. After this call, changes to other do not appear in
    /// this object.
    /// </summary>
    public void copyFrom(ConfVarName other)
    {
        this.reset();
        {
            this.type = other.type;
        }
        {
            this.n = other.n;
        }
        {
            this.s = other.s;
        }
    }
}
/// <summary>
/// A value type, so assignment copies all three floats. reset, read and copyFrom change the
/// instance they are called on, which means calling them on a temporary copy, such as a value
/// returned from a property or a List indexer, changes only that copy.
/// </summary>
public struct ConfVec3 : IMetaStruct
{
    /// <summary>
    /// default(ConfVec3) already has x, y and z at 0, the same as reset produces.
    /// </summary>
    public float x;
    public float y;
    public float z;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 171493995u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 171493995u;
    }

    public string CLASS_NAME()
    {
        return "ConfVec3";
    }

    public void reset()
    {
        x = 0.0f;
        y = 0.0f;
        z = 0.0f;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        // Always opens an array of 3. A vector is never written in a shorter form, even when its
        // values are zero.
        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            // Written in the order x, y, z, the order in which readFields reads them back.
            err = writer.WriteFloat(x);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(y);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(z);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Zeroes the vector before reading. If y fails to read, x keeps its read value and y and z
        // stay 0.
        this.reset();
        {
            err = reader.ReadFloat(ref x);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfVec3.x', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref y);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfVec3.y', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref z);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfVec3.z', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        return 3;
    }

    /// <summary>
    /// Every field is overwritten right after reset, so the result is an exact copy of other, field
    /// by field.
    /// </summary>
    public void copyFrom(ConfVec3 other)
    {
        this.reset();
        {
            this.x = other.x;
        }
        {
            this.y = other.y;
        }
        {
            this.z = other.z;
        }
    }
}
/// <summary>
/// Four floats serialized as a 4-element array in the order r, g, b, a. Like ConfVec3, it is a
/// value type whose methods change the instance they are called on.
/// </summary>
public struct ConfColor : IMetaStruct
{
    public float r;
    public float g;
    public float b;
    public float a;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 206361204u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 206361204u;
    }

    public string CLASS_NAME()
    {
        return "ConfColor";
    }

    public void reset()
    {
        // All four channels, alpha included, become 0, which is also the default for a new
        // ConfColor.
        r = 0.0f;
        g = 0.0f;
        b = 0.0f;
        a = 0.0f;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            // The order r, g, b, a must match readFields. Writing alpha first would shift each
            // channel into the wrong field on the next read.
            err = writer.WriteFloat(r);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(g);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(b);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(a);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Zeroes every channel first. A read that fails partway leaves the remaining channels at
        // 0.
        this.reset();
        {
            err = reader.ReadFloat(ref r);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfColor.r', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref g);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfColor.g', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref b);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfColor.b', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref a);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfColor.a', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        return 4;
    }

    /// <summary>
    /// Copies all four channels. The reset before it has no lasting effect because every field is
    /// then assigned.
    /// </summary>
    public void copyFrom(ConfColor other)
    {
        this.reset();
        {
            this.r = other.r;
        }
        {
            this.g = other.g;
        }
        {
            this.b = other.b;
        }
        {
            this.a = other.a;
        }
    }
}
/// <summary>
/// Three ConfVec3 values named t, r and s, serialized as an array of 3 elements in which each
/// element is itself a nested 3-float array. The writer sees BeginArray(3), then BeginArray(3),
/// three floats and EndArray for each vector in turn, then a final EndArray.
/// </summary>
public struct ConfTransform : IMetaStruct
{
    /// <summary>
    /// A struct field, so the methods below act on it directly. Copying a ConfTransform copies all
    /// three vectors.
    /// </summary>
    public ConfVec3 t;
    public ConfVec3 r;
    public ConfVec3 s;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 149198391u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 149198391u;
    }

    public string CLASS_NAME()
    {
        return "ConfTransform";
    }

    public void reset()
    {
        // Assigning a new ConfVec3 and then resetting it leaves each vector at 0, 0, 0 either way.
        // The same pattern repeats for r and s.
        this.t = new ConfVec3();
        this.t.reset();
        this.r = new ConfVec3();
        this.r.reset();
        this.s = new ConfVec3();
        this.s.reset();
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            // Calls write on the field itself rather than a local copy. Each vector adds its own
            // nested array, counted as one element of this array.
            err = this.t.write(writer);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = this.r.write(writer);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = this.s.write(writer);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // All three vectors are zeroed before the nested reads, so a failure in r leaves s at
        // zero.
        this.reset();
        {
            // ConfVec3.read handles its own array framing. If it fails, two lines are logged, for
            // example "Failed read 'ConfVec3.y'" from the inner read and then "Failed read
            // 'ConfTransform.r'" from this one.
            err = this.t.read(reader);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTransform.t', " + err);
                return (err);
            }
        }

        {
            err = this.r.read(reader);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTransform.r', " + err);
                return (err);
            }
        }

        {
            err = this.s.read(reader);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTransform.s', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        // Counts the three vectors, not the nine floats they contain.
        return 3;
    }

    public void copyFrom(ConfTransform other)
    {
        this.reset();
        {
            // Because t is a field, copyFrom updates this instance's vector in place.
            this.t.copyFrom(other.t);
        }
        {
            this.r.copyFrom(other.r);
        }
        {
            this.s.copyFrom(other.s);
        }
    }
}
/// <summary>
/// Four floats serialized as a 4-element array in the order left, top, bottom, right. Note that
/// bottom comes before right.
/// </summary>
public struct ConfRect : IMetaStruct
{
    public float left;
    public float top;
    /// <summary>
    /// Declared third, and read and written third, ahead of right. The declaration order matches
    /// the stream order here.
    /// </summary>
    public float bottom;
    public float right;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 232950031u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 232950031u;
    }

    public string CLASS_NAME()
    {
        return "ConfRect";
    }

    public void reset()
    {
        // Sets all four edges to 0, an empty rectangle at the origin. No relation between the
        // edges is checked anywhere in the type.
        left = 0.0f;
        top = 0.0f;
        bottom = 0.0f;
        right = 0.0f;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            err = writer.WriteFloat(left);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(top);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            // bottom is written before right, and readFields reads them in the same order.
            // Changing either sequence alone would swap the two edges in data read back.
            err = writer.WriteFloat(bottom);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(right);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Zeroes every edge before reading, so a failure leaves the remaining edges at 0.
        this.reset();
        {
            err = reader.ReadFloat(ref left);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfRect.left', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref top);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfRect.top', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref bottom);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfRect.bottom', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref right);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfRect.right', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        return 4;
    }

    /// <summary>
    /// Copies the four edges exactly, with no reordering or validation.
    /// </summary>
    public void copyFrom(ConfRect other)
    {
        this.reset();
        {
            this.left = other.left;
        }
        {
            this.top = other.top;
        }
        {
            this.bottom = other.bottom;
        }
        {
            this.right = other.right;
        }
    }
}
/// <summary>
/// A value type that holds a reference-type ConfVarName, serialized as a 7-element array: type, x,
/// y, z, var as a nested array, sval, and val. Assigning one ConfPosition to another copies the
/// reference to var, so both copies share one ConfVarName, and reset or read on either copy changes
/// it for both.
/// </summary>
public struct ConfPosition : IMetaStruct
{
    public EnumPositionType type;
    public float x;
    public float y;
    public float z;
    /// <summary>
    /// ConfVarName is a class, so var holds a reference. A default ConfPosition, or one created
    /// with new ConfPosition(), has var null until reset() runs; write then writes it as a reset
    /// one.
    /// </summary>
    public ConfVarName var;
    /// <summary>
    /// No initializer, so a default ConfPosition has sval null until reset sets it to string.Empty.
    /// </summary>
    public string sval;
    /// <summary>
    /// Written last. Its meaning alongside x, y, z and sval depends on code outside these methods,
    /// which store and serialize all fields regardless of type.
    /// </summary>
    public float val;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 86725814u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 86725814u;
    }

    public string CLASS_NAME()
    {
        return "ConfPosition";
    }

    public void reset()
    {
        // Resets to the named member CURRENT, unlike ConfEvalOpcode and ConfRotation, which reset
        // to the enum's zero value.
        type = EnumPositionType.CURRENT;
        x = 0.0f;
        y = 0.0f;
        z = 0.0f;
        // Allocates a ConfVarName only when there is none. Otherwise it clears the existing
        // object, and that object may be shared with copies of this struct.
        if (var == null)
        {
            var = new ConfVarName();
        }
        else
        {
            var.reset();
        }
        sval = string.Empty;
        val = 0.0f;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            // The type enum is written as a 32-bit integer by cast, as in the other records.
            err = writer.WriteI32((int)type);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(x);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(y);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(z);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            // If var is still null, a fresh ConfVarName is written in its place, so the stream
            // gets a nested array of 0, 0 and an empty string. var itself stays null.
            err = (this.var ?? new ConfVarName()).write(writer);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            // sval is written as it is; only reset or a successful read sets it to string.Empty.
            err = writer.WriteString(sval);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(val);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Holds the raw integer because ReadI32 needs a ref int, not the enum field.
        var tmp_type = 0;
        // Ensures var is non-null before the nested read below, even when this struct started as
        // default with var null.
        this.reset();
        {
            err = reader.ReadI32(ref tmp_type);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfPosition.type', " + err);
                return (err);
            }
            // Any integer is accepted and cast to EnumPositionType without checking it against the
            // enum's members.
            type = (EnumPositionType)tmp_type;
        }

        {
            err = reader.ReadFloat(ref x);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfPosition.x', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref y);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfPosition.y', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref z);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfPosition.z', " + err);
                return (err);
            }
        }

        {
            // Reads the nested ConfVarName array in place, into the object that reset created or
            // cleared.
            err = this.var.read(reader);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfPosition.var', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadString(ref sval);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfPosition.sval', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref val);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfPosition.val', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        // The count is 7 because var counts as one element, even though it expands to its own
        // 3-element array.
        return 7;
    }

    public void copyFrom(ConfPosition other)
    {
        // reset makes sure this.var exists, so the var.copyFrom call below has an object to fill.
        this.reset();
        {
            this.type = other.type;
        }
        {
            this.x = other.x;
        }
        {
            this.y = other.y;
        }
        {
            this.z = other.z;
        }
        {
            // Copies other's values into this position's own ConfVarName instead of taking other's
            // reference. other.var is dereferenced, so it must not be null here.
            this.var.copyFrom(other.var);
        }
        {
            this.sval = other.sval;
        }
        {
            this.val = other.val;
        }
    }
}
/// <summary>
/// A value type with a reference-type var, serialized as a 3-element array: type as an integer, var
/// as a nested array, then sval. As with ConfPosition, a copy made by assignment shares the same
/// var object.
/// </summary>
public struct ConfRotation : IMetaStruct
{
    public EnumRotationType type;
    public ConfVarName var;
    /// <summary>
    /// Null in a default instance until reset or read sets it.
    /// </summary>
    public string sval;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 175843506u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 175843506u;
    }

    public string CLASS_NAME()
    {
        return "ConfRotation";
    }

    public void reset()
    {
        // Uses the enum's zero value, not a named member.
        type = (EnumRotationType)0;
        // Creates var on first reset and clears it in place afterwards, so readFields can always
        // call var.read.
        if (var == null)
        {
            var = new ConfVarName();
        }
        else
        {
            var.reset();
        }
        sval = string.Empty;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            // Cast to int for the stream. readFields reverses the cast without checking the range.
            err = writer.WriteI32((int)type);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            // A null var is written as a fresh ConfVarName: 0, 0 and an empty string.
            err = (this.var ?? new ConfVarName()).write(writer);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteString(sval);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        var tmp_type = 0;
        // After this call var is non-null and cleared, and sval is empty, before any value is
        // read.
        this.reset();
        {
            err = reader.ReadI32(ref tmp_type);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfRotation.type', " + err);
                return (err);
            }
            type = (EnumRotationType)tmp_type;
        }

        {
            // A nested read. If it fails, ConfVarName logs its own field first and this line logs
            // 'ConfRotation.var' after it.
            err = this.var.read(reader);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfRotation.var', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadString(ref sval);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfRotation.sval', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        // The count is 3, with var counting as a single nested element.
        return 3;
    }

    public void copyFrom(ConfRotation other)
    {
        this.reset();
        {
            this.type = other.type;
        }
        {
            // Fills this rotation's own ConfVarName from other.var, which must not be null.
            this.var.copyFrom(other.var);
        }
        {
            this.sval = other.sval;
        }
    }
}
/// <summary>
/// A value type serialized as a 4-element array: type, var as a nested array, sval and val. Its
/// var, like ConfPosition's, is a reference shared by copies made through assignment.
/// </summary>
public struct ConfTarget : IMetaStruct
{
    public EnumTargetType type;
    public ConfVarName var;
    public string sval;
    /// <summary>
    /// A float written after the string. It is stored and copied alongside the other fields without
    /// any interpretation here.
    /// </summary>
    public float val;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 148626079u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 148626079u;
    }

    public string CLASS_NAME()
    {
        return "ConfTarget";
    }

    public void reset()
    {
        // Resets to the named member SELF rather than to the enum's zero value.
        type = EnumTargetType.SELF;
        // The same create-or-clear pattern as the other records with a var, guaranteeing a
        // non-null var after reset.
        if (var == null)
        {
            var = new ConfVarName();
        }
        else
        {
            var.reset();
        }
        sval = string.Empty;
        val = 0.0f;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            err = writer.WriteI32((int)type);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            // Writes a fresh default ConfVarName if var is null, so the array still has exactly 4
            // elements.
            err = (this.var ?? new ConfVarName()).write(writer);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteString(sval);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(val);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        var tmp_type = 0;
        // Clears everything first. A failure on sval leaves type and var read, sval empty and val
        // at 0.
        this.reset();
        {
            err = reader.ReadI32(ref tmp_type);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTarget.type', " + err);
                return (err);
            }
            // An unchecked cast, so an integer that names no EnumTargetType member is stored as it
            // is.
            type = (EnumTargetType)tmp_type;
        }

        {
            // The nested ConfVarName handles its own array framing and logging.
            err = this.var.read(reader);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTarget.var', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadString(ref sval);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTarget.sval', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref val);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTarget.val', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        // Counts 4 elements: type, var, sval and val.
        return 4;
    }

    public void copyFrom(ConfTarget other)
    {
        this.reset();
        {
            this.type = other.type;
        }
        {
            // Copies other.var's values into this target's ConfVarName; other.var must be
            // non-null.
            this.var.copyFrom(other.var);
        }
        {
            this.sval = other.sval;
        }
        {
            this.val = other.val;
        }
    }
}
/// <summary>
/// Two floats serialized as a 2-element array, min first. No method checks that min is not greater
/// than max.
/// </summary>
public struct ConfRange : IMetaStruct
{
    public float min;
    public float max;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 161333460u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 161333460u;
    }

    public string CLASS_NAME()
    {
        return "ConfRange";
    }

    public void reset()
    {
        // Both bounds become 0, so a reset range contains only the value 0 if callers treat it as
        // inclusive.
        min = 0.0f;
        max = 0.0f;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            // min is written before max, and readFields reads them back in that order.
            err = writer.WriteFloat(min);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteFloat(max);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Zeroes both bounds first. A failed read of max leaves max at 0 even if min was read.
        this.reset();
        {
            err = reader.ReadFloat(ref min);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfRange.min', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadFloat(ref max);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfRange.max', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        return 2;
    }

    /// <summary>
    /// A plain field copy. The bounds are not reordered or validated.
    /// </summary>
    public void copyFrom(ConfRange other)
    {
        this.reset();
        {
            this.min = other.min;
        }
        {
            this.max = other.max;
        }
    }
}
/// <summary>
/// A class of three unsigned 32-bit values, serialized as a 3-element array in the order time,
/// cost, boost_cost.
/// </summary>
public class ConfUpgradeSpec : IMetaStruct
{
    /// <summary>
    /// Unsigned 32-bit, written with WriteU32 and read with ReadU32, so values range from 0 to
    /// 4294967295.
    /// </summary>
    public uint time;
    public uint cost;
    public uint boost_cost;
    /********************************/
    /*  meta static functions       */
    /********************************/
    public static hash_t STATIC_CLASS_ID = 46083448u;

    /********************************/
    /*  meta member functions       */
    /********************************/
    public hash_t CLASS_ID()
    {
        return 46083448u;
    }

    public string CLASS_NAME()
    {
        return "ConfUpgradeSpec";
    }

    public void reset()
    {
        // All three values become 0, the same state as a new ConfUpgradeSpec.
        time = 0;
        cost = 0;
        boost_cost = 0;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;

        err = writer.BeginArray((int)getFieldsCount());

        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writeFields(writer);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = writer.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        {
            // Each of the three values is written with WriteU32. The order time, cost, boost_cost
            // must match readFields.
            err = writer.WriteU32(time);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteU32(cost);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        {
            err = writer.WriteU32(boost_cost);
            if (err != MetaIoError.SUCCESS)
            {
                return (err);
            }
        }

        return (err);
    }

    public MetaIoError read(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        err = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = readFields(reader);
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        err = reader.EndArray();
        if (err != MetaIoError.SUCCESS)
        {
            return err;
        }

        return (err);
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError err = MetaIoError.SUCCESS;
        // Zeroes all three before reading. If cost fails to read, time keeps its new value and
        // cost and boost_cost stay 0.
        this.reset();
        {
            err = reader.ReadU32(ref time);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfUpgradeSpec.time', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadU32(ref cost);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfUpgradeSpec.cost', " + err);
                return (err);
            }
        }

        {
            err = reader.ReadU32(ref boost_cost);
            if (err != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfUpgradeSpec.boost_cost', " + err);
                return (err);
            }
        }

        return (err);
    }

    public int getFieldsCount()
    {
        // Equals the three U32 values written by writeFields.
        return 3;
    }

    /// <summary>
    /// Resets and then copies all three values, so this object does not share any state with other
    /// afterwards.
    /// </summary>
    public void copyFrom(ConfUpgradeSpec other)
    {
        this.reset();
        {
            this.time = other.time;
        }
        {
            this.cost = other.cost;
        }
        {
            this.boost_cost = other.boost_cost;
        }
    }
}

}  // namespace game
