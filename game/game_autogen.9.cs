/*
 * Serializable records whose fields hold equipment-slot enums, lists of object-name strings, tag
 * strings, camera float pairs and status-effect settings, plus a standalone pair of floats. Each
 * record writes itself as an array: write opens it, writeFields emits any ScriptBase fields first
 * and then its own fields in declaration order, and write closes it. read mirrors this, and
 * readFields calls reset before reading, so a field that is never read keeps its default. Every
 * step returns the first non-SUCCESS error at once, and most read failures are logged with the
 * field's name. copyFrom resets the target and then copies field by field.
 */
using msgpack;

namespace game {

/// <summary>
/// Declares two fields after the base ones: the slot enum, which is stored as a 32-bit integer, and
/// a float time value.
/// </summary>
public class Script_EquipmentSlotHide : ScriptBase, IMetaStruct {
    public Script_EquipmentSlotHide() {
    }

    /// <summary>
    /// Must stay equal to the value CLASS_ID returns, because the two are declared separately and
    /// changing only one makes the static id and the instance id disagree.
    /// </summary>
    new static public uint STATIC_CLASS_ID = 69059948u;

    /// <summary>
    /// These members are declared with new, not override, so a caller that holds this object as a
    /// ScriptBase reference gets the base class's version instead of this one.
    /// </summary>
    new public uint CLASS_ID() {
        return 69059948u;
    }

    new public string CLASS_NAME() {
        return "Script_EquipmentSlotHide";
    }

    /// <summary>
    /// Restores defaults, base fields first, then slot to none and time_sec to zero. readFields and
    /// copyFrom both call this before they fill in values.
    /// </summary>
    new public void reset() {
        base.reset();
        slot = EnumEquipmentSlot.none;
        time_sec = 0.0f;
    }

    /// <summary>
    /// Writes an array header sized by getFieldsCount, then the fields, then the array end. A
    /// failing step returns its error before EndArray is reached.
    /// </summary>
    new public MetaIoError write(IDataWriter writer) {
        MetaIoError error = writer.BeginArray(getFieldsCount());
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return writer.EndArray();
    }

    new public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError error = MetaIoError.SUCCESS;
        // Base fields go first. readFields reads in the same order, so reordering a write here
        // without the matching change there shifts every later value.
        error = base.writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // The enum is cast to int and written as an I32. readFields casts it back without a range
        // check, so any stored integer becomes a slot value.
        error = writer.WriteI32((int)slot);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteFloat(time_sec);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return error;
    }

    /// <summary>
    /// Expects an array start, the fields, then an array end, and returns the first error met along
    /// the way.
    /// </summary>
    new public MetaIoError read(IDataReader reader) {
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

    new public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        // Resetting first means that if a read fails partway, the fields not yet read hold their
        // defaults rather than values left from before the call.
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // The slot is read into a temporary int and assigned to the enum field only after the I32
        // read succeeds.
        int _value_slot = 0;
        error = reader.ReadI32(ref _value_slot);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_EquipmentSlotHide.slot', " + error);
            return error;
        }
        slot = (EnumEquipmentSlot)_value_slot;
        error = reader.ReadFloat(ref time_sec);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_EquipmentSlotHide.time_sec', " + error);
            return error;
        }
        return error;
    }

    /// <summary>
    /// Counts only the two fields this class declares. write passes this number to BeginArray.
    /// </summary>
    new public int getFieldsCount() {
        return 2;
    }
    
    /// <summary>
    /// Resets first, then copies the base fields, then the two own fields. Passing null throws
    /// after this object has already been reset.
    /// </summary>
    public void copyFrom(Script_EquipmentSlotHide other) {
        reset();
        base.copyFrom(other);
        slot = other.slot;
        time_sec = other.time_sec;
    }

    // fields
    public EnumEquipmentSlot slot;
    public float time_sec;
}

/// <summary>
/// Has one field of its own, a list of slot enums, which is written as a nested array of I32
/// values.
/// </summary>
public class Script_EquipmentSlotsReset : ScriptBase, IMetaStruct {
    public Script_EquipmentSlotsReset() {
    }

    new static public uint STATIC_CLASS_ID = 69654767u;

    new public uint CLASS_ID() {
        return 69654767u;
    }

    new public string CLASS_NAME() {
        return "Script_EquipmentSlotsReset";
    }

    /// <summary>
    /// Creates the list when it is null and otherwise clears it in place, so the same list instance
    /// is reused across reads and copies.
    /// </summary>
    new public void reset() {
        base.reset();
        if (slots == null) {
            slots = new System.Collections.Generic.List<EnumEquipmentSlot>();
        }
        slots.Clear();
    }

    new public MetaIoError write(IDataWriter writer) {
        MetaIoError error = writer.BeginArray(getFieldsCount());
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return writer.EndArray();
    }

    new public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError error = MetaIoError.SUCCESS;
        error = base.writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // A null list is written as an empty nested array, so a reader always finds a size. For
        // example, slots [x, y] gives BeginArray(2), two I32 values and EndArray, all inside the
        // outer array.
        error = writer.BeginArray(slots != null ? slots.Count : 0);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        for (int index = 0; slots != null && index < slots.Count; ++index) {
            error = writer.WriteI32((int)slots[index]);
            if (error != MetaIoError.SUCCESS) {
                return error;
            }
        }
        error = writer.EndArray();
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return error;
    }

    new public MetaIoError read(IDataReader reader) {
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

    new public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // The list sits in its own nested array inside the outer one.
        error = reader.BeginArray();
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_EquipmentSlotsReset.slots.BeginArray', " + error);
            return error;
        }
        int slots_size = 0;
        error = reader.GetArraySize(ref slots_size);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // Raises capacity to the declared count up front so the adds below do not reallocate. A
        // smaller count leaves the capacity as it is.
        if (slots.Capacity < slots_size) {
            slots.Capacity = slots_size;
        }
        // Counts down the declared size. For a size of 3 the loop runs three times and adds the
        // elements in stream order, and for a size of 0 it does not run at all.
        while (slots_size > 0) {
            --slots_size;
            EnumEquipmentSlot _value_slots = EnumEquipmentSlot.none;
            int _value_value_slots = 0;
            error = reader.ReadI32(ref _value_value_slots);
            if (error != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'Script_EquipmentSlotsReset.slots.[]', " + error);
                return error;
            }
            // The integer is cast to the enum without a check, the same as the single-slot field.
            _value_slots = (EnumEquipmentSlot)_value_value_slots;
            // reset has already cleared the list, so after the loop it holds exactly the stored
            // elements.
            slots.Add(_value_slots);
        }
        // Closes the nested list array. The outer array end is consumed later by read.
        error = reader.EndArray();
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_EquipmentSlotsReset.slots.EndArray', " + error);
            return error;
        }
        return error;
    }

    new public int getFieldsCount() {
        return 1;
    }
    
    /// <summary>
    /// Appends other's elements to this object's own list after reset has emptied it, so the two
    /// lists stay separate. A null list in other gives an empty list here.
    /// </summary>
    public void copyFrom(Script_EquipmentSlotsReset other) {
        reset();
        base.copyFrom(other);
        for (int index = 0; other.slots != null && index < other.slots.Count; ++index) {
            slots.Add(other.slots[index]);
        }
    }

    // fields
    public System.Collections.Generic.List<EnumEquipmentSlot> slots = new System.Collections.Generic.List<EnumEquipmentSlot>();
}

/// <summary>
/// Declares five fields in this order on the wire: the root string, a nested array of object
/// strings, the pos_var structure, then active and amount as unsigned 32-bit values.
/// </summary>
public class Script_ActivateNearestObjects : ScriptBase, IMetaStruct {
    public Script_ActivateNearestObjects() {
    }

    new static public uint STATIC_CLASS_ID = 244563601u;

    new public uint CLASS_ID() {
        return 244563601u;
    }

    new public string CLASS_NAME() {
        return "Script_ActivateNearestObjects";
    }

    /// <summary>
    /// active defaults to 1 both here and in its field initializer, while amount defaults to 0.
    /// pos_var is created if it is null and then reset in place.
    /// </summary>
    new public void reset() {
        base.reset();
        root = string.Empty;
        if (objects == null) {
            objects = new System.Collections.Generic.List<string>();
        }
        objects.Clear();
        if (pos_var == null) {
            pos_var = new ConfVarName();
        }
        pos_var.reset();
        active = 1u;
        amount = 0u;
    }

    new public MetaIoError write(IDataWriter writer) {
        MetaIoError error = writer.BeginArray(getFieldsCount());
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return writer.EndArray();
    }

    new public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError error = MetaIoError.SUCCESS;
        error = base.writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteString(root);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // As with the slot list, a null objects list is written as an empty nested array.
        error = writer.BeginArray(objects != null ? objects.Count : 0);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        for (int index = 0; objects != null && index < objects.Count; ++index) {
            error = writer.WriteString(objects[index]);
            if (error != MetaIoError.SUCCESS) {
                return error;
            }
        }
        error = writer.EndArray();
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // pos_var writes itself through its own write method, and it is not null-checked the way
        // objects is. reset and the field initializer are what keep it non-null.
        error = pos_var.write(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteU32(active);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteU32(amount);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return error;
    }

    new public MetaIoError read(IDataReader reader) {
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

    new public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // Reads straight into root by ref, so if a later read fails, the root already read stays
        // set.
        error = reader.ReadString(ref root);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_ActivateNearestObjects.root', " + error);
            return error;
        }
        error = reader.BeginArray();
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_ActivateNearestObjects.objects.BeginArray', " + error);
            return error;
        }
        int objects_size = 0;
        error = reader.GetArraySize(ref objects_size);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // Uses the same pre-sizing as the slot list: capacity rises only when it is below the
        // declared count.
        if (objects.Capacity < objects_size) {
            objects.Capacity = objects_size;
        }
        while (objects_size > 0) {
            --objects_size;
            // Each element starts as an empty string before ReadString fills it in.
            string _value_objects = string.Empty;
            error = reader.ReadString(ref _value_objects);
            if (error != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'Script_ActivateNearestObjects.objects.[]', " + error);
                return error;
            }
            objects.Add(_value_objects);
        }
        error = reader.EndArray();
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_ActivateNearestObjects.objects.EndArray', " + error);
            return error;
        }
        // Hands off to ConfVarName's own read, which consumes pos_var's encoding from the stream.
        // Its failure is logged under this class's field name as well.
        error = pos_var.read(reader);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_ActivateNearestObjects.pos_var', " + error);
            return error;
        }
        // active is read after pos_var and before amount, matching the order in writeFields.
        error = reader.ReadU32(ref active);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_ActivateNearestObjects.active', " + error);
            return error;
        }
        error = reader.ReadU32(ref amount);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_ActivateNearestObjects.amount', " + error);
            return error;
        }
        return error;
    }

    new public int getFieldsCount() {
        return 5;
    }
    
    /// <summary>
    /// root is copied by reference assignment. objects is appended element by element and pos_var
    /// is copied through its own copyFrom, so this object keeps its own list and its own
    /// ConfVarName instance.
    /// </summary>
    public void copyFrom(Script_ActivateNearestObjects other) {
        reset();
        base.copyFrom(other);
        root = other.root;
        for (int index = 0; other.objects != null && index < other.objects.Count; ++index) {
            objects.Add(other.objects[index]);
        }
        pos_var.copyFrom(other.pos_var);
        active = other.active;
        amount = other.amount;
    }

    // fields
    public string root = string.Empty;
    public System.Collections.Generic.List<string> objects = new System.Collections.Generic.List<string>();
    public ConfVarName pos_var = new ConfVarName();
    public uint active = 1u;
    public uint amount;
}

/// <summary>
/// Declares three fields: a root string, a nested array of object strings, then a tag string. The
/// list is handled the same way as in Script_ActivateNearestObjects.
/// </summary>
public class Script_GameObjectSetTag : ScriptBase, IMetaStruct {
    public Script_GameObjectSetTag() {
    }

    new static public uint STATIC_CLASS_ID = 32131611u;

    new public uint CLASS_ID() {
        return 32131611u;
    }

    new public string CLASS_NAME() {
        return "Script_GameObjectSetTag";
    }

    /// <summary>
    /// Clears root, the objects list and tag. The list is recreated only when it is null.
    /// </summary>
    new public void reset() {
        base.reset();
        root = string.Empty;
        if (objects == null) {
            objects = new System.Collections.Generic.List<string>();
        }
        objects.Clear();
        tag = string.Empty;
    }

    new public MetaIoError write(IDataWriter writer) {
        MetaIoError error = writer.BeginArray(getFieldsCount());
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return writer.EndArray();
    }

    new public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError error = MetaIoError.SUCCESS;
        error = base.writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteString(root);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // A null objects list is written as an empty nested array.
        error = writer.BeginArray(objects != null ? objects.Count : 0);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        for (int index = 0; objects != null && index < objects.Count; ++index) {
            error = writer.WriteString(objects[index]);
            if (error != MetaIoError.SUCCESS) {
                return error;
            }
        }
        error = writer.EndArray();
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // tag follows the list's EndArray, so it is written in the outer array and not inside the
        // nested one.
        error = writer.WriteString(tag);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return error;
    }

    new public MetaIoError read(IDataReader reader) {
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

    new public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = reader.ReadString(ref root);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GameObjectSetTag.root', " + error);
            return error;
        }
        error = reader.BeginArray();
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GameObjectSetTag.objects.BeginArray', " + error);
            return error;
        }
        int objects_size = 0;
        error = reader.GetArraySize(ref objects_size);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // Capacity grows only when it is below the declared element count.
        if (objects.Capacity < objects_size) {
            objects.Capacity = objects_size;
        }
        while (objects_size > 0) {
            --objects_size;
            string _value_objects = string.Empty;
            error = reader.ReadString(ref _value_objects);
            if (error != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'Script_GameObjectSetTag.objects.[]', " + error);
                return error;
            }
            objects.Add(_value_objects);
        }
        error = reader.EndArray();
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GameObjectSetTag.objects.EndArray', " + error);
            return error;
        }
        // tag is read last, after the list's EndArray, which mirrors writeFields.
        error = reader.ReadString(ref tag);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_GameObjectSetTag.tag', " + error);
            return error;
        }
        return error;
    }

    new public int getFieldsCount() {
        return 3;
    }
    
    /// <summary>
    /// root and tag are assigned by reference, and objects is appended element by element after
    /// reset, so the target never shares other's list.
    /// </summary>
    public void copyFrom(Script_GameObjectSetTag other) {
        reset();
        base.copyFrom(other);
        root = other.root;
        for (int index = 0; other.objects != null && index < other.objects.Count; ++index) {
            objects.Add(other.objects[index]);
        }
        tag = other.tag;
    }

    // fields
    public string root = string.Empty;
    public System.Collections.Generic.List<string> objects = new System.Collections.Generic.List<string>();
    public string tag = string.Empty;
}

/// <summary>
/// Declares two float fields, intensity then time, which are written in that order after the base
/// fields.
/// </summary>
public class Script_CameraShake : ScriptBase, IMetaStruct {
    public Script_CameraShake() {
    }

    new static public uint STATIC_CLASS_ID = 77184811u;

    new public uint CLASS_ID() {
        return 77184811u;
    }

    new public string CLASS_NAME() {
        return "Script_CameraShake";
    }

    /// <summary>
    /// Sets both floats to zero after the base reset.
    /// </summary>
    new public void reset() {
        base.reset();
        intensity = 0.0f;
        time = 0.0f;
    }

    new public MetaIoError write(IDataWriter writer) {
        MetaIoError error = writer.BeginArray(getFieldsCount());
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return writer.EndArray();
    }

    new public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError error = MetaIoError.SUCCESS;
        error = base.writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // intensity is written before time, and readFields must keep that order.
        error = writer.WriteFloat(intensity);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteFloat(time);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return error;
    }

    new public MetaIoError read(IDataReader reader) {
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

    /// <summary>
    /// reset runs first, so a failed time read leaves time at 0.0 while intensity keeps the value
    /// already read.
    /// </summary>
    new public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = reader.ReadFloat(ref intensity);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_CameraShake.intensity', " + error);
            return error;
        }
        error = reader.ReadFloat(ref time);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_CameraShake.time', " + error);
            return error;
        }
        return error;
    }

    new public int getFieldsCount() {
        return 2;
    }
    
    /// <summary>
    /// Both fields are floats, so plain assignment gives an independent copy.
    /// </summary>
    public void copyFrom(Script_CameraShake other) {
        reset();
        base.copyFrom(other);
        intensity = other.intensity;
        time = other.time;
    }

    // fields
    public float intensity;
    public float time;
}

/// <summary>
/// Declares seven fields in this wire order: effect as an I32, silent and auto_stop as single
/// bytes, duration, power and immunity_time as floats, and force_apply as a byte.
/// </summary>
public class Script_StatusEffectApply : ScriptBase, IMetaStruct {
    public Script_StatusEffectApply() {
    }

    new static public uint STATIC_CLASS_ID = 25614714u;

    new public uint CLASS_ID() {
        return 25614714u;
    }

    new public string CLASS_NAME() {
        return "Script_StatusEffectApply";
    }

    /// <summary>
    /// Sets effect to NONE and every flag and float to zero.
    /// </summary>
    new public void reset() {
        base.reset();
        effect = EnumStatusEffect.NONE;
        silent = 0;
        auto_stop = 0;
        duration = 0.0f;
        power = 0.0f;
        immunity_time = 0.0f;
        force_apply = 0;
    }

    new public MetaIoError write(IDataWriter writer) {
        MetaIoError error = writer.BeginArray(getFieldsCount());
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return writer.EndArray();
    }

    new public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError error = MetaIoError.SUCCESS;
        error = base.writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteI32((int)effect);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // silent and auto_stop are stored as bytes, so any value from 0 to 255 survives a round
        // trip, not only 0 and 1.
        error = writer.WriteU8(silent);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteU8(auto_stop);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteFloat(duration);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteFloat(power);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteFloat(immunity_time);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        // force_apply is written last, after the three floats, and not next to the other byte
        // fields. readFields follows the same order.
        error = writer.WriteU8(force_apply);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return error;
    }

    new public MetaIoError read(IDataReader reader) {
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

    new public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        reset();
        error = base.readFields(reader);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        int _value_effect = 0;
        error = reader.ReadI32(ref _value_effect);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_StatusEffectApply.effect', " + error);
            return error;
        }
        // The integer is cast to EnumStatusEffect without a range check.
        effect = (EnumStatusEffect)_value_effect;
        error = reader.ReadU8(ref silent);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_StatusEffectApply.silent', " + error);
            return error;
        }
        error = reader.ReadU8(ref auto_stop);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_StatusEffectApply.auto_stop', " + error);
            return error;
        }
        error = reader.ReadFloat(ref duration);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_StatusEffectApply.duration', " + error);
            return error;
        }
        error = reader.ReadFloat(ref power);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_StatusEffectApply.power', " + error);
            return error;
        }
        error = reader.ReadFloat(ref immunity_time);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_StatusEffectApply.immunity_time', " + error);
            return error;
        }
        // Read last to match writeFields. A failure here leaves the six earlier fields already
        // set.
        error = reader.ReadU8(ref force_apply);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'Script_StatusEffectApply.force_apply', " + error);
            return error;
        }
        return error;
    }

    /// <summary>
    /// Counts only the seven fields this class declares, not those of ScriptBase.
    /// </summary>
    new public int getFieldsCount() {
        return 7;
    }
    
    /// <summary>
    /// Every field is a value type, so each assignment copies the value.
    /// </summary>
    public void copyFrom(Script_StatusEffectApply other) {
        reset();
        base.copyFrom(other);
        effect = other.effect;
        silent = other.silent;
        auto_stop = other.auto_stop;
        duration = other.duration;
        power = other.power;
        immunity_time = other.immunity_time;
        force_apply = other.force_apply;
    }

    // fields
    public EnumStatusEffect effect;
    public byte silent;
    public byte auto_stop;
    public float duration;
    public float power;
    public float immunity_time;
    public byte force_apply;
}

/// <summary>
/// A standalone pair of floats. It implements IMetaStruct without deriving from ScriptBase, so its
/// methods are plain rather than declared with new, there are no base fields, and its array holds
/// only interval and value.
/// </summary>
public class ConfIntervalValue : IMetaStruct {
    public ConfIntervalValue() {
    }

    static public uint STATIC_CLASS_ID = 93130096u;

    public uint CLASS_ID() {
        return 93130096u;
    }

    public string CLASS_NAME() {
        return "ConfIntervalValue";
    }

    /// <summary>
    /// There is no base state to reset, so only the two floats are zeroed.
    /// </summary>
    public void reset() {
        interval = 0.0f;
        value = 0.0f;
    }

    public MetaIoError write(IDataWriter writer) {
        MetaIoError error = writer.BeginArray(getFieldsCount());
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writeFields(writer);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return writer.EndArray();
    }

    /// <summary>
    /// interval is written before value, with no base fields ahead of them.
    /// </summary>
    public MetaIoError writeFields(IDataWriter writer) {
        MetaIoError error = MetaIoError.SUCCESS;
        error = writer.WriteFloat(interval);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        error = writer.WriteFloat(value);
        if (error != MetaIoError.SUCCESS) {
            return error;
        }
        return error;
    }

    public MetaIoError read(IDataReader reader) {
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

    /// <summary>
    /// Resets, then reads interval and value in the same order writeFields uses.
    /// </summary>
    public MetaIoError readFields(IDataReader reader) {
        MetaIoError error = MetaIoError.SUCCESS;
        reset();
        error = reader.ReadFloat(ref interval);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'ConfIntervalValue.interval', " + error);
            return error;
        }
        error = reader.ReadFloat(ref value);
        if (error != MetaIoError.SUCCESS) {
            MetaHelper.LogError("Failed read 'ConfIntervalValue.value', " + error);
            return error;
        }
        return error;
    }

    public int getFieldsCount() {
        return 2;
    }
    
    /// <summary>
    /// Copies both floats after the reset. Passing null throws once this object has already been
    /// reset.
    /// </summary>
    public void copyFrom(ConfIntervalValue other) {
        reset();
        interval = other.interval;
        value = other.value;
    }

    // fields
    public float interval;
    public float value;
}

} // namespace game
