

/*
 * Holds script commands that each carry a few typed values and move them through a MetaIO writer
 * or reader as one array. Writing opens an array whose header is getFieldsCount, lets ScriptBase
 * write its part, appends this class's fields in declaration order, then closes the array. Reading
 * mirrors that, but readFields first calls reset so every field starts from its default before the
 * stream fills it. Enum fields travel as signed 32-bit integers, and nested ConfTarget and
 * ConfVarName values write and read themselves inside the same array. Every step checks the
 * MetaIoError it gets and returns the first code that is not SUCCESS, and reads also log which
 * field failed. copyFrom follows the same pattern: it resets, copies the base state, then copies
 * each field.
 */
namespace game
{
    /// <summary>
    /// Carries two nested objects, target and var, which serialize themselves inside this command's
    /// array in that order; nothing in this class looks inside either object.
    /// </summary>
    public class Script_SetCharacterName : ScriptBase, IMetaStruct
    {
        public ConfTarget target = new ConfTarget(); 
        public ConfVarName var = new ConfVarName(); 
        
        /// <summary>
        /// The class id is repeated literally in STATIC_CLASS_ID and CLASS_ID; the two must stay
        /// equal, since the value is how this command type is told apart from the others.
        /// </summary>
        public static uint STATIC_CLASS_ID = 0x014F70BF;
        /// <summary>
        /// CLASS_ID returns the literal instead of reading STATIC_CLASS_ID, and the static field is
        /// public and not readonly, so the two agree only as long as nothing assigns the field.
        /// </summary>
        public uint CLASS_ID() { return 0x014F70BF; }
        /// <summary>
        /// The readFields log messages repeat this name as their own literals, so renaming the
        /// class leaves those messages unchanged unless they are edited as well.
        /// </summary>
        public string CLASS_NAME() { return "Script_SetCharacterName"; }
        
        /// <summary>
        /// The field initializers create target and var but do not call their reset, so a new
        /// command's nested values come from their constructors until reset, readFields or copyFrom
        /// runs.
        /// </summary>
        public Script_SetCharacterName()
        {
        }
        
        /// <summary>
        /// The new modifier hides the ScriptBase member instead of overriding it, so this version
        /// runs only when called through a Script_SetCharacterName reference; a call made through a
        /// ScriptBase reference never reaches it.
        /// </summary>
        public new void reset()
        {
            base.reset();
            // A new ConfTarget is made before reset so that copyFrom and readFields, which both
            // call reset first, never write into an instance that another command might share.
            target = new ConfTarget();
            target.reset();
            // var is recreated only when it is null, while target is always replaced with a new
            // instance; any outside holder of the old target stops seeing this command's value
            // after reset, but one holding var keeps sharing it.
            if ( var == null )
                var = new ConfVarName();
            var.reset();
        }

        /// <summary>
        /// Entry point for writing the command as one self-contained array; on any failure it
        /// returns at once without calling EndArray, so the writer can be left holding an opened,
        /// unfinished array.
        /// </summary>
        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            // The array header comes from getFieldsCount, which counts only this class's own
            // fields; whatever base.writeFields adds inside the same array is not part of that
            // count.
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // For this class the stream is the array header with count 2, then whatever ScriptBase
            // writes, then target's encoding, then var's encoding, then the array end.
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        /// <summary>
        /// Base fields come first and this class's fields follow in declaration order; readFields
        /// has to consume them in exactly the same sequence.
        /// </summary>
        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = target.write(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = var.write(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        /// <summary>
        /// Mirror of write; BeginArray is given no count, so nothing here compares the header with
        /// getFieldsCount, and only the field order decides how the data is taken apart.
        /// </summary>
        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            // EndArray runs only after every field read succeeded; after a failure the array is
            // left open and the returned code is the only thing that tells the caller.
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // reset runs before reading so that fields absent from a partial or failed read keep
            // their defaults instead of values from an earlier use of this object.
            reset();
            // Base fields are read before this class's own, matching writeFields; a base failure
            // returns without a log line from this class.
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = target.read(reader);
            if ( result != MetaIoError.SUCCESS )
            {
                // The first failed field stops the read; later fields stay at their reset values,
                // and the caller sees only the error code, with this log line naming the field.
                MetaHelper.LogError("Failed read 'Script_SetCharacterName.target', " + result);
                return result;
            }
            // var was only reset, not replaced, so this read fills the same instance that existed
            // before the call; if target failed, this line is never reached and var keeps its
            // reset values.
            result = var.read(reader);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_SetCharacterName.var', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            // Must equal the number of fields written by this class's writeFields; it sizes the
            // array header that write emits, so a mismatch leaves a stream that readers cannot
            // parse.
            return 2; 
        }

        /// <summary>
        /// reset runs first, so the target is a fresh object that copyFrom then fills, and this
        /// command keeps no reference to other's members; other must not be null.
        /// </summary>
        public void copyFrom( Script_SetCharacterName other )
        {
            reset();
            base.copyFrom( other );
            // Copying into this.target instead of assigning other.target keeps the two commands on
            // separate ConfTarget objects, so later changes to one target do not show up in the
            // other.
            this.target.copyFrom( other.target );
            // var is copied into the instance that reset kept, so anyone holding this command's
            // var before the call sees the copied values afterwards.
            this.var.copyFrom( other.var );
        }
    }

    /// <summary>
    /// Same layout as Script_SetCharacterName, with target then var, but a separate class id, so
    /// the two kinds of command never get confused when a stream is read.
    /// </summary>
    public class Script_GetCharacterName : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// As in Script_SetCharacterName, target is replaced with a new object on every reset,
        /// while var is kept and only reset.
        /// </summary>
        public ConfTarget target = new ConfTarget(); 
        public ConfVarName var = new ConfVarName(); 
        
        /// <summary>
        /// Only the id and the names tell this class apart from Script_SetCharacterName; the byte
        /// layouts are the same, so data decoded under the wrong one of the two classes would still
        /// read without an error.
        /// </summary>
        public static uint STATIC_CLASS_ID = 0x035902A6;
        public uint CLASS_ID() { return 0x035902A6; }
        public string CLASS_NAME() { return "Script_GetCharacterName"; }
        
        public Script_GetCharacterName()
        {
        }
        
        public new void reset()
        {
            base.reset();
            // The fresh ConfTarget is also reset, so its values come from ConfTarget.reset and not
            // only from its constructor.
            target = new ConfTarget();
            target.reset();
            if ( var == null )
                var = new ConfVarName();
            var.reset();
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            // The header is 2, the count of target and var; the fields ScriptBase adds through
            // writeFields are not included in it.
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        /// <summary>
        /// Order is base fields, target, var; readFields below has to consume them in that same
        /// order or every later value is taken from the wrong place.
        /// </summary>
        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = target.write(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = var.write(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        /// <summary>
        /// Reads a command written by write above: the array is opened, the fields are filled by
        /// readFields, and the array is closed only if all of them succeeded.
        /// </summary>
        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // Resetting first means a reused command starts from defaults; when target fails to
            // read, var keeps the value reset gave it and is never read.
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = target.read(reader);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_GetCharacterName.target', " + result);
                return result;
            }
            result = var.read(reader);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_GetCharacterName.var', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            // Must stay equal to the number of values this class writes itself, target and var,
            // for the header written by write to match.
            return 2; 
        }

        public void copyFrom( Script_GetCharacterName other )
        {
            // reset runs before the copy, so target is a new object when it receives
            // other.target's values, and nothing from a previous use of this command survives.
            reset();
            base.copyFrom( other );
            this.target.copyFrom( other.target );
            this.var.copyFrom( other.var );
        }
    }

    /// <summary>
    /// tweak is stored as a float, so its precision follows a single-precision round trip; reset
    /// returns both ability_group and tweak to 0.
    /// </summary>
    public class Script_SetAbilVulnerabilityTemp : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// An unsigned 32-bit value written with WriteU32; nothing here checks it against any list
        /// of groups, so every uint value is written and read back as it is.
        /// </summary>
        public uint ability_group = 0; 
        /// <summary>
        /// Single precision means, for example, that 0.1 assigned here comes back from a round trip
        /// as the nearest float, about 0.100000001, so exact comparisons against double literals
        /// can fail.
        /// </summary>
        public float tweak = 0f; 
        
        public static uint STATIC_CLASS_ID = 0x018D5796;
        public uint CLASS_ID() { return 0x018D5796; }
        public string CLASS_NAME() { return "Script_SetAbilVulnerabilityTemp"; }
        
        public Script_SetAbilVulnerabilityTemp()
        {
        }
        
        public new void reset()
        {
            base.reset();
            ability_group = 0;
            tweak = 0f;
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            // The header is 2 for ability_group and tweak; the base class's part of the array is
            // written inside it without being counted.
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // ability_group goes out before tweak; readFields reads a uint and then a float in
            // this order, so swapping the writes would turn tweak's bits into the group number.
            result = writer.WriteU32(ability_group);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.WriteFloat(tweak);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // The value goes straight into the field by ref, so after a failed read ability_group
            // holds whatever ReadU32 left in it, while tweak is never read and stays 0 from reset.
            result = reader.ReadU32(ref ability_group);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_SetAbilVulnerabilityTemp.ability_group', " + result);
                return result;
            }
            // tweak is read only after ability_group succeeded; any failure here is logged under
            // tweak's name and returned unchanged.
            result = reader.ReadFloat(ref tweak);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_SetAbilVulnerabilityTemp.tweak', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            return 2; 
        }

        public void copyFrom( Script_SetAbilVulnerabilityTemp other )
        {
            reset();
            base.copyFrom( other );
            // Both fields are value types, so the copy holds its own numbers and changing one
            // command afterwards does not affect the other.
            this.ability_group = other.ability_group;
            this.tweak = other.tweak;
        }
    }

    /// <summary>
    /// The category is written as a signed 32-bit integer; reading casts it back without checking
    /// the range, so a number that no EnumEquipmentCategory member has still gets through as a
    /// value.
    /// </summary>
    public class Script_IsEquipped : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// There is no initializer, so a new instance holds default(EnumEquipmentCategory), the
        /// number 0, until reset assigns NONE.
        /// </summary>
        public EnumEquipmentCategory equip_category; 
        
        public static uint STATIC_CLASS_ID = 0x08F12431;
        public uint CLASS_ID() { return 0x08F12431; }
        public string CLASS_NAME() { return "Script_IsEquipped"; }
        
        public Script_IsEquipped()
        {
        }
        
        public new void reset()
        {
            base.reset();
            // reset assigns NONE by name, so its stored number is whatever EnumEquipmentCategory
            // gives NONE.
            equip_category = EnumEquipmentCategory.NONE;
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // The enum's underlying number is written: a member whose value is 3 goes out as the
            // int 3, so renumbering the enum changes what earlier streams decode to.
            result = writer.WriteI32((int)equip_category);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // The enum goes through an int local because the reader fills an int by ref and cannot
            // write straight into the enum field.
            int enum_equip_category_val = 0;
            result = reader.ReadI32(ref enum_equip_category_val);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_IsEquipped.equip_category', " + result);
                return result;
            }
            // The cast happens only after a read succeeds; on failure equip_category keeps NONE
            // from reset.
            equip_category = (EnumEquipmentCategory)enum_equip_category_val;
            return result;
        }

        public int getFieldsCount()
        {
            // One own field, equip_category; the header written by write is therefore 1.
            return 1; 
        }

        public void copyFrom( Script_IsEquipped other )
        {
            reset();
            base.copyFrom( other );
            // Enum values copy by value, so the copy carries the same number even when it matches
            // no named member.
            this.equip_category = other.equip_category;
        }
    }

    /// <summary>
    /// Has no fields of its own, so getFieldsCount is 0 and the array holds only what the base
    /// class writes.
    /// </summary>
    public class Script_RestoreDailyRewards : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// The class id is the only thing that identifies this command in a stream, since it has no
        /// fields of its own to carry.
        /// </summary>
        public static uint STATIC_CLASS_ID = 0x017A99AC;
        public uint CLASS_ID() { return 0x017A99AC; }
        public string CLASS_NAME() { return "Script_RestoreDailyRewards"; }
        
        public Script_RestoreDailyRewards()
        {
        }
        
        public new void reset()
        {
            // Nothing of its own to reset; only the base state returns to its defaults.
            base.reset();
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // Only the base class writes anything; the array therefore holds exactly what
            // ScriptBase writes, under a header of 0.
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // reset still runs before the base read, matching the other commands, so a reused
            // instance starts from the base defaults.
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result;
        }

        public int getFieldsCount()
        {
            // Zero, because this class adds no values to the array beyond what ScriptBase writes.
            return 0; 
        }

        public void copyFrom( Script_RestoreDailyRewards other )
        {
            reset();
            // Only base state is copied; after the reset there is nothing else to fill.
            base.copyFrom( other );
        }
    }

    /// <summary>
    /// layer defaults to an empty string and recursive to 1; recursive is an unsigned integer used
    /// as a flag, so any value other than 0 is stored and copied unchanged.
    /// </summary>
    public class Script_SetLayerTemp : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// Starts as an empty string, the same as reset sets, so a new command and a reset one
        /// write the same layer value.
        /// </summary>
        public string layer = ""; 
        /// <summary>
        /// Both the initializer and reset give 1, so a command that never assigns recursive writes
        /// 1.
        /// </summary>
        public uint recursive = 1; 
        
        public static uint STATIC_CLASS_ID = 0x0C53DE89;
        public uint CLASS_ID() { return 0x0C53DE89; }
        public string CLASS_NAME() { return "Script_SetLayerTemp"; }
        
        public Script_SetLayerTemp()
        {
        }
        
        public new void reset()
        {
            base.reset();
            layer = "";
            recursive = 1;
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            // The header is 2, for layer and recursive.
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // layer is written with WriteString before recursive; readFields reads a string and
            // then a uint in the same order.
            result = writer.WriteString(layer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.WriteU32(recursive);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // layer is passed by ref, so after a failed read it holds whatever ReadString left in
            // it, and recursive is not read and stays 1.
            result = reader.ReadString(ref layer);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_SetLayerTemp.layer', " + result);
                return result;
            }
            // recursive is read only after layer succeeded, so a failure here leaves layer holding
            // the string that was just read.
            result = reader.ReadU32(ref recursive);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_SetLayerTemp.recursive', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            return 2; 
        }

        public void copyFrom( Script_SetLayerTemp other )
        {
            reset();
            base.copyFrom( other );
            // The string reference is shared, but strings are immutable, so later assigning a new
            // layer to one command does not change the other's.
            this.layer = other.layer;
            this.recursive = other.recursive;
        }
    }

    /// <summary>
    /// party is cast from int on read with no range check, the same as the other enum fields; reset
    /// sets it to NONE.
    /// </summary>
    public class Script_IsPartyMember : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// There is no initializer, so a new instance holds default(EnumParty), the number 0, until
        /// reset assigns NONE.
        /// </summary>
        public EnumParty party; 
        
        public static uint STATIC_CLASS_ID = 0x07CC5B45;
        public uint CLASS_ID() { return 0x07CC5B45; }
        public string CLASS_NAME() { return "Script_IsPartyMember"; }
        
        public Script_IsPartyMember()
        {
        }
        
        public new void reset()
        {
            base.reset();
            party = EnumParty.NONE;
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            // One own field, so the header is 1.
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // The enum's underlying number goes out as a signed 32-bit integer, the same encoding
            // the other enum fields in this namespace use.
            result = writer.WriteI32((int)party);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // The enum is read through an int local, because the reader fills an int by ref.
            int enum_party_val = 0;
            result = reader.ReadI32(ref enum_party_val);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_IsPartyMember.party', " + result);
                return result;
            }
            // The cast runs only after a successful read, so a failed read leaves party at NONE
            // from reset.
            party = (EnumParty)enum_party_val;
            return result;
        }

        public int getFieldsCount()
        {
            return 1; 
        }

        public void copyFrom( Script_IsPartyMember other )
        {
            reset();
            base.copyFrom( other );
            // The copy takes the enum value as it is, with no check that it is a named member.
            this.party = other.party;
        }
    }

    /// <summary>
    /// enable is 1 by default and after reset, so a command read from an older stream that lacks
    /// this field still has the default only if the read fails after reset.
    /// </summary>
    public class Script_EnableColliders : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// Stored as a uint, so a value such as 2 passes unchanged through write, read and
        /// copyFrom; nothing here treats it as anything but a number.
        /// </summary>
        public uint enable = 1; 
        
        public static uint STATIC_CLASS_ID = 0x01C661FF;
        public uint CLASS_ID() { return 0x01C661FF; }
        public string CLASS_NAME() { return "Script_EnableColliders"; }
        
        public Script_EnableColliders()
        {
        }
        
        public new void reset()
        {
            base.reset();
            enable = 1;
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            // The header is 1, for enable.
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // enable is written with WriteU32 after the base fields, the only value this class
            // adds.
            result = writer.WriteU32(enable);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // enable is filled by ref, so after a failed read it holds whatever ReadU32 left
            // there, not necessarily the 1 that reset gave it.
            result = reader.ReadU32(ref enable);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_EnableColliders.enable', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            return 1; 
        }

        public void copyFrom( Script_EnableColliders other )
        {
            reset();
            base.copyFrom( other );
            // Value copy; the two commands keep separate enable values.
            this.enable = other.enable;
        }
    }

    /// <summary>
    /// Starts movie capture with three fields written in the order folder, size_mult, frame_rate;
    /// readers depend on that order, so a new field belongs at the end with getFieldsCount raised
    /// to match.
    /// </summary>
    public class Script_StartMovieCapture : ScriptBase, IMetaStruct
    {
        public string folder = ""; 
        /// <summary>
        /// Multiplier applied to the capture size; 1 by default, so output keeps the base size
        /// unless a script raises it, for example 2 doubling each side.
        /// </summary>
        public uint size_mult = 1; 
        /// <summary>
        /// Capture rate in frames per second, 30 by default; it is unsigned, so a stored 0 passes
        /// through reading unchanged and nothing here rejects it.
        /// </summary>
        public uint frame_rate = 30; 
        
        public static uint STATIC_CLASS_ID = 0x0CE03A97;
        public uint CLASS_ID() { return 0x0CE03A97; }
        public string CLASS_NAME() { return "Script_StartMovieCapture"; }
        
        public Script_StartMovieCapture()
        {
        }
        
        public new void reset()
        {
            base.reset();
            // The field initializer gives folder an empty string, but reset gives "MovieCapture",
            // so a freshly constructed command and one that was reset or read differ until folder
            // is assigned.
            folder = "MovieCapture";
            size_mult = 1;
            frame_rate = 30;
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            // The header is 3, for folder, size_mult and frame_rate.
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // After a reset with no changes, the values this class adds are "MovieCapture", then
            // 1, then 30.
            result = writer.WriteString(folder);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.WriteU32(size_mult);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.WriteU32(frame_rate);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // folder is read by ref first; if it fails, size_mult keeps 1 and frame_rate keeps 30
            // from reset, and neither is read.
            result = reader.ReadString(ref folder);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_StartMovieCapture.folder', " + result);
                return result;
            }
            // size_mult is read only when folder succeeded; after a failure here frame_rate stays
            // at 30.
            result = reader.ReadU32(ref size_mult);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_StartMovieCapture.size_mult', " + result);
                return result;
            }
            // frame_rate is read last; a stored 0 is accepted here like any other value.
            result = reader.ReadU32(ref frame_rate);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_StartMovieCapture.frame_rate', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            return 3; 
        }

        public void copyFrom( Script_StartMovieCapture other )
        {
            // reset first sets folder to "MovieCapture", and the assignments below then overwrite
            // every field, so none of the reset values remain.
            reset();
            base.copyFrom( other );
            // folder's reference is shared with other, but strings are immutable, so neither
            // command can change the other's folder through it.
            this.folder = other.folder;
            this.size_mult = other.size_mult;
            this.frame_rate = other.frame_rate;
        }
    }

    /// <summary>
    /// Carries no data beyond the base fields; it pairs with Script_StartMovieCapture only by name,
    /// and nothing here links the two.
    /// </summary>
    public class Script_StopMovieCapture : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// The class id is all that identifies this command, since it has no fields of its own.
        /// </summary>
        public static uint STATIC_CLASS_ID = 0x0C21A92E;
        public uint CLASS_ID() { return 0x0C21A92E; }
        public string CLASS_NAME() { return "Script_StopMovieCapture"; }
        
        public Script_StopMovieCapture()
        {
        }
        
        public new void reset()
        {
            // Nothing of its own to reset; only base state is restored.
            base.reset();
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // Only ScriptBase writes anything, under a header of 0.
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // reset then the base read, the same as the other commands; there are no own fields to
            // read.
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result;
        }

        public int getFieldsCount()
        {
            // Zero, because this class adds no values to the array.
            return 0; 
        }

        public void copyFrom( Script_StopMovieCapture other )
        {
            reset();
            base.copyFrom( other );
        }
    }

    /// <summary>
    /// show defaults to 1 both in its initializer and in reset, so the two paths agree.
    /// </summary>
    public class Script_ShowUI : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// A uint, so values other than 0 and 1 are stored, written and copied unchanged.
        /// </summary>
        public uint show = 1; 
        
        public static uint STATIC_CLASS_ID = 0x0B0F2DDC;
        public uint CLASS_ID() { return 0x0B0F2DDC; }
        public string CLASS_NAME() { return "Script_ShowUI"; }
        
        public Script_ShowUI()
        {
        }
        
        public new void reset()
        {
            base.reset();
            show = 1;
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            // The header is 1, for show.
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // show is the only value this class adds after the base fields.
            result = writer.WriteU32(show);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // show is filled by ref, so after a failed read it holds whatever ReadU32 left in it,
            // not necessarily 1.
            result = reader.ReadU32(ref show);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_ShowUI.show', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            return 1; 
        }

        public void copyFrom( Script_ShowUI other )
        {
            reset();
            base.copyFrom( other );
            // Value copy; the two commands keep separate show values.
            this.show = other.show;
        }
    }

    /// <summary>
    /// Forces the level of the character chosen by target; the level travels as an unsigned 32-bit
    /// value, so it can never be negative, and reset sets it to 0.
    /// </summary>
    public class Script_ForceCharacterLevel : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// Replaced with a new object on every reset, so a reference to target taken before reset,
        /// readFields or copyFrom stops following this command.
        /// </summary>
        public ConfTarget target = new ConfTarget(); 
        /// <summary>
        /// A level of 0 is what reset gives; any uint value is written and read unchanged, and
        /// nothing here limits the range.
        /// </summary>
        public uint level = 0; 
        
        public static uint STATIC_CLASS_ID = 0x0A246848;
        public uint CLASS_ID() { return 0x0A246848; }
        public string CLASS_NAME() { return "Script_ForceCharacterLevel"; }
        
        public Script_ForceCharacterLevel()
        {
        }
        
        public new void reset()
        {
            base.reset();
            // The fresh ConfTarget is reset as well, so its values come from ConfTarget.reset.
            target = new ConfTarget();
            target.reset();
            level = 0;
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            // The header is 2, for target and level.
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // target's encoding comes before level; readFields reads target first and then a uint.
            result = target.write(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.WriteU32(level);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // target is the fresh object made by reset; if its read fails, level is never read and
            // stays 0.
            result = target.read(reader);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_ForceCharacterLevel.target', " + result);
                return result;
            }
            // level is filled by ref, so after a failed read it holds whatever ReadU32 left there.
            result = reader.ReadU32(ref level);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_ForceCharacterLevel.level', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            return 2; 
        }

        public void copyFrom( Script_ForceCharacterLevel other )
        {
            reset();
            base.copyFrom( other );
            // target is copied into the new object from reset, not assigned, so the two commands
            // do not share a ConfTarget.
            this.target.copyFrom( other.target );
            // Value copy of the level number.
            this.level = other.level;
        }
    }

    /// <summary>
    /// weapon_type is written after target, and readFields reads it in that same order; reset sets
    /// it to NONE and makes a new target.
    /// </summary>
    public class Script_GenerateCharacterEquipment : ScriptBase, IMetaStruct
    {
        public ConfTarget target = new ConfTarget(); 
        /// <summary>
        /// There is no initializer, so a new instance holds default(EnumWeaponType), the number 0,
        /// until reset assigns NONE.
        /// </summary>
        public EnumWeaponType weapon_type; 
        
        public static uint STATIC_CLASS_ID = 0x0A32C44F;
        public uint CLASS_ID() { return 0x0A32C44F; }
        public string CLASS_NAME() { return "Script_GenerateCharacterEquipment"; }
        
        public Script_GenerateCharacterEquipment()
        {
        }
        
        public new void reset()
        {
            base.reset();
            // reset replaces target with a new object and resets it, the same as in the other
            // commands that carry a target.
            target = new ConfTarget();
            target.reset();
            weapon_type = EnumWeaponType.NONE;
        }

        public MetaIoError write(MetaIO.IDataWriter writer)
        {
            MetaIoError result; 
            // The header is 2, for target and weapon_type.
            result = writer.BeginArray( getFieldsCount() );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writeFields(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = writer.EndArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            return MetaIoError.SUCCESS;
        }

        public new MetaIoError writeFields(MetaIO.IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields( writer );
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = target.write(writer);
            if ( result != MetaIoError.SUCCESS )
                return result;
            // The enum's underlying number is written as a signed 32-bit integer, so a member with
            // value 5 goes out as 5.
            result = writer.WriteI32((int)weapon_type);
            if ( result != MetaIoError.SUCCESS )
                return result;
            return result; 
        }

        public MetaIoError read(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = readFields(reader);
            if ( result != MetaIoError.SUCCESS )
                return result;
            result = reader.EndArray();
            if ( result != MetaIoError.SUCCESS ) 
                return result;
            return result;
        }

        public new MetaIoError readFields(MetaIO.IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            reset();
            result = base.readFields( reader );
            if ( result != MetaIoError.SUCCESS )
                return result;
            // If target fails to read, weapon_type is never read and keeps NONE from reset.
            result = target.read(reader);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_GenerateCharacterEquipment.target', " + result);
                return result;
            }
            // The enum is read through an int local, because the reader fills an int by ref.
            int enum_weapon_type_val = 0;
            result = reader.ReadI32(ref enum_weapon_type_val);
            if ( result != MetaIoError.SUCCESS )
            {
                MetaHelper.LogError("Failed read 'Script_GenerateCharacterEquipment.weapon_type', " + result);
                return result;
            }
            // The cast runs only after a successful read, and any int passes, even one that no
            // EnumWeaponType member has.
            weapon_type = (EnumWeaponType)enum_weapon_type_val;
            return result;
        }

        public int getFieldsCount()
        {
            return 2; 
        }

        public void copyFrom( Script_GenerateCharacterEquipment other )
        {
            reset();
            base.copyFrom( other );
            // target is copied into the fresh object from reset, so the two commands keep separate
            // ConfTarget objects.
            this.target.copyFrom( other.target );
            // Enum value copy, taken as it is with no check that it is a named member.
            this.weapon_type = other.weapon_type;
        }
    }
}
