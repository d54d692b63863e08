/*
 * Holds and serializes the settings of seven script steps, each a ScriptBase subclass implementing
 * IMetaStruct. The settings are positions, rotations, vectors, targets, variable names and
 * thresholds. Every type follows one protocol. write opens an array, calls writeFields (base
 * fields first, then its own fields in a fixed order) and closes the array. read mirrors this
 * through readFields, which calls reset first so that any field not reached keeps its default.
 * copyFrom also resets, copies base state and then copies each field. The order inside writeFields
 * and readFields is the stream layout, so the two must always change together.
 */
namespace game
{
///<summary>
///Move to position. It is completed after creature gets into desired position
///
///</summary>
public class Script_MoveToNow : ScriptBase, IMetaStruct 
{
    /// <summary>
    /// The field initializers below give this class's own fields the same values reset assigns, so
    /// a new instance starts in that state without calling reset.
    /// </summary>
    public Script_MoveToNow():base()
    {
    }
    public ConfPosition pos = new ConfPosition();
    public ConfTarget subject = new ConfTarget();
    /// <summary>
    /// Stored as a uint and written with WriteU32; both the initializer and reset set it to 0.
    /// </summary>
    public uint ignore_obstacles = 0;

    /// <summary>
    /// Holds the same number that CLASS_ID returns. The field is static but not readonly, so the
    /// two values have to be kept equal by hand.
    /// </summary>
    public static uint STATIC_CLASS_ID = 132207259;
    public uint CLASS_ID()
    {
        return 132207259;
    }

    public string CLASS_NAME()
    {
        return "Script_MoveToNow";
    }

    /// <summary>
    /// Runs base.reset first. It then replaces pos and subject with new objects rather than
    /// clearing the existing ones, so any outside reference to the old objects is left unchanged.
    /// </summary>
    public void reset()
    {
        base.reset();
        pos = new ConfPosition();
        pos.reset();
        ignore_obstacles = 0;
        subject = new ConfTarget();
        subject.reset();
    }

    public MetaIoError write(IDataWriter writer)
    {
        // getFieldsCount supplies the array length. If BeginArray fails, nothing else is written
        // and EndArray is never called.
        var error = writer.BeginArray(getFieldsCount());
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // Returns EndArray's own result, so SUCCESS here means every field and the closing call
        // succeeded.
        return writer.EndArray();
    }

    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        // Base fields are written first into the same array, so a reader must consume them before
        // pos; readFields keeps the same order.
        error = base.writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = pos.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // The stream order is pos, ignore_obstacles, subject, which differs from the declaration
        // order above; readFields reads in this same order.
        error = writer.WriteU32(ignore_obstacles);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = subject.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return error;
    }

    /// <summary>
    /// Mirrors write: BeginArray, then readFields, then EndArray, returning the first code that is
    /// not SUCCESS. EndArray is skipped when readFields fails.
    /// </summary>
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
        // reset runs before any read. If pos.read fails, for example, ignore_obstacles is back to
        // 0 and subject is a fresh object rather than a value left from an earlier read.
        reset();
        // A failure in the base fields returns without a log line here; only this class's own
        // fields log their name before returning the error.
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = pos.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_MoveToNow.pos', " + error);
            return error;
        }
        error = reader.ReadU32(ref ignore_obstacles);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_MoveToNow.ignore_obstacles', " + error);
            return error;
        }
        error = subject.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_MoveToNow.subject', " + error);
            return error;
        }
        return error;
    }
    
    /// <summary>
    /// Counts only the three fields serialized by this class (pos, ignore_obstacles, subject), not
    /// those written by base.writeFields.
    /// </summary>
    public int getFieldsCount()
    {
        return 3;
    }
    
    
    public void copyFrom(Script_MoveToNow other)
    {
        // reset allocates new pos and subject first, so the copyFrom calls below fill those new
        // objects and leave the previous ones unmodified.
        reset();
        base.copyFrom(other);
        pos.copyFrom(other.pos);
        ignore_obstacles = other.ignore_obstacles;
        subject.copyFrom(other.subject);
    }

}
///<summary>
///Translates and rotates target
///
///</summary>
public class Script_ChangeTransform : ScriptBase, IMetaStruct 
{
    public Script_ChangeTransform():base()
    {
    }
    /// <summary>
    /// How much to translate target
    /// </summary>
    public ConfVec3 translate = new ConfVec3();
    /// <summary>
    /// How much to rotate target
    /// </summary>
    public ConfVec3 rotate = new ConfVec3();

    /// <summary>
    /// Must stay equal to the literal that CLASS_ID returns.
    /// </summary>
    public static uint STATIC_CLASS_ID = 152305898;
    public uint CLASS_ID()
    {
        return 152305898;
    }

    public string CLASS_NAME()
    {
        return "Script_ChangeTransform";
    }

    /// <summary>
    /// translate and rotate are replaced with new ConfVec3 objects that have been reset, not
    /// cleared in place.
    /// </summary>
    public void reset()
    {
        base.reset();
        translate = new ConfVec3();
        translate.reset();
        rotate = new ConfVec3();
        rotate.reset();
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
        // translate is written before rotate, and readFields reads them in that order. Swapping
        // only one side would load the translation into rotate.
        error = translate.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = rotate.write(writer);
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
        // Resetting first means a failed translate.read leaves rotate as a fresh ConfVec3 instead
        // of a previous value.
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = translate.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_ChangeTransform.translate', " + error);
            return error;
        }
        error = rotate.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_ChangeTransform.rotate', " + error);
            return error;
        }
        return error;
    }
    
    /// <summary>
    /// Two own fields, translate and rotate; base fields are not counted.
    /// </summary>
    public int getFieldsCount()
    {
        return 2;
    }
    
    
    public void copyFrom(Script_ChangeTransform other)
    {
        // Both vectors are new objects after reset, so they copy into fresh instances.
        reset();
        base.copyFrom(other);
        translate.copyFrom(other.translate);
        rotate.copyFrom(other.rotate);
    }
}
///<summary>
///Turns to position. It is completes after subject is considered turned
///Turn is considered completed when character is within angle_threshold of target direction from his position
///
///</summary>
public class Script_TurnTo : ScriptBase, IMetaStruct 
{
    public Script_TurnTo():base()
    {
    }
    /// <summary>
    /// What position subject should turn to (if set)
    /// </summary>
    public ConfPosition pos = new ConfPosition();
    /// <summary>
    /// What rotation subject should take (if set)
    /// </summary>
    public ConfRotation rot = new ConfRotation();
    /// <summary>
    /// Minimal angle between character direction and target direction that considers character turned (in degrees)
    /// </summary>
    public float angle_threshold = 10;
    /// <summary>
    /// subject is serialized last, after angle_threshold.
    /// </summary>
    public ConfTarget subject = new ConfTarget();

    /// <summary>
    /// Must stay equal to the value CLASS_ID returns.
    /// </summary>
    public static uint STATIC_CLASS_ID = 82373974;
    public uint CLASS_ID()
    {
        return 82373974;
    }

    public string CLASS_NAME()
    {
        return "Script_TurnTo";
    }

    public void reset()
    {
        base.reset();
        pos = new ConfPosition();
        pos.reset();
        rot = new ConfRotation();
        rot.reset();
        // Restored to 10, not 0, to match the field initializer. A reset instance therefore uses a
        // 10-degree threshold until a read or copyFrom overrides it.
        angle_threshold = 10;
        subject = new ConfTarget();
        subject.reset();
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
        error = rot.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // Written as a float between rot and subject; readFields calls ReadFloat at the same
        // position.
        error = writer.WriteFloat(angle_threshold);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = subject.write(writer);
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
        // If rot.read fails, angle_threshold is still 10 from reset and subject is a fresh
        // ConfTarget.
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = pos.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_TurnTo.pos', " + error);
            return error;
        }
        error = rot.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_TurnTo.rot', " + error);
            return error;
        }
        error = reader.ReadFloat(ref angle_threshold);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_TurnTo.angle_threshold', " + error);
            return error;
        }
        error = subject.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_TurnTo.subject', " + error);
            return error;
        }
        return error;
    }
    
    /// <summary>
    /// Four own fields: pos, rot, angle_threshold, subject.
    /// </summary>
    public int getFieldsCount()
    {
        return 4;
    }
    
    
    public void copyFrom(Script_TurnTo other)
    {
        reset();
        base.copyFrom(other);
        pos.copyFrom(other.pos);
        rot.copyFrom(other.rot);
        // angle_threshold is a plain float, so it is assigned directly. The object fields copy
        // into the instances that reset just allocated.
        angle_threshold = other.angle_threshold;
        subject.copyFrom(other.subject);
    }

}
///<summary>
///Turns to position. This function is instant
///
///</summary>
public class Script_TurnToNow : ScriptBase, IMetaStruct 
{
    /// <summary>
    /// Has the same pos-then-rot layout as Script_TurnTo but no angle_threshold or subject.
    /// </summary>
    public Script_TurnToNow():base()
    {
    }
    /// <summary>
    /// What position subject should turn to (if set)
    /// </summary>
    public ConfPosition pos = new ConfPosition();
    /// <summary>
    /// What rotation subject should take (if set)
    /// </summary>
    public ConfRotation rot = new ConfRotation();

    /// <summary>
    /// Must stay equal to the value CLASS_ID returns.
    /// </summary>
    public static uint STATIC_CLASS_ID = 74538882;
    public uint CLASS_ID()
    {
        return 74538882;
    }

    public string CLASS_NAME()
    {
        return "Script_TurnToNow";
    }

    public void reset()
    {
        base.reset();
        pos = new ConfPosition();
        pos.reset();
        rot = new ConfRotation();
        rot.reset();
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
        // The stream order is pos, then rot, after the base fields.
        error = pos.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = rot.write(writer);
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
        // Resetting first means a failed pos.read leaves rot as a fresh ConfRotation.
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = pos.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_TurnToNow.pos', " + error);
            return error;
        }
        error = rot.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_TurnToNow.rot', " + error);
            return error;
        }
        return error;
    }
    
    /// <summary>
    /// Two own fields, pos and rot.
    /// </summary>
    public int getFieldsCount()
    {
        return 2;
    }
    
    
    public void copyFrom(Script_TurnToNow other)
    {
        reset();
        base.copyFrom(other);
        pos.copyFrom(other.pos);
        rot.copyFrom(other.rot);
    }
}
/// <summary>
/// Stores a target, a position and a variable name, serialized after the base fields in the order
/// target, pos, var.
/// </summary>
public class Script_Pos2Var : ScriptBase, IMetaStruct 
{
    public Script_Pos2Var():base()
    {
    }
    public ConfTarget target = new ConfTarget();
    public ConfPosition pos = new ConfPosition();
    /// <summary>
    /// var is handled differently from target and pos. reset keeps an existing ConfVarName object
    /// and resets it in place instead of allocating a new one.
    /// </summary>
    public ConfVarName var = new ConfVarName();

    public static uint STATIC_CLASS_ID = 167478805;
    public uint CLASS_ID()
    {
        return 167478805;
    }

    public string CLASS_NAME()
    {
        return "Script_Pos2Var";
    }

    public void reset()
    {
        base.reset();
        target = new ConfTarget();
        target.reset();
        pos = new ConfPosition();
        pos.reset();
        // Allocates only when var is null. Otherwise the same instance is reset, so any other
        // holder of this ConfVarName reference also sees it cleared.
        if (var == null) {
            var = new ConfVarName();
        }
        var.reset();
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
        error = target.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = pos.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // var is written last; readFields reads it last as well.
        error = var.write(writer);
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
        // Because reset keeps the var object, a failed target.read leaves var cleared in place
        // rather than replaced.
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = target.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_Pos2Var.target', " + error);
            return error;
        }
        error = pos.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_Pos2Var.pos', " + error);
            return error;
        }
        error = var.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_Pos2Var.var', " + error);
            return error;
        }
        return error;
    }
    
    /// <summary>
    /// Three own fields: target, pos, var.
    /// </summary>
    public int getFieldsCount()
    {
        return 3;
    }
    
    
    public void copyFrom(Script_Pos2Var other)
    {
        reset();
        base.copyFrom(other);
        target.copyFrom(other.target);
        pos.copyFrom(other.pos);
        // reset kept var's instance, so this copies into the existing ConfVarName, while target
        // and pos are copied into newly allocated objects.
        var.copyFrom(other.var);
    }
}
///<summary>
///Puts focus_on_tag to the var
///
///</summary>
public class Script_Tag2Var : ScriptBase, IMetaStruct 
{
    public Script_Tag2Var():base()
    {
    }
    /// <summary>
    /// The stream order is target, then var, after the base fields.
    /// </summary>
    public ConfTarget target = new ConfTarget();
    public ConfVarName var = new ConfVarName();

    public static uint STATIC_CLASS_ID = 48165428;
    public uint CLASS_ID()
    {
        return 48165428;
    }

    public string CLASS_NAME()
    {
        return "Script_Tag2Var";
    }

    public void reset()
    {
        base.reset();
        target = new ConfTarget();
        target.reset();
        // Same in-place rule as the other var fields: a new ConfVarName is created only when var
        // is null.
        if (var == null) {
            var = new ConfVarName();
        }
        var.reset();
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
        error = target.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = var.write(writer);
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
        error = target.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_Tag2Var.target', " + error);
            return error;
        }
        // var is read after target. If target.read fails, var stays in the state reset left it in.
        error = var.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_Tag2Var.var', " + error);
            return error;
        }
        return error;
    }
    
    public int getFieldsCount()
    {
        return 2;
    }
    
    
    /// <summary>
    /// Copies target into a new object and var into the instance reset kept.
    /// </summary>
    public void copyFrom(Script_Tag2Var other)
    {
        reset();
        base.copyFrom(other);
        target.copyFrom(other.target);
        var.copyFrom(other.var);
    }
}
/// <summary>
/// Has the same fields, reset behaviour and stream layout as Script_Tag2Var. Only CLASS_ID,
/// STATIC_CLASS_ID and CLASS_NAME differ, so those are what tell the two types apart in this code.
/// </summary>
public class Script_TargetId2Var : ScriptBase, IMetaStruct 
{
    public Script_TargetId2Var():base()
    {
    }
    public ConfTarget target = new ConfTarget();
    public ConfVarName var = new ConfVarName();

    public static uint STATIC_CLASS_ID = 85999070;
    public uint CLASS_ID()
    {
        return 85999070;
    }

    public string CLASS_NAME()
    {
        return "Script_TargetId2Var";
    }

    public void reset()
    {
        base.reset();
        target = new ConfTarget();
        target.reset();
        // var is reset in place when it already exists; target is always replaced.
        if (var == null) {
            var = new ConfVarName();
        }
        var.reset();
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
        error = target.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = var.write(writer);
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
        error = target.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_TargetId2Var.target', " + error);
            return error;
        }
        error = var.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_TargetId2Var.var', " + error);
            return error;
        }
        return error;
    }
    
    /// <summary>
    /// Two own fields, target and var.
    /// </summary>
    public int getFieldsCount()
    {
        return 2;
    }
    
    
    public void copyFrom(Script_TargetId2Var other)
    {
        reset();
        base.copyFrom(other);
        target.copyFrom(other.target);
        var.copyFrom(other.var);
    }
}
}
