/*
 * Serializable script nodes and one config record, each of which writes itself into an IDataWriter
 * as one array and reads itself back from an IDataReader in the same field order. write opens an
 * array sized by getFieldsCount, lets writeFields emit the base class's fields and then its own,
 * and closes the array. read mirrors this, and readFields resets the object first so that lists
 * are empty and nested objects exist before values go into them. Any code other than SUCCESS stops
 * the sequence at once and is returned unchanged, which can leave the object partly filled.
 * copyFrom resets and then copies, building new ConfEvalOpcode and ConfDynArg objects rather than
 * sharing the other instance's ones.
 */
using game;
using msgpack;
using System.Collections.Generic;
namespace game
{
/// <summary>
/// A script node with no fields of its own, so everything it writes and reads comes from
/// ScriptBase. The class names IMetaStruct in its own base list, so calls made through that
/// interface reach the members declared here rather than the ScriptBase ones.
/// </summary>
public class Script_RUNNING : ScriptBase, IMetaStruct
{
    public Script_RUNNING()
    {
    }
    /// <summary>
    /// Kept equal to the literal that CLASS_ID returns. The method does not read this field, so the
    /// two values must be edited together or they will disagree.
    /// </summary>
    public static uint STATIC_CLASS_ID = 575719u;
    public uint CLASS_ID()
    {
        return 575719u;
    }
    public string CLASS_NAME()
    {
        return "Script_RUNNING";
    }
    /// <summary>
    /// There is nothing of its own to clear, so this only forwards to ScriptBase.reset.
    /// </summary>
    public void reset()
    {
        base.reset();
    }
    /// <summary>
    /// Writes one array whose declared length is getFieldsCount(), here 0, with the output of
    /// writeFields inside it. A failure from BeginArray or from writeFields returns before EndArray
    /// is written.
    /// </summary>
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// Emits only the ScriptBase fields. A new field would go after the base.writeFields call and
    /// would have to be read in the same position in readFields.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = base.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// Enters the array, fills the fields, then leaves the array. The outer array's length is never
    /// queried here, so the count that write declared is not checked against anything.
    /// </summary>
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// Resets first so that a reused instance keeps no state from an earlier read, then hands off
    /// to ScriptBase.readFields.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = base.readFields(reader);
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// Counts only the fields this class declares, which is none. write passes this value to
    /// BeginArray.
    /// </summary>
    public int getFieldsCount()
    {
        return 0;
    }
    /// <summary>
    /// Resets, then lets ScriptBase copy the inherited state, which is all this node carries.
    /// </summary>
    public void copyFrom(Script_RUNNING other)
    {
        this.reset();
        base.copyFrom(other);
    }
}
}
namespace game
{
/// <summary>
/// A script node derived from ScriptComposite that adds no fields of its own. Its serialized
/// content is whatever ScriptComposite writes, wrapped in one array.
/// </summary>
public class Script_DEFER : ScriptComposite, IMetaStruct
{
    public Script_DEFER()
    {
    }
    /// <summary>
    /// Matches the literal returned by CLASS_ID. The two are separate values and must be edited
    /// together.
    /// </summary>
    public static uint STATIC_CLASS_ID = 252718870u;
    public uint CLASS_ID()
    {
        return 252718870u;
    }
    public string CLASS_NAME()
    {
        return "Script_DEFER";
    }
    public void reset()
    {
        base.reset();
    }
    /// <summary>
    /// Same framing as the other records: BeginArray with getFieldsCount(), then the fields, then
    /// EndArray, stopping at the first failure.
    /// </summary>
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// Hands off entirely to ScriptComposite.writeFields, so the base class decides what goes
    /// inside the array.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = base.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// reset also resets ScriptComposite through base.reset, and it runs before the base class
    /// reads its fields.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = base.readFields(reader);
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// write uses this value as the declared length of the outer array.
    /// </summary>
    public int getFieldsCount()
    {
        return 1;
    }
    /// <summary>
    /// Only inherited state exists, so copying is a reset followed by ScriptComposite.copyFrom.
    /// </summary>
    public void copyFrom(Script_DEFER other)
    {
        this.reset();
        base.copyFrom(other);
    }
}
}
namespace game
{
/// <summary>
/// A standalone config record that pairs a list of strings with a list of ConfEvalOpcode values. It
/// has no base class, so its array holds exactly these two lists, in declaration order.
/// </summary>
public class ConfDynArg : IMetaStruct
{
    /// <summary>
    /// Written first, as an inner array of strings.
    /// </summary>
    public List<string> path = new List<string>();
    /// <summary>
    /// Written second, as an inner array in which each element is emitted by its own write method.
    /// </summary>
    public List<ConfEvalOpcode> val = new List<ConfEvalOpcode>();
    public ConfDynArg()
    {
    }
    public static uint STATIC_CLASS_ID = 212800378u;
    public uint CLASS_ID()
    {
        return 212800378u;
    }
    public string CLASS_NAME()
    {
        return "ConfDynArg";
    }
    /// <summary>
    /// Recreates either list if it was set to null, then empties it. readFields and copyFrom rely
    /// on this so they can use Capacity and Add without null checks.
    /// </summary>
    public void reset()
    {
        if (this.path == null)
        {
            this.path = new List<string>();
        }
        this.path.Clear();
        if (this.val == null)
        {
            this.val = new List<ConfEvalOpcode>();
        }
        this.val.Clear();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// Writes path, then val, each as a counted array. A null list is written as an empty array.
    /// For example, path = ["a","b"] with val = null gives an array of two strings followed by an
    /// array with zero entries.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = writer.BeginArray((this.path != null) ? this.path.Count : 0);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        // The bound is evaluated again on each pass, so it matches the count given to BeginArray
        // as long as the list is not changed during the write.
        for (int i = 0; i < ((this.path != null) ? this.path.Count : 0); i++)
        {
            metaIoError = writer.WriteString(this.path[i]);
            if (metaIoError != MetaIoError.SUCCESS)
            {
                return metaIoError;
            }
        }
        metaIoError = writer.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = writer.BeginArray((this.val != null) ? this.val.Count : 0);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        for (int j = 0; j < ((this.val != null) ? this.val.Count : 0); j++)
        {
            // Each opcode writes its own framing. A failure partway through returns that code with
            // the surrounding array left unclosed.
            metaIoError = this.val[j].write(writer);
            if (metaIoError != MetaIoError.SUCCESS)
            {
                return metaIoError;
            }
        }
        metaIoError = writer.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// Reads the two arrays in the order writeFields produced them. reset runs first so both lists
    /// are non-null and empty; elements are appended, so skipping the reset would add the new data
    /// after the old.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = reader.BeginArray();
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'ConfDynArg.path.BeginArray', " + metaIoError);
            return metaIoError;
        }
        int num = 0;
        // The element count comes from the reader once BeginArray has succeeded, and the loop
        // below reads exactly that many strings.
        metaIoError = reader.GetArraySize(ref num);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        // Raises the capacity once to the announced size to avoid repeated growth. A size of zero
        // or less leaves the capacity as it is, and the loop does not run.
        if (this.path.Capacity < num)
        {
            this.path.Capacity = num;
        }
        while (num > 0)
        {
            // A fresh local for each element is passed by ref, and the value ReadString leaves
            // there is what gets stored.
            string item = string.Empty;
            MetaIoError metaIoError3 = reader.ReadString(ref item);
            metaIoError = metaIoError3;
            if (metaIoError3 != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDynArg.path.[]', " + metaIoError);
                return metaIoError;
            }
            this.path.Add(item);
            num--;
        }
        MetaIoError metaIoError4 = reader.EndArray();
        metaIoError = metaIoError4;
        if (metaIoError4 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'ConfDynArg.path.EndArray', " + metaIoError);
            return metaIoError;
        }
        // The val array is started only after path's EndArray has succeeded, which matches the
        // write order.
        MetaIoError metaIoError5 = reader.BeginArray();
        metaIoError = metaIoError5;
        if (metaIoError5 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'ConfDynArg.val.BeginArray', " + metaIoError);
            return metaIoError;
        }
        int num2 = 0;
        metaIoError = reader.GetArraySize(ref num2);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        if (this.val.Capacity < num2)
        {
            this.val.Capacity = num2;
        }
        while (num2 > 0)
        {
            // A new opcode is built for each element so that every list entry is a distinct
            // object. Its own read method consumes its encoding.
            ConfEvalOpcode confEvalOpcode = new ConfEvalOpcode();
            MetaIoError metaIoError6 = confEvalOpcode.read(reader);
            metaIoError = metaIoError6;
            if (metaIoError6 != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDynArg.val.[]', " + metaIoError);
                return metaIoError;
            }
            this.val.Add(confEvalOpcode);
            num2--;
        }
        MetaIoError metaIoError7 = reader.EndArray();
        metaIoError = metaIoError7;
        if (metaIoError7 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'ConfDynArg.val.EndArray', " + metaIoError);
            return metaIoError;
        }
        return metaIoError;
    }
    public int getFieldsCount()
    {
        return 2;
    }
    /// <summary>
    /// Rebuilds both lists from other. The string references are added as they are, and each opcode
    /// is cloned into a new ConfEvalOpcode through copyFrom, so the two records share no opcode
    /// objects. A null list in other leaves the matching list empty after reset.
    /// </summary>
    public void copyFrom(ConfDynArg other)
    {
        this.reset();
        if (other.path != null)
        {
            for (int i = 0; i < other.path.Count; i++)
            {
                this.path.Add(other.path[i]);
            }
        }
        if (other.val != null)
        {
            for (int j = 0; j < other.val.Count; j++)
            {
                ConfEvalOpcode confEvalOpcode = new ConfEvalOpcode();
                confEvalOpcode.copyFrom(other.val[j]);
                this.val.Add(confEvalOpcode);
            }
        }
    }
}
}
namespace game
{
/// <summary>
/// A script node holding a target node and a list of ConfDynArg entries. target goes through
/// MetaHelper.writeGeneric and readGeneric instead of its own write and read, and copyFrom
/// instantiates other.target's runtime type. As a result, target is handled as any
/// ScriptBase-derived node rather than as one fixed type.
/// </summary>
public class Script_EvalArgs : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Starts out as a plain ScriptBase. readFields and copyFrom replace this object instead of
    /// filling it in.
    /// </summary>
    public ScriptBase target = new ScriptBase();
    public List<ConfDynArg> args = new List<ConfDynArg>();
    public Script_EvalArgs()
    {
    }
    public static uint STATIC_CLASS_ID = 225538069u;
    public uint CLASS_ID()
    {
        return 225538069u;
    }
    public string CLASS_NAME()
    {
        return "Script_EvalArgs";
    }
    /// <summary>
    /// Resets the inherited state, then resets target and clears args, creating either one first if
    /// it is null. The target object kept here can later be replaced by readFields.
    /// </summary>
    public void reset()
    {
        base.reset();
        if (this.target == null)
        {
            this.target = new ScriptBase();
        }
        this.target.reset();
        if (this.args == null)
        {
            this.args = new List<ConfDynArg>();
        }
        this.args.Clear();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// Order in the output: the ScriptBase fields, then target through writeGeneric, then args as a
    /// counted array of ConfDynArg entries, each framed by its own write. A null args list is
    /// written as an empty array.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = base.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = MetaHelper.writeGeneric(writer, this.target);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = writer.BeginArray((this.args != null) ? this.args.Count : 0);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        for (int i = 0; i < ((this.args != null) ? this.args.Count : 0); i++)
        {
            metaIoError = this.args[i].write(writer);
            if (metaIoError != MetaIoError.SUCCESS)
            {
                return metaIoError;
            }
        }
        metaIoError = writer.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// Follows the write order. target is taken from readGeneric and cast to ScriptBase; the
    /// explicit cast throws if the returned object is not null and not a ScriptBase.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = base.readFields(reader);
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        ScriptBase target = (ScriptBase)MetaHelper.readGeneric(reader, ref metaIoError);
        this.target = target;
        // Reading stops here if readGeneric yields null or sets a failure code, and metaIoError is
        // returned as it stands. In that case args stays as the empty list that reset left.
        if (this.target == null || metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        MetaIoError metaIoError3 = reader.BeginArray();
        metaIoError = metaIoError3;
        if (metaIoError3 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_EvalArgs.args.BeginArray', " + metaIoError);
            return metaIoError;
        }
        int num = 0;
        metaIoError = reader.GetArraySize(ref num);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        // This only ever raises the capacity. With a count of zero or less the loop is skipped and
        // args stays empty.
        if (this.args.Capacity < num)
        {
            this.args.Capacity = num;
        }
        while (num > 0)
        {
            // Each entry is a new ConfDynArg filled by its own read, which consumes its outer
            // array and both of its inner lists.
            ConfDynArg confDynArg = new ConfDynArg();
            MetaIoError metaIoError4 = confDynArg.read(reader);
            metaIoError = metaIoError4;
            if (metaIoError4 != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EvalArgs.args.[]', " + metaIoError);
                return metaIoError;
            }
            this.args.Add(confDynArg);
            num--;
        }
        MetaIoError metaIoError5 = reader.EndArray();
        metaIoError = metaIoError5;
        if (metaIoError5 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_EvalArgs.args.EndArray', " + metaIoError);
            return metaIoError;
        }
        return metaIoError;
    }
    public int getFieldsCount()
    {
        return 2;
    }
    /// <summary>
    /// Resets, copies the inherited state, replaces target, then clones each ConfDynArg. The
    /// dynamic call selects the copyFrom overload that matches target's runtime type when it runs,
    /// which a call typed as ScriptBase would not do.
    /// </summary>
    public void copyFrom(Script_EvalArgs other)
    {
        this.reset();
        base.copyFrom(other);
        // The target is copied into a new object of other.target's own type.
        this.target = (ScriptBase)System.Activator.CreateInstance(other.target.GetType());
        ((dynamic)this.target).copyFrom((dynamic)other.target);
        // Arguments are cloned one by one into new ConfDynArg objects. A null list in other leaves
        // this list empty, as reset left it.
        if (other.args != null)
        {
            for (int i = 0; i < other.args.Count; i++)
            {
                ConfDynArg confDynArg = new ConfDynArg();
                confDynArg.copyFrom(other.args[i]);
                this.args.Add(confDynArg);
            }
        }
    }
}
}
namespace game
{
/// <summary>
/// A script node that carries one string, msg, after the ScriptBase fields.
/// </summary>
public class Script_Debug : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Defaults to the empty string, and reset restores that value.
    /// </summary>
    public string msg = string.Empty;
    public Script_Debug()
    {
    }
    public static uint STATIC_CLASS_ID = 160668868u;
    public uint CLASS_ID()
    {
        return 160668868u;
    }
    public string CLASS_NAME()
    {
        return "Script_Debug";
    }
    public void reset()
    {
        base.reset();
        this.msg = string.Empty;
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// Writes the base fields, then msg as a single string.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = base.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = writer.WriteString(this.msg);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// msg is read straight into the field by ref. If ReadString fails, the field holds whatever
    /// the call left in it, and the error is logged with the field path.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = base.readFields(reader);
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        MetaIoError metaIoError3 = reader.ReadString(ref this.msg);
        metaIoError = metaIoError3;
        if (metaIoError3 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_Debug.msg', " + metaIoError);
            return metaIoError;
        }
        return metaIoError;
    }
    public int getFieldsCount()
    {
        return 1;
    }
    /// <summary>
    /// Strings are immutable, so sharing the reference in msg cannot let one node change the
    /// other's message.
    /// </summary>
    public void copyFrom(Script_Debug other)
    {
        this.reset();
        base.copyFrom(other);
        this.msg = other.msg;
    }
}
}
namespace game
{
/// <summary>
/// A script node with no fields of its own, so serialization and copying go straight to ScriptBase.
/// </summary>
public class Script_DebugBreak : ScriptBase, IMetaStruct
{
    public Script_DebugBreak()
    {
    }
    public static uint STATIC_CLASS_ID = 152114982u;
    public uint CLASS_ID()
    {
        return 152114982u;
    }
    public string CLASS_NAME()
    {
        return "Script_DebugBreak";
    }
    /// <summary>
    /// Only inherited state exists to clear.
    /// </summary>
    public void reset()
    {
        base.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// Only inherited fields are emitted.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = base.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = base.readFields(reader);
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// Zero fields of its own; write declares an outer array of this length.
    /// </summary>
    public int getFieldsCount()
    {
        return 0;
    }
    /// <summary>
    /// Copying is a reset plus ScriptBase.copyFrom.
    /// </summary>
    public void copyFrom(Script_DebugBreak other)
    {
        this.reset();
        base.copyFrom(other);
    }
}
}
namespace game
{
/// <summary>
/// A script node with a ConfVarName and a float. The order in the output is var then ttl, which is
/// not the declaration order. writeFields, readFields and copyFrom all handle var first.
/// </summary>
public class Script_DebugRay : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Set to 0 by reset, and read with ReadFloat after var.
    /// </summary>
    public float ttl;
    /// <summary>
    /// A nested record written and read through its own write and read methods.
    /// </summary>
    public ConfVarName var = new ConfVarName();
    public Script_DebugRay()
    {
    }
    public static uint STATIC_CLASS_ID = 118655263u;
    public uint CLASS_ID()
    {
        return 118655263u;
    }
    public string CLASS_NAME()
    {
        return "Script_DebugRay";
    }
    /// <summary>
    /// Makes sure var exists and is reset before ttl is zeroed, so that readFields can read into
    /// var in place.
    /// </summary>
    public void reset()
    {
        base.reset();
        if (this.var == null)
        {
            this.var = new ConfVarName();
        }
        this.var.reset();
        this.ttl = 0f;
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// Base fields first, then var's own encoding, then ttl as a float. readFields must keep this
    /// sequence.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = base.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.var.write(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = writer.WriteFloat(this.ttl);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = base.readFields(reader);
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        // var is filled in place rather than replaced, which is why reset keeps it non-null.
        MetaIoError metaIoError3 = this.var.read(reader);
        metaIoError = metaIoError3;
        if (metaIoError3 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_DebugRay.var', " + metaIoError);
            return metaIoError;
        }
        MetaIoError metaIoError4 = reader.ReadFloat(ref this.ttl);
        metaIoError = metaIoError4;
        if (metaIoError4 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_DebugRay.ttl', " + metaIoError);
            return metaIoError;
        }
        return metaIoError;
    }
    public int getFieldsCount()
    {
        return 2;
    }
    /// <summary>
    /// var is copied into this node's own ConfVarName, so the two nodes keep separate objects. ttl
    /// is copied by value.
    /// </summary>
    public void copyFrom(Script_DebugRay other)
    {
        this.reset();
        base.copyFrom(other);
        this.var.copyFrom(other.var);
        this.ttl = other.ttl;
    }
}
}
namespace game
{
/// <summary>
/// Same shape as Script_Debug: the ScriptBase fields followed by one msg string. The two classes
/// differ in CLASS_ID and CLASS_NAME.
/// </summary>
public class Script_Error : ScriptBase, IMetaStruct
{
    public string msg = string.Empty;
    public Script_Error()
    {
    }
    /// <summary>
    /// Matches the literal returned by CLASS_ID, and both must change together.
    /// </summary>
    public static uint STATIC_CLASS_ID = 149645074u;
    public uint CLASS_ID()
    {
        return 149645074u;
    }
    public string CLASS_NAME()
    {
        return "Script_Error";
    }
    public void reset()
    {
        base.reset();
        this.msg = string.Empty;
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// Writes the base fields, then msg as a string.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = base.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = writer.WriteString(this.msg);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// Resets, reads the base fields, then reads msg by ref directly into the field.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = base.readFields(reader);
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        // On failure the error is logged with the field path and returned, and msg holds whatever
        // ReadString left there.
        MetaIoError metaIoError3 = reader.ReadString(ref this.msg);
        metaIoError = metaIoError3;
        if (metaIoError3 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_Error.msg', " + metaIoError);
            return metaIoError;
        }
        return metaIoError;
    }
    public int getFieldsCount()
    {
        return 1;
    }
    /// <summary>
    /// Strings are immutable, so assigning msg shares no mutable state.
    /// </summary>
    public void copyFrom(Script_Error other)
    {
        this.reset();
        base.copyFrom(other);
        this.msg = other.msg;
    }
}
}
namespace game
{
/// <summary>
/// A script node with two ConfVarName records and an int, handled in the order arr, idx, var.
/// reset, writeFields, readFields and copyFrom all keep that order.
/// </summary>
public class Script_ArrayGet : ScriptBase, IMetaStruct
{
    /// <summary>
    /// A signed 32-bit value, written with WriteI32 and read with ReadI32, so negative values keep
    /// their sign through a round trip.
    /// </summary>
    public int idx;
    public ConfVarName arr = new ConfVarName();
    public ConfVarName var = new ConfVarName();
    public Script_ArrayGet()
    {
    }
    public static uint STATIC_CLASS_ID = 197914220u;
    public uint CLASS_ID()
    {
        return 197914220u;
    }
    public string CLASS_NAME()
    {
        return "Script_ArrayGet";
    }
    /// <summary>
    /// Both ConfVarName fields are created if null and reset in place, so readFields can fill them
    /// directly.
    /// </summary>
    public void reset()
    {
        base.reset();
        if (this.arr == null)
        {
            this.arr = new ConfVarName();
        }
        this.arr.reset();
        this.idx = 0;
        if (this.var == null)
        {
            this.var = new ConfVarName();
        }
        this.var.reset();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// After the base fields come arr's own encoding, then idx as a 32-bit integer (for example 3),
    /// then var's encoding.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = base.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.arr.write(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = writer.WriteI32(this.idx);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.var.write(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// Each step logs and returns on failure, so if idx fails to read, var stays as reset left it.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = base.readFields(reader);
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        MetaIoError metaIoError3 = this.arr.read(reader);
        metaIoError = metaIoError3;
        if (metaIoError3 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ArrayGet.arr', " + metaIoError);
            return metaIoError;
        }
        MetaIoError metaIoError4 = reader.ReadI32(ref this.idx);
        metaIoError = metaIoError4;
        if (metaIoError4 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ArrayGet.idx', " + metaIoError);
            return metaIoError;
        }
        MetaIoError metaIoError5 = this.var.read(reader);
        metaIoError = metaIoError5;
        if (metaIoError5 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ArrayGet.var', " + metaIoError);
            return metaIoError;
        }
        return metaIoError;
    }
    public int getFieldsCount()
    {
        return 3;
    }
    /// <summary>
    /// Both ConfVarName fields are copied into this node's existing objects rather than shared, and
    /// idx is copied by value.
    /// </summary>
    public void copyFrom(Script_ArrayGet other)
    {
        this.reset();
        base.copyFrom(other);
        this.arr.copyFrom(other.arr);
        this.idx = other.idx;
        this.var.copyFrom(other.var);
    }
}
}
namespace game
{
/// <summary>
/// A script node with a ConfVarName followed by two independent string lists, vals and strs, each
/// written as its own counted array.
/// </summary>
public class Script_ArraySet : ScriptBase, IMetaStruct
{
    public ConfVarName arr = new ConfVarName();
    public List<string> vals = new List<string>();
    public List<string> strs = new List<string>();
    public Script_ArraySet()
    {
    }
    public static uint STATIC_CLASS_ID = 15001024u;
    public uint CLASS_ID()
    {
        return 15001024u;
    }
    public string CLASS_NAME()
    {
        return "Script_ArraySet";
    }
    /// <summary>
    /// Ensures arr, vals and strs are non-null, then resets arr and empties both lists, so
    /// readFields can append to them and read arr in place.
    /// </summary>
    public void reset()
    {
        base.reset();
        if (this.arr == null)
        {
            this.arr = new ConfVarName();
        }
        this.arr.reset();
        if (this.vals == null)
        {
            this.vals = new List<string>();
        }
        this.vals.Clear();
        if (this.strs == null)
        {
            this.strs = new List<string>();
        }
        this.strs.Clear();
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// After arr, both lists follow as counted arrays, and a null list is written as an empty
    /// array. For example, vals = ["1","2"] with strs empty gives an array of two strings, then an
    /// array with zero entries.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = base.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.arr.write(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = writer.BeginArray((this.vals != null) ? this.vals.Count : 0);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        for (int i = 0; i < ((this.vals != null) ? this.vals.Count : 0); i++)
        {
            metaIoError = writer.WriteString(this.vals[i]);
            if (metaIoError != MetaIoError.SUCCESS)
            {
                return metaIoError;
            }
        }
        metaIoError = writer.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = writer.BeginArray((this.strs != null) ? this.strs.Count : 0);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        for (int j = 0; j < ((this.strs != null) ? this.strs.Count : 0); j++)
        {
            metaIoError = writer.WriteString(this.strs[j]);
            if (metaIoError != MetaIoError.SUCCESS)
            {
                return metaIoError;
            }
        }
        metaIoError = writer.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// Reads arr, then vals, then strs. Each list is bracketed by BeginArray and EndArray, with its
    /// size taken from the reader. The reset beforehand makes sure both lists start empty.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = base.readFields(reader);
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        MetaIoError metaIoError3 = this.arr.read(reader);
        metaIoError = metaIoError3;
        if (metaIoError3 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ArraySet.arr', " + metaIoError);
            return metaIoError;
        }
        MetaIoError metaIoError4 = reader.BeginArray();
        metaIoError = metaIoError4;
        if (metaIoError4 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ArraySet.vals.BeginArray', " + metaIoError);
            return metaIoError;
        }
        int num = 0;
        metaIoError = reader.GetArraySize(ref num);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        // This only raises the capacity. A size of zero or less skips the loop and leaves vals
        // empty.
        if (this.vals.Capacity < num)
        {
            this.vals.Capacity = num;
        }
        while (num > 0)
        {
            string item = string.Empty;
            MetaIoError metaIoError5 = reader.ReadString(ref item);
            metaIoError = metaIoError5;
            if (metaIoError5 != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ArraySet.vals.[]', " + metaIoError);
                return metaIoError;
            }
            this.vals.Add(item);
            num--;
        }
        MetaIoError metaIoError6 = reader.EndArray();
        metaIoError = metaIoError6;
        if (metaIoError6 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ArraySet.vals.EndArray', " + metaIoError);
            return metaIoError;
        }
        // strs is started only after vals has been closed, which matches the write order.
        MetaIoError metaIoError7 = reader.BeginArray();
        metaIoError = metaIoError7;
        if (metaIoError7 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ArraySet.strs.BeginArray', " + metaIoError);
            return metaIoError;
        }
        int num2 = 0;
        metaIoError = reader.GetArraySize(ref num2);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        // Same one-time capacity growth as for vals.
        if (this.strs.Capacity < num2)
        {
            this.strs.Capacity = num2;
        }
        while (num2 > 0)
        {
            string item2 = string.Empty;
            MetaIoError metaIoError8 = reader.ReadString(ref item2);
            metaIoError = metaIoError8;
            if (metaIoError8 != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ArraySet.strs.[]', " + metaIoError);
                return metaIoError;
            }
            this.strs.Add(item2);
            num2--;
        }
        MetaIoError metaIoError9 = reader.EndArray();
        metaIoError = metaIoError9;
        if (metaIoError9 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_ArraySet.strs.EndArray', " + metaIoError);
            return metaIoError;
        }
        return metaIoError;
    }
    public int getFieldsCount()
    {
        return 3;
    }
    /// <summary>
    /// Copies arr into this node's own object, then adds the string references from both lists as
    /// they are. A null list in other leaves the matching list empty.
    /// </summary>
    public void copyFrom(Script_ArraySet other)
    {
        this.reset();
        base.copyFrom(other);
        this.arr.copyFrom(other.arr);
        if (other.vals != null)
        {
            for (int i = 0; i < other.vals.Count; i++)
            {
                this.vals.Add(other.vals[i]);
            }
        }
        if (other.strs != null)
        {
            for (int j = 0; j < other.strs.Count; j++)
            {
                this.strs.Add(other.strs[j]);
            }
        }
    }
}
}
namespace game
{
/// <summary>
/// A script node with an unsigned 32-bit ms and a float sec, both written after the ScriptBase
/// fields. Nothing in this class combines the two values.
/// </summary>
public class Script_Wait : ScriptBase, IMetaStruct
{
    /// <summary>
    /// Unsigned, written with WriteU32 and read with ReadU32, so its range is 0 to 4294967295.
    /// </summary>
    public uint ms;
    public float sec;
    public Script_Wait()
    {
    }
    public static uint STATIC_CLASS_ID = 200986968u;
    public uint CLASS_ID()
    {
        return 200986968u;
    }
    public string CLASS_NAME()
    {
        return "Script_Wait";
    }
    /// <summary>
    /// Zeroes both values after resetting the inherited state.
    /// </summary>
    public void reset()
    {
        base.reset();
        this.ms = 0u;
        this.sec = 0f;
    }
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return writer.EndArray();
    }
    /// <summary>
    /// ms is written before sec, and readFields must keep the same order.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = base.writeFields(writer);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = writer.WriteU32(this.ms);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = writer.WriteFloat(this.sec);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        metaIoError = reader.BeginArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = this.readFields(reader);
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        return metaIoError;
    }
    /// <summary>
    /// Reads the base fields, then ms, then sec, directly into the fields by ref. A failure logs
    /// the field path and returns, so sec stays 0 if ms fails.
    /// </summary>
    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError metaIoError = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError metaIoError2 = base.readFields(reader);
        metaIoError = metaIoError2;
        if (metaIoError2 != MetaIoError.SUCCESS)
        {
            return metaIoError;
        }
        MetaIoError metaIoError3 = reader.ReadU32(ref this.ms);
        metaIoError = metaIoError3;
        if (metaIoError3 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_Wait.ms', " + metaIoError);
            return metaIoError;
        }
        MetaIoError metaIoError4 = reader.ReadFloat(ref this.sec);
        metaIoError = metaIoError4;
        if (metaIoError4 != MetaIoError.SUCCESS)
        {
            MetaHelper.LogError("Failed read 'Script_Wait.sec', " + metaIoError);
            return metaIoError;
        }
        return metaIoError;
    }
    public int getFieldsCount()
    {
        return 2;
    }
    /// <summary>
    /// Both values are copied directly after the inherited state.
    /// </summary>
    public void copyFrom(Script_Wait other)
    {
        this.reset();
        base.copyFrom(other);
        this.ms = other.ms;
        this.sec = other.sec;
    }
}
}
