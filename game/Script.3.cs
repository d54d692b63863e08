/*
 * Defines script-step records that each extend ScriptBase and move their own fields to and from an
 * IDataWriter or IDataReader as one array. In every class, write opens an array sized by
 * getFieldsCount, lets writeFields emit the ScriptBase fields and then the class's own fields, and
 * closes the array. read mirrors this: it opens the array and calls readFields, which calls reset
 * first and then reads the same fields in the same order. Each step returns the first MetaIoError
 * that is not SUCCESS at once, so no later field is written or read. copyFrom also starts from
 * reset before it takes the base part and the class's own fields from another instance.
 */
using System;
using System.Collections.Generic;
using MsgPack;
namespace game
{
    /// <summary>
    /// Holds a string evt and a list of EnumStatsProvider values. The list is the only repeated
    /// field among these classes, and it is written as a nested array of Int32 inside the outer
    /// array.
    /// </summary>
    public class Script_StatsEvent : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// STATIC_CLASS_ID and the literal returned by CLASS_ID hold the same number. The field is
        /// public and not readonly, so assigning it does not change what CLASS_ID returns, and the
        /// two must be edited together.
        /// </summary>
        public static uint STATIC_CLASS_ID = 11914530;
        public uint CLASS_ID() { return 11914530; }

        public string CLASS_NAME()
        {
            return "Script_StatsEvent";
        }

        /// <summary>
        /// Starts as String.Empty and reset restores it, so writeFields gets a non-null string
        /// unless a caller assigns null directly.
        /// </summary>
        public string evt = String.Empty;
        /// <summary>
        /// Callers may set this to null. writeFields treats null as an empty array, and reset
        /// replaces null with a new list, so after any read the list is non-null.
        /// </summary>
        public List<EnumStatsProvider> providers = new List<EnumStatsProvider>();

        /// <summary>
        /// Calls base.reset before clearing its own fields. The list is recreated only when it is
        /// null; otherwise it is cleared in place, so any other holder of the same List reference
        /// also sees it emptied.
        /// </summary>
        public void reset()
        {
            base.reset();
            this.evt = String.Empty;
            if (this.providers == null) this.providers = new List<EnumStatsProvider>();
            this.providers.Clear();
        }

        /// <summary>
        /// Wraps writeFields in one array whose announced length comes from getFieldsCount. That
        /// count covers only evt and providers, while whatever base.writeFields emits goes into the
        /// same array ahead of them.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// The wire order is the base fields, then evt, then the providers array. No field names
        /// are passed to the writer, so readFields must consume the values in exactly this order or
        /// they land in the wrong fields.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.WriteString(this.evt)) != MetaIoError.SUCCESS) return err;
            // A null list is written as an array of size 0 that is closed at once. Reading it back
            // yields an empty, non-null list.
            if ((err = writer.BeginArray((this.providers != null ? this.providers.Count : 0))) != MetaIoError.SUCCESS) return err;
            // The loop condition repeats the null check, so a null list skips the loop instead of
            // throwing on Count.
            for (var j = 0; this.providers != null && j < this.providers.Count; ++j)
            {
                // Each enum value goes out as its underlying Int32. For example, two providers
                // with underlying values 3 and 7 produce BeginArray(2), WriteI32(3), WriteI32(7)
                // and EndArray.
                if ((err = writer.WriteI32((Int32)this.providers[j])) != MetaIoError.SUCCESS) return err;
            }

            // This closes the providers array only; the outer array is closed by write.
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// Expects the outer array that write produced. readFields does the field parsing, and
        /// EndArray is reached only when every field read succeeded.
        /// </summary>
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// Calls reset before anything else so that values from an earlier use do not survive. If a
        /// read fails partway, the fields read so far keep their new values and the rest stay at
        /// their reset defaults.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            // Base fields come first on the wire, so they must be consumed before evt.
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = reader.ReadString(ref this.evt)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_StatsEvent.evt', " + err);
                return err;
            }
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_StatsEvent.providers.BeginArray', " + err);
                return err;
            }
            Int32 providers_count = 0;
            // A failure here returns without a LogError line, unlike the other field failures in
            // this method.
            if ((err = reader.GetArraySize(ref providers_count)) != MetaIoError.SUCCESS) return err;
            // Raises Capacity once before the loop, so adding does not regrow the list repeatedly.
            // With a count of 5 and a capacity of 0, the list is grown a single time to 5. The
            // check never shrinks capacity, and a zero or negative count leaves it unchanged.
            if (this.providers.Capacity < providers_count) this.providers.Capacity = providers_count;
            // Counts down from the announced size. A count of 0 or below skips the loop and leaves
            // the list empty after the reset.
            while (providers_count > 0)
            {
                EnumStatsProvider _c_providers = new EnumStatsProvider();
                Int32 tmp_i32_1 = 0;
                if ((err = reader.ReadI32(ref tmp_i32_1)) != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'Script_StatsEvent.providers.[]', " + err);
                    return err;
                }
                // The integer is cast straight to EnumStatsProvider. A C# enum cast keeps any
                // Int32, so a value with no named member is stored unchanged.
                _c_providers = (EnumStatsProvider)tmp_i32_1;
                this.providers.Add(_c_providers);
                --providers_count;
            }
            // Closes the providers array opened above; a failure is logged with the EndArray
            // label.
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_StatsEvent.providers.EndArray', " + err);
                return err;
            }
            return err;
        }

        /// <summary>
        /// Counts only evt and providers, the two fields declared here. write uses this number as
        /// the length of the outer array.
        /// </summary>
        public Int32 getFieldsCount() { return 2; }

        /// <summary>
        /// Resets this instance and lets ScriptBase copy its own part. It then shares evt by
        /// reference, which is harmless because strings are immutable, and appends each of other's
        /// providers to this instance's own list, so the two objects never share a List. A null
        /// list on other leaves this list empty.
        /// </summary>
        public void copyFrom(Script_StatsEvent other)
        {
            this.reset();
            base.copyFrom(other);
            this.evt = other.evt;

            for (var j = 0; other.providers != null && j < other.providers.Count; ++j)
            {
                this.providers.Add(other.providers[j]);
            }
        }
    }
    /// <summary>
    /// Holds two UInt32 values, dungeon and stars, which follow the base fields in that order.
    /// </summary>
    public class Script_DungeonIsComplete : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 13019338;
        public uint CLASS_ID() { return 13019338; }

        public string CLASS_NAME()
        {
            return "Script_DungeonIsComplete";
        }

        public UInt32 dungeon = 0;
        /// <summary>
        /// Defaults to 1, not 0, and reset restores 1. An instance that is never read, or whose
        /// read fails before this field, therefore carries 1.
        /// </summary>
        public UInt32 stars = 1;

        /// <summary>
        /// Restores dungeon to 0 and stars to 1 after the base reset, matching the field
        /// initialisers.
        /// </summary>
        public void reset()
        {
            base.reset();
            this.dungeon = 0;
            this.stars = 1;
        }

        /// <summary>
        /// Announces two own fields in the outer array; the base fields written inside it are not
        /// part of that count.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// Writes dungeon and then stars as unsigned 32-bit values. For example, dungeon 4 with
        /// stars 3 gives WriteU32(4) and then WriteU32(3) after the base fields.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.WriteU32(this.dungeon)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.WriteU32(this.stars)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// Same envelope as the other classes: open the array, parse the fields with readFields,
        /// close the array.
        /// </summary>
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// If reading stars fails, dungeon keeps the value just read while stars stays at its reset
        /// value of 1.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = reader.ReadU32(ref this.dungeon)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_DungeonIsComplete.dungeon', " + err);
                return err;
            }
            if ((err = reader.ReadU32(ref this.stars)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_DungeonIsComplete.stars', " + err);
                return err;
            }
            return err;
        }

        public Int32 getFieldsCount() { return 2; }

        /// <summary>
        /// Both fields are value types, so they are copied outright after the reset and the base
        /// copy.
        /// </summary>
        public void copyFrom(Script_DungeonIsComplete other)
        {
            this.reset();
            base.copyFrom(other);
            this.dungeon = other.dungeon;
            this.stars = other.stars;
        }
    }
    /// <summary>
    /// Carries a single UInt32 gate that follows the base fields. reset and its initialiser both
    /// set gate to 0.
    /// </summary>
    public class Script_GateIsOpen : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 260955223;
        public uint CLASS_ID() { return 260955223; }

        public string CLASS_NAME()
        {
            return "Script_GateIsOpen";
        }

        public UInt32 gate = 0;

        public void reset()
        {
            base.reset();
            this.gate = 0;
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// Emits the base fields and then gate as the one own field that getFieldsCount reports.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.WriteU32(this.gate)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// reset sets gate to 0 first, so a failed ReadU32 leaves it at 0 rather than at an older
        /// value.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = reader.ReadU32(ref this.gate)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_GateIsOpen.gate', " + err);
                return err;
            }
            return err;
        }

        public Int32 getFieldsCount() { return 1; }

        /// <summary>
        /// Copies the base part and then gate. Because the reset runs first, nothing of this
        /// instance's previous state survives.
        /// </summary>
        public void copyFrom(Script_GateIsOpen other)
        {
            this.reset();
            base.copyFrom(other);
            this.gate = other.gate;
        }
    }
    /// <summary>
    /// Carries a single UInt32 location after the base fields, and it has the same layout as the
    /// gate record above.
    /// </summary>
    public class Script_IsInLocation : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 188788662;
        public uint CLASS_ID() { return 188788662; }

        public string CLASS_NAME()
        {
            return "Script_IsInLocation";
        }

        public UInt32 location = 0;

        public void reset()
        {
            base.reset();
            this.location = 0;
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// Writes location as an unsigned 32-bit value right after the base fields.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.WriteU32(this.location)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// location is zeroed by reset before the read, so on failure it reads as 0 and the error
        /// is logged under this class's name.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = reader.ReadU32(ref this.location)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_IsInLocation.location', " + err);
                return err;
            }
            return err;
        }

        public Int32 getFieldsCount() { return 1; }

        /// <summary>
        /// Copies location after the base part. No reference is shared, because the field is a
        /// value type.
        /// </summary>
        public void copyFrom(Script_IsInLocation other)
        {
            this.reset();
            base.copyFrom(other);
            this.location = other.location;
        }
    }
    /// <summary>
    /// Declares no fields of its own. Each method only forwards to ScriptBase or wraps its output,
    /// and the announced array length is 0.
    /// </summary>
    public class Script_GotoActiveArena : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 172876271;
        public uint CLASS_ID() { return 172876271; }

        public string CLASS_NAME()
        {
            return "Script_GotoActiveArena";
        }


        public void reset()
        {
            base.reset();
        }

        /// <summary>
        /// Still opens and closes an array, so the wire shape matches the other records even with
        /// no own fields.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// Writes only what base.writeFields writes, so the array announced with length 0 holds
        /// whatever the base emits.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// Only resets and reads the base fields. A failure from the base is returned without a
        /// message from this class.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            return err;
        }

        public Int32 getFieldsCount() { return 0; }

        /// <summary>
        /// Amounts to a reset followed by the base copy.
        /// </summary>
        public void copyFrom(Script_GotoActiveArena other)
        {
            this.reset();
            base.copyFrom(other);
        }
    }
    /// <summary>
    /// Holds two strings, ui_prefab and button, plus a ConfVarName button_var, which follow the
    /// base fields in that order.
    /// </summary>
    public class Script_ClickUIButton : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 66293695;
        public uint CLASS_ID() { return 66293695; }

        public string CLASS_NAME()
        {
            return "Script_ClickUIButton";
        }

        public string ui_prefab = String.Empty;
        public string button = String.Empty;
        /// <summary>
        /// A nested object rather than a value. reset keeps the same instance and resets it, and
        /// copyFrom copies into it, so the reference held here does not change after construction
        /// unless a caller assigns it.
        /// </summary>
        public ConfVarName button_var = new ConfVarName();

        /// <summary>
        /// Replaces button_var only when it is null and otherwise resets it in place. After any
        /// reset, button_var is non-null, which writeFields and readFields rely on when they call
        /// its methods.
        /// </summary>
        public void reset()
        {
            base.reset();
            this.ui_prefab = String.Empty;
            this.button = String.Empty;
            if (this.button_var == null) this.button_var = new ConfVarName();
            this.button_var.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// Order on the wire: base fields, ui_prefab, button, then button_var.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.WriteString(this.ui_prefab)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.WriteString(this.button)) != MetaIoError.SUCCESS) return err;
            // The nested ConfVarName writes itself through its own write method, and its output
            // takes the third own-field position in this array.
            if ((err = this.button_var.write(writer)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// The reset call has already reset button_var, and its read then fills that same instance.
        /// A failure after button leaves both strings read and button_var at its reset state.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = reader.ReadString(ref this.ui_prefab)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ClickUIButton.ui_prefab', " + err);
                return err;
            }
            if ((err = reader.ReadString(ref this.button)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ClickUIButton.button', " + err);
                return err;
            }
            if ((err = this.button_var.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ClickUIButton.button_var', " + err);
                return err;
            }
            return err;
        }

        /// <summary>
        /// Three own fields: two strings and the nested ConfVarName, each counted as one entry.
        /// </summary>
        public Int32 getFieldsCount() { return 3; }

        /// <summary>
        /// Assigns both strings directly. button_var is filled through its own copyFrom into this
        /// instance's object instead of taking other's reference, so later changes to one do not
        /// reach the other through this field.
        /// </summary>
        public void copyFrom(Script_ClickUIButton other)
        {
            this.reset();
            base.copyFrom(other);
            this.ui_prefab = other.ui_prefab;
            this.button = other.button;
            this.button_var.copyFrom(other.button_var);
        }
    }
    /// <summary>
    /// Carries one ConfVarName, out_var, after the base fields. reset keeps it non-null and resets
    /// it in place.
    /// </summary>
    public class Script_LookAroundForLoot : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 139450601;
        public uint CLASS_ID() { return 139450601; }

        public string CLASS_NAME()
        {
            return "Script_LookAroundForLoot";
        }

        public ConfVarName out_var = new ConfVarName();

        public void reset()
        {
            base.reset();
            if (this.out_var == null) this.out_var = new ConfVarName();
            this.out_var.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// out_var writes itself with its own write, directly after the base fields.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = this.out_var.write(writer)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// After the reset, out_var reads into the existing instance; any failure inside it is
        /// logged with this class's label.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = this.out_var.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_LookAroundForLoot.out_var', " + err);
                return err;
            }
            return err;
        }

        public Int32 getFieldsCount() { return 1; }

        /// <summary>
        /// out_var is copied member-wise through its own copyFrom, so the two records keep separate
        /// ConfVarName objects.
        /// </summary>
        public void copyFrom(Script_LookAroundForLoot other)
        {
            this.reset();
            base.copyFrom(other);
            this.out_var.copyFrom(other.out_var);
        }
    }
    /// <summary>
    /// Carries one ConfVarName, item_var, and has the same layout as the out_var records.
    /// </summary>
    public class Script_PickUpLoot : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 110118354;
        public uint CLASS_ID() { return 110118354; }

        public string CLASS_NAME()
        {
            return "Script_PickUpLoot";
        }

        public ConfVarName item_var = new ConfVarName();

        /// <summary>
        /// item_var is created here only if it is null; otherwise the existing object is reset and
        /// kept.
        /// </summary>
        public void reset()
        {
            base.reset();
            if (this.item_var == null) this.item_var = new ConfVarName();
            this.item_var.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// item_var is the only own field, so the array holds the base fields followed by one
        /// nested value.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = this.item_var.write(writer)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// A failing item_var read is logged and returned, leaving item_var partly filled or at its
        /// reset state, depending on what its own read did before failing.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = this.item_var.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_PickUpLoot.item_var', " + err);
                return err;
            }
            return err;
        }

        public Int32 getFieldsCount() { return 1; }

        /// <summary>
        /// The reset runs before the copy, so item_var ends up holding only what other.item_var
        /// supplies.
        /// </summary>
        public void copyFrom(Script_PickUpLoot other)
        {
            this.reset();
            base.copyFrom(other);
            this.item_var.copyFrom(other.item_var);
        }
    }
    /// <summary>
    /// Carries one ConfVarName out_var, with the same wire layout and methods as the loot-search
    /// record above.
    /// </summary>
    public class Script_SelectItemToEquip : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 111184802;
        public uint CLASS_ID() { return 111184802; }

        public string CLASS_NAME()
        {
            return "Script_SelectItemToEquip";
        }

        public ConfVarName out_var = new ConfVarName();

        public void reset()
        {
            base.reset();
            if (this.out_var == null) this.out_var = new ConfVarName();
            this.out_var.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// Writes the base fields, then out_var through its own write.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = this.out_var.write(writer)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// Reads the base fields and then out_var into the instance that reset left in place.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = this.out_var.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SelectItemToEquip.out_var', " + err);
                return err;
            }
            return err;
        }

        public Int32 getFieldsCount() { return 1; }

        /// <summary>
        /// Copies out_var into the existing object through ConfVarName.copyFrom instead of sharing
        /// other's instance.
        /// </summary>
        public void copyFrom(Script_SelectItemToEquip other)
        {
            this.reset();
            base.copyFrom(other);
            this.out_var.copyFrom(other.out_var);
        }
    }
    /// <summary>
    /// Holds a string ui_prefab and a ConfVarName item_var, in that order after the base fields.
    /// </summary>
    public class Script_ClickUIInventorySlot : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 218389690;
        public uint CLASS_ID() { return 218389690; }

        public string CLASS_NAME()
        {
            return "Script_ClickUIInventorySlot";
        }

        public string ui_prefab = String.Empty;
        public ConfVarName item_var = new ConfVarName();

        /// <summary>
        /// Empties ui_prefab and ensures that item_var exists and is reset, so a following read or
        /// copy always has an object to fill.
        /// </summary>
        public void reset()
        {
            base.reset();
            this.ui_prefab = String.Empty;
            if (this.item_var == null) this.item_var = new ConfVarName();
            this.item_var.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// The string comes before the nested value, and readFields reads them back in the same
        /// order.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.WriteString(this.ui_prefab)) != MetaIoError.SUCCESS) return err;
            if ((err = this.item_var.write(writer)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// If ui_prefab fails to read, item_var is never touched and stays at its reset state.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = reader.ReadString(ref this.ui_prefab)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ClickUIInventorySlot.ui_prefab', " + err);
                return err;
            }
            if ((err = this.item_var.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ClickUIInventorySlot.item_var', " + err);
                return err;
            }
            return err;
        }

        public Int32 getFieldsCount() { return 2; }

        /// <summary>
        /// The string is assigned by reference, and item_var is copied into this instance's own
        /// object.
        /// </summary>
        public void copyFrom(Script_ClickUIInventorySlot other)
        {
            this.reset();
            base.copyFrom(other);
            this.ui_prefab = other.ui_prefab;
            this.item_var.copyFrom(other.item_var);
        }
    }
    /// <summary>
    /// Carries one ConfVarName out_var and is laid out exactly like the other single-variable
    /// records.
    /// </summary>
    public class Script_CheckForLootChest : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 18350600;
        public uint CLASS_ID() { return 18350600; }

        public string CLASS_NAME()
        {
            return "Script_CheckForLootChest";
        }

        public ConfVarName out_var = new ConfVarName();

        public void reset()
        {
            base.reset();
            if (this.out_var == null) this.out_var = new ConfVarName();
            this.out_var.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// The base fields come first, then out_var, the one entry counted by getFieldsCount.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = this.out_var.write(writer)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// Starts from reset, so out_var is a fresh reset instance before its read runs.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = this.out_var.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_CheckForLootChest.out_var', " + err);
                return err;
            }
            return err;
        }

        public Int32 getFieldsCount() { return 1; }

        /// <summary>
        /// After reset and the base copy, out_var takes other's contents through its own copyFrom.
        /// </summary>
        public void copyFrom(Script_CheckForLootChest other)
        {
            this.reset();
            base.copyFrom(other);
            this.out_var.copyFrom(other.out_var);
        }
    }
    /// <summary>
    /// Carries one ConfVarName chest_var after the base fields.
    /// </summary>
    public class Script_OpenLootChest : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 20123622;
        public uint CLASS_ID() { return 20123622; }

        public string CLASS_NAME()
        {
            return "Script_OpenLootChest";
        }

        public ConfVarName chest_var = new ConfVarName();

        /// <summary>
        /// Keeps chest_var non-null and reset, creating it only when a caller has set it to null.
        /// </summary>
        public void reset()
        {
            base.reset();
            if (this.chest_var == null) this.chest_var = new ConfVarName();
            this.chest_var.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// chest_var serializes itself as the single own field.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = this.chest_var.write(writer)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// A failed chest_var read is logged under this class's name and returned. Any base fields
        /// already read keep their values.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            if ((err = this.chest_var.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_OpenLootChest.chest_var', " + err);
                return err;
            }
            return err;
        }

        public Int32 getFieldsCount() { return 1; }

        /// <summary>
        /// Copies chest_var into this instance's existing object instead of replacing the
        /// reference.
        /// </summary>
        public void copyFrom(Script_OpenLootChest other)
        {
            this.reset();
            base.copyFrom(other);
            this.chest_var.copyFrom(other.chest_var);
        }
    }
    /// <summary>
    /// Declares no fields of its own, like the arena record. Its array length is 0, and all content
    /// comes from ScriptBase.
    /// </summary>
    public class Script_IsHealingPotionReady : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 180985610;
        public uint CLASS_ID() { return 180985610; }

        public string CLASS_NAME()
        {
            return "Script_IsHealingPotionReady";
        }


        public void reset()
        {
            base.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if ((err = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS) return err;
            if ((err = this.writeFields(writer)) != MetaIoError.SUCCESS) return err;
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            return err;
        }

        /// <summary>
        /// Only base.writeFields contributes to the array announced with length 0.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;

            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) return err;

            err = this.readFields(reader); if (err != MetaIoError.SUCCESS) return err;

            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) return err;

            return err;
        }

        /// <summary>
        /// Resets and then reads only the base fields. An error from the base is returned without
        /// logging here.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            this.reset();
            if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
            return err;
        }

        public Int32 getFieldsCount() { return 0; }

        /// <summary>
        /// Reduces to a reset followed by ScriptBase's copy, because there is nothing else to copy.
        /// </summary>
        public void copyFrom(Script_IsHealingPotionReady other)
        {
            this.reset();
            base.copyFrom(other);
        }
    }
}
