/*
 * Defines seven script-node types that derive from ScriptBase and implement IMetaStruct. Each
 * holds plain configuration values and has one fixed routine for resetting, copying, writing and
 * reading them. Writing opens an array sized by getFieldsCount; writeFields then emits the
 * ScriptBase fields followed by the class's own fields in a fixed order, and the array is closed.
 * Reading mirrors this with BeginArray, readFields and EndArray. readFields and copyFrom both call
 * reset first, so every read or copy starts from the class defaults, and any nonzero MetaIoError
 * stops the chain and is passed up unchanged.
 */
using MsgPack;



namespace game
{
/// <summary>
/// Stores a ConfTarget, an unsigned count and an EnumCompareOp, and serializes them after the
/// ScriptBase fields in exactly that order.
/// </summary>
public class Script_CompareAttacksAmount : ScriptBase, IMetaStruct
{
    
    /// <summary>
    /// The initializer gives default(ConfTarget) and the empty constructor leaves it that way;
    /// reset is the point where a fresh ConfTarget is created and reset.
    /// </summary>
    public ConfTarget unit = default(ConfTarget);
    
    public uint count;	
    /// <summary>
    /// Stored and loaded as its underlying int through WriteI32 and ReadI32, so renumbering
    /// EnumCompareOp members changes the meaning of data already written.
    /// </summary>
    public EnumCompareOp op;	
    
    public Script_CompareAttacksAmount()
    {
    
    }

   /// <summary>
   /// Returned by CLASS_ID for every instance; nothing in these methods computes it, so each
   /// class's number must simply be kept as it is.
   /// </summary>
   static public uint STATIC_CLASS_ID = 256506486;
            
    public uint CLASS_ID() { return STATIC_CLASS_ID; }
    public string CLASS_NAME() { return "Script_CompareAttacksAmount"; }
            
        
    /// <summary>
    /// Declared with new, so it hides ScriptBase.reset: a call through a ScriptBase reference runs
    /// only the base version, while readFields and copyFrom here call this one. The base state is
    /// cleared first, then count becomes 0 and op becomes EQ.
    /// </summary>
    public new void reset()
    {
        base.reset(); 
        unit = new ConfTarget();
        unit.reset();
        count = 0;
        op = EnumCompareOp.EQ;
    }

    /// <summary>
    /// Wraps the fields in one array whose length comes from getFieldsCount; if BeginArray or
    /// writeFields fails, EndArray is never reached and that error is returned as is.
    /// </summary>
    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError error;
        // Any nonzero MetaIoError counts as failure here; SUCCESS is what comes back only when
        // every step passes.
        if ((error = writer.BeginArray(getFieldsCount())) != 0)
            return error;
        if ((error = writeFields(writer)) != 0)
            return error;
        return writer.EndArray();
    }
    
    /// <summary>
    /// Writes base fields first and then unit, count and op into the array that write has already
    /// opened; readFields consumes the same sequence, so the two lists must change together.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        if ((error = base.writeFields(writer)) != 0)
            return error;        
        if ((error = unit.write(writer)) != 0)
            return error;        
        if ((error = writer.WriteU32(count)) != 0)
            return error;        
        // op is cast to int because the writer takes the enum as a signed 32-bit value.
        if ((error = writer.WriteI32((int)op)) != 0)
            return error;        
        return error;
    }    
    
    /// <summary>
    /// Expects the array produced by write; an error from BeginArray, readFields or EndArray is
    /// returned immediately, leaving the reader wherever it stopped.
    /// </summary>
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        
        if ((error = reader.BeginArray()) != 0)
            return error;
        
        if ((error = readFields(reader)) != 0)
            return error;
        
        if ((error = reader.EndArray()) != 0)
            return error;
            
        return error;
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        // Clearing first means that if a read fails partway, fields not yet reached keep their
        // reset defaults instead of stale values; on success every field is overwritten.
        reset();
        
        if ((error = base.readFields(reader)) != 0)
            return error;
        
        if ((error = unit.read(reader)) != 0)
        {
            // Each failed field read is logged with the class and field name plus the error before
            // it is returned; failures from base.readFields are returned here without a log line
            // of their own.
            MetaHelper.LogError("Failed read 'Script_CompareAttacksAmount.unit', " + error);
            return error;
        }
        if ((error = reader.ReadU32(ref count)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_CompareAttacksAmount.count', " + error);
            return error;
        }
        // ReadI32 needs an int by reference, so the value lands in a local first and is then cast
        // to EnumCompareOp without a range check.
        int iop = 0;
        if ((error = reader.ReadI32(ref iop)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_CompareAttacksAmount.op', " + error);
            return error;
        }
        op = (EnumCompareOp)iop;
        
        return error;
    }

    /// <summary>
    /// Returns 3, the count of values this class adds (unit, count, op); write hands it to
    /// BeginArray as the array length.
    /// </summary>
    public int getFieldsCount()
    {
        return 3;
    }
    
    /// <summary>
    /// Resets first, then copies base state and each field; unit is filled through
    /// ConfTarget.copyFrom into the instance that reset just created, rather than pointing at
    /// other.unit.
    /// </summary>
    public void copyFrom(Script_CompareAttacksAmount other)
    {
        reset();
        
        base.copyFrom(other);
        unit.copyFrom(other.unit);
        count = other.count;
        op = other.op;
    }
}
}


namespace game
{
/// <summary>
/// Holds seventeen settings: strings, floats, uint and int values, and nested position, rotation
/// and vector values. They are serialized after the ScriptBase fields in the order fixed by
/// writeFields.
/// </summary>
public class Script_ShowVFX : ScriptBase, IMetaStruct
{
    
    /// <summary>
    /// Declared first but written fourth, after prefab, pos and rot; the wire order is the order in
    /// writeFields, not the declaration order.
    /// </summary>
    public uint tag;	
    public string prefab;	
    public ConfPosition pos = default(ConfPosition);	
    public ConfRotation rot = default(ConfRotation);	
    public float scale_multiply;	
    public ConfVec3 scale = default(ConfVec3);	
    public uint detached;	
    public uint manual;	
    public uint billboard;	
    public float ttl;	
    public float emit_ttl;	
    public string anim_param;	
    public float anim_value;	
    public string anim_layer;	
    public float anim_layer_weight;	
    public int hud_widget_offset;	
    public uint keep_rotation;	
    
    /// <summary>
    /// Sets the nonzero defaults (scale_multiply 1, detached 1, ttl and emit_ttl -1) and empty
    /// strings; reset repeats the same values, so the two lists must stay in step. pos, rot and
    /// scale keep their initializer values until reset runs.
    /// </summary>
    public Script_ShowVFX()
    {
        prefab = string.Empty;
        scale_multiply = 1;
        detached = 1;
        ttl = -1f;
        emit_ttl = -1f;
        anim_param = string.Empty;
        anim_layer = string.Empty;
    
    }

   static public uint STATIC_CLASS_ID = 229770511;
            
    public uint CLASS_ID() { return STATIC_CLASS_ID; }
    public string CLASS_NAME() { return "Script_ShowVFX"; }
            
        
    /// <summary>
    /// Recreates pos, rot and scale as new instances and resets each, then restores the
    /// constructor's defaults and zeros the remaining numeric fields.
    /// </summary>
    public new void reset()
    {
        base.reset();
        
        prefab = string.Empty;
        pos = new ConfPosition();
        pos.reset();
        rot = new ConfRotation();
        rot.reset();
        tag = 0;
        scale_multiply = 1;
        scale = new ConfVec3();
        scale.reset();
        detached = 1;
        manual = 0;
        billboard = 0;
        ttl = -1f;
        emit_ttl = -1f;
        anim_param = string.Empty;
        anim_value = 0f;
        anim_layer = string.Empty;
        anim_layer_weight = 0f;
        hud_widget_offset = 0;
        keep_rotation = 0;
        
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError error;
        if ((error = writer.BeginArray(getFieldsCount())) != 0)
            return error;
        if ((error = writeFields(writer)) != 0)
            return error;
        return writer.EndArray();
    }
    
    /// <summary>
    /// Sequence after the base fields: prefab, pos, rot, tag, scale_multiply, scale, detached,
    /// manual, billboard, ttl, emit_ttl, anim_param, anim_value, anim_layer, anim_layer_weight,
    /// hud_widget_offset, keep_rotation. readFields reads exactly this, and swapping any two shifts
    /// every later value.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        if ((error = base.writeFields(writer)) != 0)
            return error;        
        if ((error = writer.WriteString(prefab)) != 0)
            return error;        
        if ((error = pos.write(writer)) != 0)
            return error;        
        if ((error = rot.write(writer)) != 0)
            return error;        
        if ((error = writer.WriteU32(tag)) != 0)
            return error;        
        if ((error = writer.WriteFloat(scale_multiply)) != 0)
            return error;        
        if ((error = scale.write(writer)) != 0)
            return error;        
        if ((error = writer.WriteU32(detached)) != 0)
            return error;        
        if ((error = writer.WriteU32(manual)) != 0)
            return error;        
        if ((error = writer.WriteU32(billboard)) != 0)
            return error;        
        if ((error = writer.WriteFloat(ttl)) != 0)
            return error;        
        if ((error = writer.WriteFloat(emit_ttl)) != 0)
            return error;        
        if ((error = writer.WriteString(anim_param)) != 0)
            return error;        
        if ((error = writer.WriteFloat(anim_value)) != 0)
            return error;        
        if ((error = writer.WriteString(anim_layer)) != 0)
            return error;        
        if ((error = writer.WriteFloat(anim_layer_weight)) != 0)
            return error;        
        if ((error = writer.WriteI32(hud_widget_offset)) != 0)
            return error;        
        if ((error = writer.WriteU32(keep_rotation)) != 0)
            return error;        
        return error;
    }    
    
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        
        if ((error = reader.BeginArray()) != 0)
            return error;
        
        if ((error = readFields(reader)) != 0)
            return error;
        
        if ((error = reader.EndArray()) != 0)
            return error;
            
        return error;
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        // Reset runs first, so if ttl fails to read, prefab through billboard hold the read values
        // while ttl and every later field keep their defaults, for example -1 for ttl and emit_ttl
        // and empty strings for anim_param and anim_layer.
        reset();
        
        if ((error = base.readFields(reader)) != 0)
            return error;
        
        if ((error = reader.ReadString(ref prefab)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.prefab', " + error);
            return error;
        }
        if ((error = pos.read(reader)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.pos', " + error);
            return error;
        }
        if ((error = rot.read(reader)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.rot', " + error);
            return error;
        }
        if ((error = reader.ReadU32(ref tag)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.tag', " + error);
            return error;
        }
        if ((error = reader.ReadFloat(ref scale_multiply)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.scale_multiply', " + error);
            return error;
        }
        if ((error = scale.read(reader)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.scale', " + error);
            return error;
        }
        if ((error = reader.ReadU32(ref detached)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.detached', " + error);
            return error;
        }
        if ((error = reader.ReadU32(ref manual)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.manual', " + error);
            return error;
        }
        if ((error = reader.ReadU32(ref billboard)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.billboard', " + error);
            return error;
        }
        if ((error = reader.ReadFloat(ref ttl)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.ttl', " + error);
            return error;
        }
        if ((error = reader.ReadFloat(ref emit_ttl)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.emit_ttl', " + error);
            return error;
        }
        if ((error = reader.ReadString(ref anim_param)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.anim_param', " + error);
            return error;
        }
        if ((error = reader.ReadFloat(ref anim_value)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.anim_value', " + error);
            return error;
        }
        if ((error = reader.ReadString(ref anim_layer)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.anim_layer', " + error);
            return error;
        }
        if ((error = reader.ReadFloat(ref anim_layer_weight)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.anim_layer_weight', " + error);
            return error;
        }
        if ((error = reader.ReadI32(ref hud_widget_offset)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.hud_widget_offset', " + error);
            return error;
        }
        if ((error = reader.ReadU32(ref keep_rotation)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_ShowVFX.keep_rotation', " + error);
            return error;
        }
        
        return error;
    }

    /// <summary>
    /// 17 matches the values writeFields emits for this class itself, from prefab to keep_rotation;
    /// adding or removing a field means changing this number as well.
    /// </summary>
    public int getFieldsCount()
    {
        return 17;
    }
    
    /// <summary>
    /// Strings are assigned directly, since .NET strings cannot be changed in place; pos, rot and
    /// scale are copied into the fresh instances that reset just created.
    /// </summary>
    public void copyFrom(Script_ShowVFX other)
    {
        reset();
        
        base.copyFrom(other);
        prefab = other.prefab;
        pos.copyFrom(other.pos);
        rot.copyFrom(other.rot);
        tag = other.tag;
        scale_multiply = other.scale_multiply;
        scale.copyFrom(other.scale);
        detached = other.detached;
        manual = other.manual;
        billboard = other.billboard;
        ttl = other.ttl;
        emit_ttl = other.emit_ttl;
        anim_param = other.anim_param;
        anim_value = other.anim_value;
        anim_layer = other.anim_layer;
        anim_layer_weight = other.anim_layer_weight;
        hud_widget_offset = other.hud_widget_offset;
        keep_rotation = other.keep_rotation;
    }
}
}


namespace game
{
/// <summary>
/// Holds eleven settings: a tag, a child name, two positions, a scale vector, numeric values and an
/// animation trigger string. They are serialized after the ScriptBase fields.
/// </summary>
public class Script_UpdateVFX : ScriptBase, IMetaStruct
{
    
    public uint tag;	
    public string child;	
    public ConfPosition pos = default(ConfPosition);	
    public ConfPosition look_at_pos = default(ConfPosition);	
    public int emission_rate;	
    /// <summary>
    /// A byte, written and read with WriteU8 and ReadU8, so only 0 to 255 fit.
    /// </summary>
    public byte pos_smooth_damp;	
    public float scale_multiply;	
    public ConfVec3 scale = default(ConfVec3);	
    public float alpha;	
    public string anim_trigger;	
    public int enable;	
    
    /// <summary>
    /// Uses -1 for emission_rate, alpha and enable and 0 for scale_multiply, unlike the 1 in
    /// Script_ShowVFX; reset restores these same values, so both must change together.
    /// </summary>
    public Script_UpdateVFX()
    {
        child = string.Empty;
        emission_rate = -1;
        scale_multiply = 0;
        alpha = -1f;
        anim_trigger = string.Empty;
        enable = -1;
    
    }

   static public uint STATIC_CLASS_ID = 225231262;
            
    public uint CLASS_ID() { return STATIC_CLASS_ID; }
    public string CLASS_NAME() { return "Script_UpdateVFX"; }
            
        
    /// <summary>
    /// Replaces pos, look_at_pos and scale with new reset instances and restores the constructor
    /// defaults, with tag and pos_smooth_damp set to 0.
    /// </summary>
    public new void reset()
    {
        base.reset();
        tag = 0;
        child = string.Empty;
        pos = new ConfPosition();
        pos.reset();
        look_at_pos = new ConfPosition();
        look_at_pos.reset();
        emission_rate = -1;
        pos_smooth_damp = 0;
        scale_multiply = 0;
        scale = new ConfVec3();
        scale.reset();
        alpha = -1f;
        anim_trigger = string.Empty;
        enable = -1;
        
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError error;
        if ((error = writer.BeginArray(getFieldsCount())) != 0)
            return error;
        if ((error = writeFields(writer)) != 0)
            return error;
        return writer.EndArray();
    }
    
    /// <summary>
    /// Here tag comes first, unlike in Script_ShowVFX. The full sequence after the base fields is
    /// tag, child, pos, look_at_pos, emission_rate, pos_smooth_damp, scale_multiply, scale, alpha,
    /// anim_trigger, enable, and it must match readFields.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        if ((error = base.writeFields(writer)) != 0)
            return error;        
        if ((error = writer.WriteU32(tag)) != 0)
            return error;        
        if ((error = writer.WriteString(child)) != 0)
            return error;        
        if ((error = pos.write(writer)) != 0)
            return error;        
        if ((error = look_at_pos.write(writer)) != 0)
            return error;        
        if ((error = writer.WriteI32(emission_rate)) != 0)
            return error;        
        if ((error = writer.WriteU8(pos_smooth_damp)) != 0)
            return error;        
        if ((error = writer.WriteFloat(scale_multiply)) != 0)
            return error;        
        if ((error = scale.write(writer)) != 0)
            return error;        
        if ((error = writer.WriteFloat(alpha)) != 0)
            return error;        
        if ((error = writer.WriteString(anim_trigger)) != 0)
            return error;        
        if ((error = writer.WriteI32(enable)) != 0)
            return error;        
        return error;
    }    
    
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        
        if ((error = reader.BeginArray()) != 0)
            return error;
        
        if ((error = readFields(reader)) != 0)
            return error;
        
        if ((error = reader.EndArray()) != 0)
            return error;
            
        return error;
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        // Reset runs first, so a failure reading, say, alpha leaves alpha, anim_trigger and enable
        // at -1, empty and -1, while earlier fields keep what was read.
        reset();
        
        if ((error = base.readFields(reader)) != 0)
            return error;
        
        if ((error = reader.ReadU32(ref tag)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.tag', " + error);
            return error;
        }
        if ((error = reader.ReadString(ref child)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.child', " + error);
            return error;
        }
        if ((error = pos.read(reader)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.pos', " + error);
            return error;
        }
        if ((error = look_at_pos.read(reader)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.look_at_pos', " + error);
            return error;
        }
        if ((error = reader.ReadI32(ref emission_rate)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.emission_rate', " + error);
            return error;
        }
        if ((error = reader.ReadU8(ref pos_smooth_damp)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.pos_smooth_damp', " + error);
            return error;
        }
        if ((error = reader.ReadFloat(ref scale_multiply)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.scale_multiply', " + error);
            return error;
        }
        if ((error = scale.read(reader)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.scale', " + error);
            return error;
        }
        if ((error = reader.ReadFloat(ref alpha)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.alpha', " + error);
            return error;
        }
        if ((error = reader.ReadString(ref anim_trigger)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.anim_trigger', " + error);
            return error;
        }
        if ((error = reader.ReadI32(ref enable)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_UpdateVFX.enable', " + error);
            return error;
        }
        
        return error;
    }

    /// <summary>
    /// 11 matches the values this class adds, from tag to enable; write passes it to BeginArray.
    /// </summary>
    public int getFieldsCount()
    {
        return 11;
    }
    
    /// <summary>
    /// After reset, pos, look_at_pos and scale are fresh instances filled through their own
    /// copyFrom, so none of them is shared with other.
    /// </summary>
    public void copyFrom(Script_UpdateVFX other)
    {
        reset();
        
        base.copyFrom(other);
        tag = other.tag;
        child = other.child;
        pos.copyFrom(other.pos);
        look_at_pos.copyFrom(other.look_at_pos);
        emission_rate = other.emission_rate;
        pos_smooth_damp = other.pos_smooth_damp;
        scale_multiply = other.scale_multiply;
        scale.copyFrom(other.scale);
        alpha = other.alpha;
        anim_trigger = other.anim_trigger;
        enable = other.enable;
    }
}
}


namespace game
{
/// <summary>
/// Stores a tag, a ConfVarName and an int mode, written after the ScriptBase fields in that order.
/// </summary>
public class Script_VFXProgress2Var : ScriptBase, IMetaStruct
{
    
    public uint tag;	
    /// <summary>
    /// Created by its initializer, so it is never null after construction; reset keeps this same
    /// instance and only creates a new one if it has become null.
    /// </summary>
    public ConfVarName var = new ConfVarName();	
    public int mode;	
    
    public Script_VFXProgress2Var()
    {
    
    }

   static public uint STATIC_CLASS_ID = 49296679;
            
    public uint CLASS_ID() { return STATIC_CLASS_ID; }
    public string CLASS_NAME() { return "Script_VFXProgress2Var"; }
            
        
    /// <summary>
    /// Because var is reused rather than replaced, any reference to it taken before reset now
    /// points at the reset object, not at a discarded one.
    /// </summary>
    public new void reset()
    {
        base.reset();
        tag = 0;
        if (var == null)
            var = new ConfVarName();
        var.reset();
        mode = 0;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError error;
        if ((error = writer.BeginArray(getFieldsCount())) != 0)
            return error;
        if ((error = writeFields(writer)) != 0)
            return error;
        return writer.EndArray();
    }
    
    /// <summary>
    /// Base fields first, then tag, var and mode; readFields reads the same three in the same
    /// order.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        if ((error = base.writeFields(writer)) != 0)
            return error;        
        if ((error = writer.WriteU32(tag)) != 0)
            return error;        
        if ((error = var.write(writer)) != 0)
            return error;        
        if ((error = writer.WriteI32(mode)) != 0)
            return error;        
        return error;
    }    
    
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        
        if ((error = reader.BeginArray()) != 0)
            return error;
        
        if ((error = readFields(reader)) != 0)
            return error;
        
        if ((error = reader.EndArray()) != 0)
            return error;
            
        return error;
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        // Reset first, so if var fails to read, mode is left at 0 rather than a stale value.
        reset();
        
        if ((error = base.readFields(reader)) != 0)
            return error;
        
        if ((error = reader.ReadU32(ref tag)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_VFXProgress2Var.tag', " + error);
            return error;
        }
        if ((error = var.read(reader)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_VFXProgress2Var.var', " + error);
            return error;
        }
        if ((error = reader.ReadI32(ref mode)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_VFXProgress2Var.mode', " + error);
            return error;
        }
        
        return error;
    }

    /// <summary>
    /// 3 counts tag, var and mode, the values this class writes after its base fields.
    /// </summary>
    public int getFieldsCount()
    {
        return 3;
    }
    
    /// <summary>
    /// reset keeps this object's own var, and var.copyFrom fills it from other.var, so the two
    /// objects never share that instance.
    /// </summary>
    public void copyFrom(Script_VFXProgress2Var other)
    {
        reset();
        
        base.copyFrom(other);
        tag = other.tag;
        var.copyFrom(other.var);
        mode = other.mode;
    }
}
}


namespace game
{
/// <summary>
/// Stores a tag, a child string and a ConfVarName, serialized in that order after the ScriptBase
/// fields.
/// </summary>
public class Script_GetVFXPos : ScriptBase, IMetaStruct
{
    
    public uint tag;	
    public string child;	
    /// <summary>
    /// Like Script_VFXProgress2Var.var, created once by its initializer and kept across reset
    /// unless it is null.
    /// </summary>
    public ConfVarName var = new ConfVarName();	
    
    /// <summary>
    /// Only child needs setting here; var already exists from its initializer, and tag starts at 0.
    /// </summary>
    public Script_GetVFXPos()
    {
        child = string.Empty;
    
    }

   static public uint STATIC_CLASS_ID = 7859838;
            
    public uint CLASS_ID() { return STATIC_CLASS_ID; }
    public string CLASS_NAME() { return "Script_GetVFXPos"; }
            
        
    public new void reset()
    {
        base.reset();
        tag = 0;
        child = string.Empty;
        if (var == null)
            var = new ConfVarName();
        var.reset();
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError error;
        if ((error = writer.BeginArray(getFieldsCount())) != 0)
            return error;
        if ((error = writeFields(writer)) != 0)
            return error;
        return writer.EndArray();
    }
    
    /// <summary>
    /// Order is base fields, tag, child, var; changing it without changing readFields would make
    /// each read land in the wrong field.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        if ((error = base.writeFields(writer)) != 0)
            return error;        
        if ((error = writer.WriteU32(tag)) != 0)
            return error;        
        if ((error = writer.WriteString(child)) != 0)
            return error;        
        if ((error = var.write(writer)) != 0)
            return error;        
        return error;
    }    
    
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        
        if ((error = reader.BeginArray()) != 0)
            return error;
        
        if ((error = readFields(reader)) != 0)
            return error;
        
        if ((error = reader.EndArray()) != 0)
            return error;
            
        return error;
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        // Clearing first leaves child empty and var reset if an earlier read fails.
        reset();
        
        if ((error = base.readFields(reader)) != 0)
            return error;
        
        if ((error = reader.ReadU32(ref tag)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_GetVFXPos.tag', " + error);
            return error;
        }
        if ((error = reader.ReadString(ref child)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_GetVFXPos.child', " + error);
            return error;
        }
        if ((error = var.read(reader)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_GetVFXPos.var', " + error);
            return error;
        }
        
        return error;
    }

    /// <summary>
    /// 3 counts tag, child and var.
    /// </summary>
    public int getFieldsCount()
    {
        return 3;
    }
    
    /// <summary>
    /// child is assigned directly as a string, and var is copied into this object's own instance,
    /// which reset keeps.
    /// </summary>
    public void copyFrom(Script_GetVFXPos other)
    {
        reset();
        
        base.copyFrom(other);
        tag = other.tag;
        child = other.child;
        var.copyFrom(other.var);
    }
}
}


namespace game
{
/// <summary>
/// Carries only a uint tag after the ScriptBase fields, and its array is declared with length 1.
/// </summary>
public class Script_IsVFX : ScriptBase, IMetaStruct
{
    
    public uint tag;	
    
    public Script_IsVFX()
    {
    
    }

   static public uint STATIC_CLASS_ID = 85874039;
            
    public uint CLASS_ID() { return STATIC_CLASS_ID; }
    public string CLASS_NAME() { return "Script_IsVFX"; }
            
        
    public new void reset()
    {
        base.reset();
        tag = 0;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError error;
        if ((error = writer.BeginArray(getFieldsCount())) != 0)
            return error;
        if ((error = writeFields(writer)) != 0)
            return error;
        return writer.EndArray();
    }
    
    /// <summary>
    /// Writes the base fields and then the single tag value.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        if ((error = base.writeFields(writer)) != 0)
            return error;        
        if ((error = writer.WriteU32(tag)) != 0)
            return error;        
        return error;
    }    
    
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        
        if ((error = reader.BeginArray()) != 0)
            return error;
        
        if ((error = readFields(reader)) != 0)
            return error;
        
        if ((error = reader.EndArray()) != 0)
            return error;
            
        return error;
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        // Reset first, so tag is 0 if its read fails.
        reset();
        
        if ((error = base.readFields(reader)) != 0)
            return error;
        
        if ((error = reader.ReadU32(ref tag)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_IsVFX.tag', " + error);
            return error;
        }
        
        return error;
    }

    public int getFieldsCount()
    {
        return 1;
    }
    
    public void copyFrom(Script_IsVFX other)
    {
        reset();
        
        base.copyFrom(other);
        tag = other.tag;
    }
}
}


namespace game
{
/// <summary>
/// Same layout as Script_IsVFX, a single uint tag after the ScriptBase fields; its field data
/// serializes identically, and only CLASS_ID and CLASS_NAME differ.
/// </summary>
public class Script_KillVFX : ScriptBase, IMetaStruct
{
    
    public uint tag;	
    
    public Script_KillVFX()
    {
    
    }

   static public uint STATIC_CLASS_ID = 40349261;
            
    public uint CLASS_ID() { return STATIC_CLASS_ID; }
    public string CLASS_NAME() { return "Script_KillVFX"; }
            
        
    public new void reset()
    {
        base.reset();
        tag = 0;
    }

    public MetaIoError write(IDataWriter writer)
    {
        MetaIoError error;
        if ((error = writer.BeginArray(getFieldsCount())) != 0)
            return error;
        if ((error = writeFields(writer)) != 0)
            return error;
        return writer.EndArray();
    }
    
    public MetaIoError writeFields(IDataWriter writer)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        if ((error = base.writeFields(writer)) != 0)
            return error;        
        if ((error = writer.WriteU32(tag)) != 0)
            return error;        
        return error;
    }    
    
    public MetaIoError read(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        
        if ((error = reader.BeginArray()) != 0)
            return error;
        
        if ((error = readFields(reader)) != 0)
            return error;
        
        if ((error = reader.EndArray()) != 0)
            return error;
            
        return error;
    }

    public MetaIoError readFields(IDataReader reader)
    {
        MetaIoError error = MetaIoError.SUCCESS;
        // Reset first, so tag is 0 if its read fails.
        reset();
        
        if ((error = base.readFields(reader)) != 0)
            return error;
        
        if ((error = reader.ReadU32(ref tag)) != 0)
        {
            MetaHelper.LogError("Failed read 'Script_KillVFX.tag', " + error);
            return error;
        }
        
        return error;
    }

    public int getFieldsCount()
    {
        return 1;
    }
    
    /// <summary>
    /// Resets, copies the base state, then copies tag; there is no nested object to copy.
    /// </summary>
    public void copyFrom(Script_KillVFX other)
    {
        reset();
        
        base.copyFrom(other);
        tag = other.tag;
    }
}
}
