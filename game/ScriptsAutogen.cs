/*
 * Defines configuration records that each derive from ScriptBase and implement IMetaStruct,
 * holding settings such as variable names, matchers, targets, positions, counts and modifier
 * lists, and moving them through an IDataWriter or IDataReader. Each class follows the same path:
 * write opens an array sized by getFieldsCount, writeFields emits the base fields and then its own
 * in a fixed order, and the array is closed. read mirrors this through readFields, which resets
 * the object first and then fills the fields in that same order. The first non-SUCCESS result
 * stops the sequence and is returned, and readFields logs which field failed. copyFrom resets the
 * object and then rebuilds list entries as fresh instances, so a copy shares no list entries with
 * its source.
 */
using System.Collections.Generic;

namespace game
{
    /// <summary>
    /// Holds a count, a radius, a variable name and a position. Its stream order is var, count,
    /// radius, pos, which is not the declaration order, so writeFields and readFields must be kept
    /// in step with each other and not with the field list.
    /// </summary>
    public class Script_GetPositionsAroundPointInRadius : ScriptBase, IMetaStruct {
        public int count;
        public float radius;
        /// <summary>
        /// Created once here and later reset in place rather than replaced, so any other holder of
        /// this reference sees the reset.
        /// </summary>
        public ConfVarName var = new ConfVarName();
        public ConfPosition pos = new ConfPosition();

        public Script_GetPositionsAroundPointInRadius() {}
        /// <summary>
        /// The static field and CLASS_ID hold the same literal, but CLASS_ID returns its own
        /// literal rather than reading the field, so changing one does not change the other.
        /// </summary>
        public static uint STATIC_CLASS_ID = 52062439;
        public uint CLASS_ID() { return 52062439; }
        public string CLASS_NAME() { return "Script_GetPositionsAroundPointInRadius"; }
        /// <summary>
        /// Returns every field to its default. var is kept and reset in place, and is recreated
        /// only if it was set to null. pos is replaced by a new instance, so an outside reference
        /// to the old pos no longer follows this object.
        /// </summary>
        public void reset() {
            base.reset();
            {
                if (var == null) {
                    var = new ConfVarName();
                }
                var.reset();
            }
            // Numeric fields go to zero, the same as a newly constructed object.
            count = (int) 0;
            radius = (float) 0;
            pos = new ConfPosition();
            pos.reset();
        }

        /// <summary>
        /// Frames the record as an array whose declared size comes from getFieldsCount, then writes
        /// the fields, then closes the array. On a failure the error is returned at once and the
        /// array is left open in the writer.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) { return err; }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) { return err; }
            return writer.EndArray();
        }
        /// <summary>
        /// Writes the base fields first and then this class's fields. The stream carries no field
        /// names, so readFields relies on this exact order. Writing stops at the first error, and
        /// values written before it stay in the writer.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            // base.writeFields
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            // var
            if((err = var.write(writer)) != MetaIoError.SUCCESS) { return err; }
            // count
            if ((err = writer.WriteI32(count)) != MetaIoError.SUCCESS) { return err; }
            // radius
            if ((err = writer.WriteFloat(radius)) != MetaIoError.SUCCESS) { return err; }
            // pos
            if((err = pos.write(writer)) != MetaIoError.SUCCESS) { return err; }
            // Reaching this line means every write returned SUCCESS, so err is SUCCESS.
            return err;
        }

        /// <summary>
        /// Expects the array framing that write produces: BeginArray, the fields, EndArray. Each
        /// step's error is returned unchanged.
        /// </summary>
        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) { return err; }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            return err;
        }
        /// <summary>
        /// Starts with reset so that nothing from the object's earlier contents survives. If a read
        /// fails midway, the fields before the failure hold the values read and the rest keep their
        /// reset defaults. A base failure returns without a log line from this class, while a
        /// failure in a field of this class logs that field's name.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            // reset also calls base.reset, so the base fields start from defaults before
            // base.readFields fills them.
            reset();
            // base.readFields
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) { return err; }
            // var
            if((err = var.read(reader)) != MetaIoError.SUCCESS) {
                // The message names the class and field together with the error code, which shows
                // in the log where the stream stopped matching.
                MetaHelper.LogError($"Failed read 'Script_GetPositionsAroundPointInRadius.var', {err}");
                return err;
            }
            // count
            if ((err = reader.ReadI32(ref count)) != MetaIoError.SUCCESS) {
                // count is read by ref straight into the field, so the field changes only if the
                // reader writes it.
                MetaHelper.LogError($"Failed read 'Script_GetPositionsAroundPointInRadius.count', {err}");
                return err;
            }
            // radius
            if ((err = reader.ReadFloat(ref radius)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetPositionsAroundPointInRadius.radius', {err}");
                return err;
            }
            // pos
            if((err = pos.read(reader)) != MetaIoError.SUCCESS) {
                // pos was replaced with a fresh instance by reset, so this read fills an object
                // that no one else holds.
                MetaHelper.LogError($"Failed read 'Script_GetPositionsAroundPointInRadius.pos', {err}");
                return err;
            }
            return err;
        }
        /// <summary>
        /// Returns 4, the number of fields this class writes itself: var, count, radius and pos.
        /// Whatever base.writeFields emits is not counted. Adding or removing a field means
        /// changing this number, writeFields and readFields together.
        /// </summary>
        public int getFieldsCount() {
            return 4;
        }
        /// <summary>
        /// Resets, copies the base part, then copies each field. other must not be null, because
        /// its members are dereferenced. var receives the copy into its existing instance, while
        /// pos receives it into the new instance that reset just created.
        /// </summary>
        public void copyFrom(Script_GetPositionsAroundPointInRadius other) {
            reset();
            base.copyFrom(other);
            var.copyFrom(other.var);
            // The casts convert to the same type and do not change the values.
            count = (int)other.count;
            radius = (float)other.radius;
            pos.copyFrom(other.pos);
        }
    }

    /// <summary>
    /// Holds a matcher, a result variable name, a max, a fill_array value defaulting to 1, an
    /// exclude list of variable names, a radius, a target and a position. Stream order is matcher,
    /// var, max, fill_array, exclude, radius, target, pos, with exclude written as a nested array.
    /// </summary>
    public class Script_GetTargetsForMagicMissile : ScriptBase, IMetaStruct {
        public uint max;
        public float radius;
        public ConfMatcher matcher = new ConfMatcher();
        public ConfVarName var = new ConfVarName();
        /// <summary>
        /// Starts at 1, and reset restores 1 rather than 0. A read that fails before this field
        /// therefore leaves it at 1.
        /// </summary>
        public uint fill_array = 1;
        /// <summary>
        /// Cleared in place by reset rather than replaced, so the list object stays the same across
        /// reset, read and copyFrom.
        /// </summary>
        public List<ConfVarName> exclude = new List<ConfVarName>();
        public ConfTarget target = new ConfTarget();
        public ConfPosition pos = new ConfPosition();

        public Script_GetTargetsForMagicMissile() {}
        public static uint STATIC_CLASS_ID = 254463573;
        public uint CLASS_ID() { return 254463573; }
        public string CLASS_NAME() { return "Script_GetTargetsForMagicMissile"; }
        /// <summary>
        /// matcher, target and pos are replaced with new instances. var and exclude keep their
        /// objects and are emptied, and each is recreated only if something set it to null.
        /// </summary>
        public void reset() {
            base.reset();
            matcher = new ConfMatcher();
            matcher.reset();
            {
                if (var == null) {
                    var = new ConfVarName();
                }
                var.reset();
            }
            max = (uint) 0;
            // Must match the initializer above so that a reset object and a new one agree.
            fill_array = (uint) 1;
            {
                if (exclude == null) {
                    exclude = new List<ConfVarName>();
                }
                // Clear keeps the list's capacity, so a later read of a similar size does not need
                // to grow it.
                exclude.Clear();
            }
            radius = (float) 0;
            target = new ConfTarget();
            target.reset();
            pos = new ConfPosition();
            pos.reset();
        }

        public MetaIoError write(IDataWriter writer) {
            // The declared size is 8, one slot for each field of this class. The exclude list
            // takes one slot as a nested array, not one slot per entry.
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) { return err; }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) { return err; }
            return writer.EndArray();
        }
        /// <summary>
        /// Writes the base fields, then the scalars, then exclude as a nested array, then the
        /// remaining objects. A failure stops the sequence, leaving partial output in the writer.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            // base.writeFields
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            // matcher
            if((err = matcher.write(writer)) != MetaIoError.SUCCESS) { return err; }
            // var
            if((err = var.write(writer)) != MetaIoError.SUCCESS) { return err; }
            // max
            if ((err = writer.WriteU32(max)) != MetaIoError.SUCCESS) { return err; }
            // fill_array
            if ((err = writer.WriteU32(fill_array)) != MetaIoError.SUCCESS) { return err; }
            // exclude
            if ((err = writer.BeginArray(exclude != null ? exclude.Count : 0)) != MetaIoError.SUCCESS) { return err; }
            // A null exclude is written as an empty array of size 0 instead of failing, so the
            // reader sees no entries. Each entry writes itself. If entry i fails, entries 0 to i-1
            // are already written and the nested array is still open.
            if (exclude != null) for (int i=0; i<exclude.Count; ++i) {
                if((err = exclude[i].write(writer)) != MetaIoError.SUCCESS) { return err; }
            }
            // Closes the nested array before radius is written, which is where readFields expects
            // the matching EndArray.
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
            // radius
            if ((err = writer.WriteFloat(radius)) != MetaIoError.SUCCESS) { return err; }
            // target
            if((err = target.write(writer)) != MetaIoError.SUCCESS) { return err; }
            // pos
            if((err = pos.write(writer)) != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) { return err; }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            return err;
        }
        /// <summary>
        /// Reads in the same order as writeFields. The exclude entries are appended to the list
        /// that reset has just emptied, so old entries never mix with new ones.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            // base.readFields
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) { return err; }
            // matcher
            if((err = matcher.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetTargetsForMagicMissile.matcher', {err}");
                return err;
            }
            // var
            if((err = var.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetTargetsForMagicMissile.var', {err}");
                return err;
            }
            // max
            if ((err = reader.ReadU32(ref max)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetTargetsForMagicMissile.max', {err}");
                return err;
            }
            // fill_array
            if ((err = reader.ReadU32(ref fill_array)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetTargetsForMagicMissile.fill_array', {err}");
                return err;
            }
            // exclude
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
                // This BeginArray opens the nested exclude array. The outer BeginArray was already
                // handled by read.
                MetaHelper.LogError($"Failed read 'Script_GetTargetsForMagicMissile.exclude.BeginArray', {err}");
                return err;
            }
            {
                // Holds the entry count that the reader reports for the nested array. A
                // GetArraySize failure returns without a log line, unlike the other failures in
                // this method.
                int count = 0;
                if ((err = reader.GetArraySize(ref count)) != MetaIoError.SUCCESS) { return err; }
                // Capacity only grows here and is never shrunk. A zero or negative count makes the
                // comparison false, so Capacity is left unchanged.
                if (exclude.Capacity < count) { 
                    exclude.Capacity = count;
                }
                // The pre-decrement runs the body exactly count times. With count 3 the test sees
                // 2, 1 and 0, then stops at -1, giving three entries. A count of 0 or less reads
                // nothing.
                while((--count) >= 0) {
                    // In a declaration, var is the implicit-typing keyword and not the field named
                    // var. Each entry is a new instance.
                    var _entry_ = new ConfVarName();
                    if((err = _entry_.read(reader)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError($"Failed read 'Script_GetTargetsForMagicMissile.exclude.[]', {err}");
                        return err;
                    }
                    // An entry is added only after it reads successfully. When a read fails, the
                    // entries before it stay in the list and the failed one is dropped.
                    exclude.Add(_entry_);
                }
            }
            // The reader must find the end of the array right after the last entry counted by
            // GetArraySize.
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetTargetsForMagicMissile.exclude.EndArray', {err}");
                return err;
            }
            // radius
            if ((err = reader.ReadFloat(ref radius)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetTargetsForMagicMissile.radius', {err}");
                return err;
            }
            // target
            if((err = target.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetTargetsForMagicMissile.target', {err}");
                return err;
            }
            // pos
            if((err = pos.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetTargetsForMagicMissile.pos', {err}");
                return err;
            }
            return err;
        }
        /// <summary>
        /// Returns 8, matching the eight fields this class writes itself. The exclude entries are
        /// not counted one by one.
        /// </summary>
        public int getFieldsCount() {
            return 8;
        }
        /// <summary>
        /// Resets, then copies the base part, the nested objects and the scalars. Each exclude
        /// entry is copied into a fresh instance and appended, so the two lists share no entry
        /// objects. A null other.exclude leaves this list empty.
        /// </summary>
        public void copyFrom(Script_GetTargetsForMagicMissile other) {
            reset();
            base.copyFrom(other);
            matcher.copyFrom(other.matcher);
            var.copyFrom(other.var);
            max = (uint)other.max;
            fill_array = (uint)other.fill_array;
            // Because reset has already cleared exclude, appending here does not duplicate entries
            // from a previous copy or read.
            if (other.exclude != null) for(int i=0; i<other.exclude.Count; ++i) {
                var _entry_ = new ConfVarName();
                _entry_.copyFrom(other.exclude[i]);
                exclude.Add(_entry_);
            }
            radius = (float)other.radius;
            target.copyFrom(other.target);
            pos.copyFrom(other.pos);
        }
    }

    /// <summary>
    /// Holds a single target. Its stream body is the base fields followed by that target.
    /// </summary>
    public class Script_ChargeRuneStone : ScriptBase, IMetaStruct {
        public ConfTarget target = new ConfTarget();

        public Script_ChargeRuneStone() {}
        public static uint STATIC_CLASS_ID = 103494993;
        public uint CLASS_ID() { return 103494993; }
        public string CLASS_NAME() { return "Script_ChargeRuneStone"; }
        public void reset() {
            base.reset();
            // The target is replaced rather than reset in place, so an outside reference to the
            // old target is detached from this object.
            target = new ConfTarget();
            target.reset();
        }

        /// <summary>
        /// Uses the same array framing as the other classes, with a declared size of 1.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) { return err; }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) { return err; }
            return writer.EndArray();
        }
        /// <summary>
        /// The base fields come first, so a reader of this record has to consume them before it
        /// reaches target.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            // base.writeFields
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            // target
            if((err = target.write(writer)) != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) { return err; }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            return err;
        }
        /// <summary>
        /// reset runs first, so on a failure target is left as a fresh default instance and not as
        /// stale data.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            // base.readFields
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) { return err; }
            // target
            if((err = target.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_ChargeRuneStone.target', {err}");
                return err;
            }
            return err;
        }
        /// <summary>
        /// Counts only target. Any change to the fields must update this number, writeFields and
        /// readFields together.
        /// </summary>
        public int getFieldsCount() {
            return 1;
        }
        /// <summary>
        /// other must not be null. Its target is copied into the fresh instance that reset created.
        /// </summary>
        public void copyFrom(Script_ChargeRuneStone other) {
            reset();
            base.copyFrom(other);
            target.copyFrom(other.target);
        }
    }

    /// <summary>
    /// Holds a single variable name. Its stream body is the base fields followed by var.
    /// </summary>
    public class Script_GetRuneStoneReadyForCharging : ScriptBase, IMetaStruct {
        public ConfVarName var = new ConfVarName();

        public Script_GetRuneStoneReadyForCharging() {}
        public static uint STATIC_CLASS_ID = 222521444;
        public uint CLASS_ID() { return 222521444; }
        public string CLASS_NAME() { return "Script_GetRuneStoneReadyForCharging"; }
        /// <summary>
        /// var is the only member and is kept as the same object, reset in place. It is recreated
        /// only when it was set to null.
        /// </summary>
        public void reset() {
            base.reset();
            {
                if (var == null) {
                    var = new ConfVarName();
                }
                var.reset();
            }
        }

        /// <summary>
        /// The declared size is 1. The base fields are written inside this same array.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) { return err; }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) { return err; }
            return writer.EndArray();
        }
        /// <summary>
        /// The base fields come before var, matching readFields.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            // base.writeFields
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            // var
            if((err = var.write(writer)) != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) { return err; }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            return err;
        }
        /// <summary>
        /// Resets, then reads the base fields, then var. Only a failure on var produces a log line
        /// from this class.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            // base.readFields
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) { return err; }
            // var
            if((err = var.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetRuneStoneReadyForCharging.var', {err}");
                return err;
            }
            return err;
        }
        /// <summary>
        /// Counts only var and not the base fields.
        /// </summary>
        public int getFieldsCount() {
            return 1;
        }
        /// <summary>
        /// var receives the copy into its existing instance, so references to it held elsewhere see
        /// the copied value.
        /// </summary>
        public void copyFrom(Script_GetRuneStoneReadyForCharging other) {
            reset();
            base.copyFrom(other);
            var.copyFrom(other.var);
        }
    }

    /// <summary>
    /// Holds a matcher and a variable name. Stream order is matcher then var, and reversing either
    /// side would make readFields read each field's data as the other.
    /// </summary>
    public class Script_GetMostDamagedUnit : ScriptBase, IMetaStruct {
        public ConfMatcher matcher = new ConfMatcher();
        public ConfVarName var = new ConfVarName();

        public Script_GetMostDamagedUnit() {}
        public static uint STATIC_CLASS_ID = 162903505;
        public uint CLASS_ID() { return 162903505; }
        public string CLASS_NAME() { return "Script_GetMostDamagedUnit"; }
        /// <summary>
        /// matcher is replaced with a new instance, while var keeps its object and is reset in
        /// place.
        /// </summary>
        public void reset() {
            base.reset();
            matcher = new ConfMatcher();
            matcher.reset();
            {
                if (var == null) {
                    var = new ConfVarName();
                }
                var.reset();
            }
        }

        /// <summary>
        /// The declared size is 2, one for each field of this class.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) { return err; }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) { return err; }
            return writer.EndArray();
        }
        /// <summary>
        /// Order is base fields, matcher, var. readFields reads them in that same sequence.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            // base.writeFields
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            // matcher
            if((err = matcher.write(writer)) != MetaIoError.SUCCESS) { return err; }
            // var
            if((err = var.write(writer)) != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) { return err; }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            return err;
        }
        /// <summary>
        /// A failure on matcher returns before var is read, so var keeps the default that reset
        /// gave it.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            // base.readFields
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) { return err; }
            // matcher
            if((err = matcher.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetMostDamagedUnit.matcher', {err}");
                return err;
            }
            // var
            if((err = var.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_GetMostDamagedUnit.var', {err}");
                return err;
            }
            return err;
        }
        /// <summary>
        /// Counts matcher and var, and not the base fields.
        /// </summary>
        public int getFieldsCount() {
            return 2;
        }
        /// <summary>
        /// matcher is copied into the fresh instance made by reset, and var into its existing
        /// instance.
        /// </summary>
        public void copyFrom(Script_GetMostDamagedUnit other) {
            reset();
            base.copyFrom(other);
            matcher.copyFrom(other.matcher);
            var.copyFrom(other.var);
        }
    }

    /// <summary>
    /// Holds a list of modifiers. Its layout matches Script_ModifiersApply and
    /// Script_ModifiersUnApply exactly, so the written body alone does not tell the three apart.
    /// CLASS_ID and CLASS_NAME are the members that differ.
    /// </summary>
    public class Script_ModifiersApplyTemp : ScriptBase, IMetaStruct {
        public List<ConfModifier> modifiers = new List<ConfModifier>();

        public Script_ModifiersApplyTemp() {}
        public static uint STATIC_CLASS_ID = 126873057;
        public uint CLASS_ID() { return 126873057; }
        public string CLASS_NAME() { return "Script_ModifiersApplyTemp"; }
        /// <summary>
        /// The list is cleared in place and keeps its object and capacity. It is recreated only if
        /// it was set to null.
        /// </summary>
        public void reset() {
            base.reset();
            {
                if (modifiers == null) {
                    modifiers = new List<ConfModifier>();
                }
                modifiers.Clear();
            }
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) { return err; }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) { return err; }
            return writer.EndArray();
        }
        /// <summary>
        /// Writes the base fields, then the modifiers as a nested array sized by Count. A null list
        /// is written as an empty array.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            // base.writeFields
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            // modifiers
            if ((err = writer.BeginArray(modifiers != null ? modifiers.Count : 0)) != MetaIoError.SUCCESS) { return err; }
            // Each modifier writes itself in list order. That order is kept on read, since entries
            // are appended in the order they arrive.
            if (modifiers != null) for (int i=0; i<modifiers.Count; ++i) {
                if((err = modifiers[i].write(writer)) != MetaIoError.SUCCESS) { return err; }
            }
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) { return err; }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            return err;
        }
        /// <summary>
        /// Resets, reads the base fields, then opens the nested array and reads its reported number
        /// of entries before closing it.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            // base.readFields
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) { return err; }
            // modifiers
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_ModifiersApplyTemp.modifiers.BeginArray', {err}");
                return err;
            }
            {
                int count = 0;
                // Returns without a log line if the size cannot be read.
                if ((err = reader.GetArraySize(ref count)) != MetaIoError.SUCCESS) { return err; }
                if (modifiers.Capacity < count) { 
                    modifiers.Capacity = count;
                }
                // The body runs count times: a count of 2 reads two modifiers, and 0 or less reads
                // none.
                while((--count) >= 0) {
                    var _entry_ = new ConfModifier();
                    if((err = _entry_.read(reader)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError($"Failed read 'Script_ModifiersApplyTemp.modifiers.[]', {err}");
                        return err;
                    }
                    // Added only after a successful read, so a failed entry is never placed in the
                    // list.
                    modifiers.Add(_entry_);
                }
            }
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_ModifiersApplyTemp.modifiers.EndArray', {err}");
                return err;
            }
            return err;
        }
        /// <summary>
        /// Returns 1 because the whole modifier list takes a single slot as one nested array.
        /// </summary>
        public int getFieldsCount() {
            return 1;
        }
        /// <summary>
        /// Each modifier is copied into a new ConfModifier, so changing an entry here does not
        /// affect the source list. A null other.modifiers leaves the list empty.
        /// </summary>
        public void copyFrom(Script_ModifiersApplyTemp other) {
            reset();
            base.copyFrom(other);
            if (other.modifiers != null) for(int i=0; i<other.modifiers.Count; ++i) {
                var _entry_ = new ConfModifier();
                _entry_.copyFrom(other.modifiers[i]);
                modifiers.Add(_entry_);
            }
        }
    }

    /// <summary>
    /// Holds a list of modifiers with the same layout as the other two modifier classes. Only the
    /// class id and name differ.
    /// </summary>
    public class Script_ModifiersApply : ScriptBase, IMetaStruct {
        public List<ConfModifier> modifiers = new List<ConfModifier>();

        public Script_ModifiersApply() {}
        public static uint STATIC_CLASS_ID = 71349485;
        public uint CLASS_ID() { return 71349485; }
        public string CLASS_NAME() { return "Script_ModifiersApply"; }
        /// <summary>
        /// Empties the existing list rather than replacing it, so a reference to the list held
        /// elsewhere sees it cleared.
        /// </summary>
        public void reset() {
            base.reset();
            {
                if (modifiers == null) {
                    modifiers = new List<ConfModifier>();
                }
                modifiers.Clear();
            }
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) { return err; }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) { return err; }
            return writer.EndArray();
        }
        /// <summary>
        /// The nested array's declared size is the list's Count, or 0 when the list is null.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            // base.writeFields
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            // modifiers
            if ((err = writer.BeginArray(modifiers != null ? modifiers.Count : 0)) != MetaIoError.SUCCESS) { return err; }
            if (modifiers != null) for (int i=0; i<modifiers.Count; ++i) {
                if((err = modifiers[i].write(writer)) != MetaIoError.SUCCESS) { return err; }
            }
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) { return err; }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            return err;
        }
        /// <summary>
        /// Works like the other list reads: reset, base fields, nested array, entries, then the end
        /// of the array. Each failure inside the list logs which step failed.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            // base.readFields
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) { return err; }
            // modifiers
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_ModifiersApply.modifiers.BeginArray', {err}");
                return err;
            }
            {
                int count = 0;
                if ((err = reader.GetArraySize(ref count)) != MetaIoError.SUCCESS) { return err; }
                // The list grows only when its current capacity is below the reported count, and a
                // negative count changes nothing.
                if (modifiers.Capacity < count) { 
                    modifiers.Capacity = count;
                }
                // Reads entries until the count runs out. For example, a count of 1 reads one
                // modifier and the test then sees -1.
                while((--count) >= 0) {
                    var _entry_ = new ConfModifier();
                    if((err = _entry_.read(reader)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError($"Failed read 'Script_ModifiersApply.modifiers.[]', {err}");
                        return err;
                    }
                    modifiers.Add(_entry_);
                }
            }
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_ModifiersApply.modifiers.EndArray', {err}");
                return err;
            }
            return err;
        }
        public int getFieldsCount() {
            return 1;
        }
        /// <summary>
        /// Runs reset first, so the copied entries replace the current contents instead of being
        /// added to them.
        /// </summary>
        public void copyFrom(Script_ModifiersApply other) {
            reset();
            base.copyFrom(other);
            if (other.modifiers != null) for(int i=0; i<other.modifiers.Count; ++i) {
                var _entry_ = new ConfModifier();
                _entry_.copyFrom(other.modifiers[i]);
                modifiers.Add(_entry_);
            }
        }
    }

    /// <summary>
    /// Holds a list of modifiers with the same layout, framing and counts as the two classes above.
    /// </summary>
    public class Script_ModifiersUnApply : ScriptBase, IMetaStruct {
        public List<ConfModifier> modifiers = new List<ConfModifier>();

        public Script_ModifiersUnApply() {}
        public static uint STATIC_CLASS_ID = 92674064;
        public uint CLASS_ID() { return 92674064; }
        public string CLASS_NAME() { return "Script_ModifiersUnApply"; }
        /// <summary>
        /// Clears the list in place. The list object stays the same, and it is recreated only if it
        /// was set to null.
        /// </summary>
        public void reset() {
            base.reset();
            {
                if (modifiers == null) {
                    modifiers = new List<ConfModifier>();
                }
                modifiers.Clear();
            }
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) { return err; }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) { return err; }
            return writer.EndArray();
        }
        /// <summary>
        /// A failure inside the list leaves the nested array open in the writer and stops before
        /// the outer EndArray in write.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;
            // base.writeFields
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            // modifiers
            if ((err = writer.BeginArray(modifiers != null ? modifiers.Count : 0)) != MetaIoError.SUCCESS) { return err; }
            if (modifiers != null) for (int i=0; i<modifiers.Count; ++i) {
                if((err = modifiers[i].write(writer)) != MetaIoError.SUCCESS) { return err; }
            }
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) { return err; }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            return err;
        }
        /// <summary>
        /// Stops at the first failed entry. The entries read before it stay in modifiers.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            // base.readFields
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) { return err; }
            // modifiers
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_ModifiersUnApply.modifiers.BeginArray', {err}");
                return err;
            }
            {
                int count = 0;
                // The reported size sets how many entries the loop reads and nothing else, because
                // the entries carry no terminator of their own.
                if ((err = reader.GetArraySize(ref count)) != MetaIoError.SUCCESS) { return err; }
                if (modifiers.Capacity < count) { 
                    modifiers.Capacity = count;
                }
                while((--count) >= 0) {
                    var _entry_ = new ConfModifier();
                    if((err = _entry_.read(reader)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError($"Failed read 'Script_ModifiersUnApply.modifiers.[]', {err}");
                        return err;
                    }
                    modifiers.Add(_entry_);
                }
            }
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError($"Failed read 'Script_ModifiersUnApply.modifiers.EndArray', {err}");
                return err;
            }
            return err;
        }
        /// <summary>
        /// Returns 1, counting the modifier list as one field.
        /// </summary>
        public int getFieldsCount() {
            return 1;
        }
        /// <summary>
        /// Deep-copies each modifier into a new instance after reset has emptied the list, so
        /// source and copy share no entries.
        /// </summary>
        public void copyFrom(Script_ModifiersUnApply other) {
            reset();
            base.copyFrom(other);
            if (other.modifiers != null) for(int i=0; i<other.modifiers.Count; ++i) {
                var _entry_ = new ConfModifier();
                _entry_.copyFrom(other.modifiers[i]);
                modifiers.Add(_entry_);
            }
        }
    }
}
