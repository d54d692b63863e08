/*
 * Holds one ability definition and moves it to and from a positional array format through
 * IDataWriter and IDataReader. write opens an array sized by getFieldsCount, then writeFields
 * emits the ProtoBase fields followed by this class's own fields in a fixed order. read and
 * readFields consume the values in that same order, so writeFields, readFields and the count must
 * always change together. readFields and copyFrom both call reset first, so loading or copying
 * into a used instance replaces its lists instead of appending to them. The two script lists hold
 * ScriptBase objects that are written, read and copied by their runtime type.
 */
using System;
using System.Collections.Generic;



namespace game
{
    
    /// <summary>
    /// The public fields are the serialized state; description is a computed view over _description
    /// and __description and is never written itself.
    /// </summary>
    public class ProtoAbility : ProtoBase, IMetaStruct
    {
        public ProtoAbility()
        {
        }
        
        /// <summary>
        /// Holds the same number that CLASS_ID() returns; the two are separate literals, so
        /// changing one needs the other changed as well.
        /// </summary>
        public static uint STATIC_CLASS_ID = 43385020;
        
        public EnumAbility ability;
        
        public uint group;
        
        public ConfAtlasItem icon = new ConfAtlasItem();
        
        /// <summary>
        /// Backing text for the description property; this is the value that gets serialized.
        /// </summary>
        public string _description = string.Empty;
        public string description
        {
            // When _description is non-empty the getter returns MetaHelper.L_T of it; otherwise it
            // falls back to MetaHelper.L_FromList over __description. For example, with
            // _description empty and __description holding two strings, the result comes from the
            // list; once _description holds any non-empty string, the list is ignored.
            get { return (_description.Length>0? MetaHelper.L_T(_description):MetaHelper.L_FromList(__description));}
            // The setter writes only _description, so assigning an empty string switches the
            // getter back to the __description list.
            set { _description = value;}
        }
        
        public float rating_mult = 1f;
        
        public float cooldown = 0f;
        
        public uint consumes;
        
        public List<ConfModifier> modifiers = new List<ConfModifier>();
        
        /// <summary>
        /// Elements may be ScriptBase or derived types: writeFields passes each one to
        /// MetaHelper.writeGeneric, readFields stores what MetaHelper.readGeneric returns, and
        /// copyFrom rebuilds each one by its runtime type.
        /// </summary>
        public List<ScriptBase> prim_script = new List<ScriptBase>();
        
        public List<ScriptBase> bkg_script = new List<ScriptBase>();
        
        /// <summary>
        /// These uint flags are written and read as U32 values; their defaults of 1, 0, 1 and 0 are
        /// restored by reset.
        /// </summary>
        public uint interruptable_by_target_changing = 1;
        
        public uint prim_is_interruptable = 0;
        
        public uint prim_overrides_main_bhv = 1;
        
        public uint takes_healing_slot = 0;
        
        public EnumAttackElement attack_element = EnumAttackElement.none;
        
        public EnumDefenceElement defence_element = EnumDefenceElement.none;
        
        public float base_value = 0f;
        
        public float max_value = 0f;
        
        public EnumAbilityBaseValue base_value_type = EnumAbilityBaseValue.DAMAGE;
        
        public List<ConfLocalizableString> special_desc = new List<ConfLocalizableString>();
        
        /// <summary>
        /// Fallback source for the description getter; it is serialized last, after special_desc.
        /// </summary>
        public List<string> __description = new List<string>();
        
        /// <summary>
        /// CLASS_ID and CLASS_NAME return fixed literals for this type.
        /// </summary>
        public uint CLASS_ID() { return 43385020; }
        public string CLASS_NAME() { return "ProtoAbility"; }
        
        /// <summary>
        /// Returns the instance to its defaults in place. Scalars get their initializer values,
        /// icon is reset, and each list is recreated only if null and otherwise cleared, so any
        /// other reference to the same list object sees it emptied. readFields and copyFrom both
        /// depend on this running first.
        /// </summary>
        public void reset()
        {
            // base.reset runs first, so ProtoBase state is cleared as well.
            base.reset();
            ability = EnumAbility.NONE;
            group = 0U;
            // icon is a public field and may have been set to null, so it is recreated before
            // icon.reset is called on it.
            if(icon == null) {icon = new ConfAtlasItem();}
            icon.reset();
            _description = string.Empty;
            rating_mult = 1f;
            cooldown = 0f;
            consumes = 0U;
            if(modifiers == null) { modifiers = new List<ConfModifier>();}
            modifiers.Clear();
            if(prim_script == null) { prim_script = new List<ScriptBase>();}
            prim_script.Clear();
            if(bkg_script == null) { bkg_script = new List<ScriptBase>();}
            bkg_script.Clear();
            interruptable_by_target_changing = 1;
            prim_is_interruptable = 0;
            prim_overrides_main_bhv = 1;
            takes_healing_slot = 0;
            attack_element = EnumAttackElement.none;
            defence_element = EnumDefenceElement.none;
            base_value = 0f;
            max_value = 0f;
            base_value_type = EnumAbilityBaseValue.DAMAGE;
            if(special_desc == null) { special_desc = new List<ConfLocalizableString>();}
            special_desc.Clear();
            if(__description == null) { __description = new List<string>();}
            __description.Clear();
        }
        
        /// <summary>
        /// Wraps writeFields in BeginArray and EndArray, using getFieldsCount as the header count.
        /// Any non-SUCCESS status is returned at once, and the later steps are skipped.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret;
            uint fieldCount = (uint)getFieldsCount();
            ret = writer.BeginArray(fieldCount);
            if(ret != MetaIoError.SUCCESS) { return ret; }
            
            ret = writeFields(writer);
            if(ret != MetaIoError.SUCCESS) { return ret; }
            
            return writer.EndArray();
        }
        
        /// <summary>
        /// Writes the ProtoBase fields, then each of this class's fields in a fixed order. That
        /// order is the wire layout: readFields reads positionally, so moving a line here without
        /// the matching change there shifts every later field. Returns the first failing status, or
        /// SUCCESS.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret;
            if((ret = base.writeFields(writer))!=MetaIoError.SUCCESS) { return ret; }
            // Enums are written as their Int32 value, and readFields casts them back.
            if((ret = writer.WriteI32((Int32)ability))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteU32(group))!=MetaIoError.SUCCESS) { return ret; }
            // icon is written as a nested value through its own write method.
            if((ret = icon.write(writer))!=MetaIoError.SUCCESS) { return ret; }
            // The raw _description is written, not the localized description property.
            if((ret = writer.WriteString(_description))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteFloat(rating_mult))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteFloat(cooldown))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteU32(consumes))!=MetaIoError.SUCCESS) { return ret; }
            // Each list is its own nested array with its element count as the header. A null list
            // is written as an empty array, which readFields reads back as an empty list.
            if((ret = writer.BeginArray(modifiers==null?0:(uint)modifiers.Count))!=MetaIoError.SUCCESS) { return ret; }
            for(int i=0;modifiers!=null&&i<modifiers.Count;i++)
            {
                if((ret = modifiers[i].write(writer))!=MetaIoError.SUCCESS) { return ret; }
            }
            if((ret = writer.EndArray())!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.BeginArray(prim_script==null?0:(uint)prim_script.Count))!=MetaIoError.SUCCESS) { return ret; }
            for(int i=0;prim_script!=null&&i<prim_script.Count;i++)
            {
                // Script elements go through MetaHelper.writeGeneric rather than their own write,
                // so that MetaHelper.readGeneric can rebuild them on the read side.
                if((ret = MetaHelper.writeGeneric(writer, prim_script[i]))!=MetaIoError.SUCCESS) { return ret; }
            }
            if((ret = writer.EndArray())!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.BeginArray(bkg_script==null?0:(uint)bkg_script.Count))!=MetaIoError.SUCCESS) { return ret; }
            for(int i=0;bkg_script!=null&&i<bkg_script.Count;i++)
            {
                if((ret = MetaHelper.writeGeneric(writer, bkg_script[i]))!=MetaIoError.SUCCESS) { return ret; }
            }
            if((ret = writer.EndArray())!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteU32(interruptable_by_target_changing))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteU32(prim_is_interruptable))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteU32(prim_overrides_main_bhv))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteU32(takes_healing_slot))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteI32((Int32)attack_element))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteI32((Int32)defence_element))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteFloat(base_value))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteFloat(max_value))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.WriteI32((Int32)base_value_type))!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.BeginArray(special_desc==null?0:(uint)special_desc.Count))!=MetaIoError.SUCCESS) { return ret; }
            for(int i=0;special_desc!=null&&i<special_desc.Count;i++)
            {
                if((ret = special_desc[i].write(writer))!=MetaIoError.SUCCESS) { return ret; }
            }
            if((ret = writer.EndArray())!=MetaIoError.SUCCESS) { return ret; }
            if((ret = writer.BeginArray(__description==null?0:(uint)__description.Count))!=MetaIoError.SUCCESS) { return ret; }
            for(int i=0;__description!=null&&i<__description.Count;i++)
            {
                if((ret = writer.WriteString(__description[i]))!=MetaIoError.SUCCESS) { return ret; }
            }
            if((ret = writer.EndArray())!=MetaIoError.SUCCESS) { return ret; }
            // ret is SUCCESS here, from the last EndArray check.
            return ret;
        }
        
        /// <summary>
        /// Mirror of write: it expects an array around the fields and returns the first non-SUCCESS
        /// status from BeginArray, readFields or EndArray.
        /// </summary>
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if(ret != MetaIoError.SUCCESS) { return ret; }
            ret = readFields(reader);
            if(ret != MetaIoError.SUCCESS) { return ret; }
            ret = reader.EndArray();
            if(ret != MetaIoError.SUCCESS) { return ret; }
            return ret;
        }
        
        /// <summary>
        /// Reads the fields in exactly the order writeFields writes them. reset runs first, so the
        /// lists start empty; if a read fails partway, the fields read so far are kept and the rest
        /// stay at their defaults. Most failures are logged through MetaHelper.LogError with the
        /// field name before the status is returned.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            
            if((ret = base.readFields(reader))!=MetaIoError.SUCCESS) {return ret;}
            {
                // The enum is read into a temporary Int32 because ReadI32 takes a ref Int32. The
                // cast then accepts any value, including one with no named member.
                Int32 tmp = 0;
                if((ret= reader.ReadI32(ref tmp))!=MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoAbility.ability', " + ret);
                    return ret;
                }
                ability = (EnumAbility)tmp;
            }
            if((ret=reader.ReadU32(ref group))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.group', " + ret);
                return ret;
            }
            if((ret= icon.read(reader))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.icon', " + ret);
                return ret;
            }
            if((ret=reader.ReadString(ref _description))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility._description', " + ret);
                return ret;
            }
            if((ret=reader.ReadFloat(ref rating_mult))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.rating_mult', " + ret);
                return ret;
            }
            if((ret=reader.ReadFloat(ref cooldown))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.cooldown', " + ret);
                return ret;
            }
            if((ret=reader.ReadU32(ref consumes))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.consumes', " + ret);
                return ret;
            }
            if((ret=reader.BeginArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoAbility.modifiers.BeginArray', " + ret);
                return ret;
            }
            {
                Int32 arrCount = 0;
                // GetArraySize gives the element count of the array just opened. Capacity is
                // raised only when it is smaller than that count, and the loop counts arrCount
                // down, adding one element per pass. With a count of 3 it runs at 3, 2 and 1 and
                // stops at 0; a count of 0 or less adds nothing.
                if((ret = reader.GetArraySize(ref arrCount))!= MetaIoError.SUCCESS) {return ret;}
                if(modifiers.Capacity<arrCount) { modifiers.Capacity=arrCount; }
                for(;arrCount>0; --arrCount)
                {
                    // A fresh ConfModifier for each element, so no two list entries share an
                    // instance.
                    ConfModifier val= new ConfModifier();
                    if((ret= val.read(reader))!=MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ProtoAbility.modifiers.[]', " + ret);
                        return ret;
                    }
                    modifiers.Add(val);
                }
            }
            if((ret=reader.EndArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoAbility.modifiers.EndArray', " + ret);
                return ret;
            }
            if((ret=reader.BeginArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoAbility.prim_script.BeginArray', " + ret);
                return ret;
            }
            {
                Int32 arrCount = 0;
                if((ret = reader.GetArraySize(ref arrCount))!= MetaIoError.SUCCESS) {return ret;}
                if(prim_script.Capacity<arrCount) { prim_script.Capacity=arrCount; }
                for(;arrCount>0; --arrCount)
                {
                    ScriptBase val= new ScriptBase();
                    // The element comes from MetaHelper.readGeneric, which reports its status
                    // through ret. A null result or a non-SUCCESS status returns ret at once, and
                    // unlike the other fields this path logs nothing itself.
                    if((val= (ScriptBase)MetaHelper.readGeneric(reader, out ret))==null || ret != MetaIoError.SUCCESS)
                    {
                        return ret;
                    }
                    prim_script.Add(val);
                }
            }
            if((ret=reader.EndArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoAbility.prim_script.EndArray', " + ret);
                return ret;
            }
            if((ret=reader.BeginArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoAbility.bkg_script.BeginArray', " + ret);
                return ret;
            }
            {
                Int32 arrCount = 0;
                if((ret = reader.GetArraySize(ref arrCount))!= MetaIoError.SUCCESS) {return ret;}
                if(bkg_script.Capacity<arrCount) { bkg_script.Capacity=arrCount; }
                for(;arrCount>0; --arrCount)
                {
                    ScriptBase val= new ScriptBase();
                    // Same handling as prim_script: the stored object is whatever readGeneric
                    // returns.
                    if((val= (ScriptBase)MetaHelper.readGeneric(reader, out ret))==null || ret != MetaIoError.SUCCESS)
                    {
                        return ret;
                    }
                    bkg_script.Add(val);
                }
            }
            if((ret=reader.EndArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoAbility.bkg_script.EndArray', " + ret);
                return ret;
            }
            if((ret=reader.ReadU32(ref interruptable_by_target_changing))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.interruptable_by_target_changing', " + ret);
                return ret;
            }
            if((ret=reader.ReadU32(ref prim_is_interruptable))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.prim_is_interruptable', " + ret);
                return ret;
            }
            if((ret=reader.ReadU32(ref prim_overrides_main_bhv))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.prim_overrides_main_bhv', " + ret);
                return ret;
            }
            if((ret=reader.ReadU32(ref takes_healing_slot))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.takes_healing_slot', " + ret);
                return ret;
            }
            {
                Int32 tmp = 0;
                if((ret= reader.ReadI32(ref tmp))!=MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoAbility.attack_element', " + ret);
                    return ret;
                }
                attack_element = (EnumAttackElement)tmp;
            }
            {
                Int32 tmp = 0;
                if((ret= reader.ReadI32(ref tmp))!=MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoAbility.defence_element', " + ret);
                    return ret;
                }
                defence_element = (EnumDefenceElement)tmp;
            }
            if((ret=reader.ReadFloat(ref base_value))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.base_value', " + ret);
                return ret;
            }
            if((ret=reader.ReadFloat(ref max_value))!=MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoAbility.max_value', " + ret);
                return ret;
            }
            {
                Int32 tmp = 0;
                if((ret= reader.ReadI32(ref tmp))!=MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoAbility.base_value_type', " + ret);
                    return ret;
                }
                base_value_type = (EnumAbilityBaseValue)tmp;
            }
            if((ret=reader.BeginArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoAbility.special_desc.BeginArray', " + ret);
                return ret;
            }
            {
                Int32 arrCount = 0;
                if((ret = reader.GetArraySize(ref arrCount))!= MetaIoError.SUCCESS) {return ret;}
                if(special_desc.Capacity<arrCount) { special_desc.Capacity=arrCount; }
                for(;arrCount>0; --arrCount)
                {
                    ConfLocalizableString val= new ConfLocalizableString();
                    if((ret= val.read(reader))!=MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ProtoAbility.special_desc.[]', " + ret);
                        return ret;
                    }
                    special_desc.Add(val);
                }
            }
            if((ret=reader.EndArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoAbility.special_desc.EndArray', " + ret);
                return ret;
            }
            if((ret=reader.BeginArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoAbility.__description.BeginArray', " + ret);
                return ret;
            }
            {
                Int32 arrCount = 0;
                if((ret = reader.GetArraySize(ref arrCount))!= MetaIoError.SUCCESS) {return ret;}
                // Strings are added as they are read. A ReadString failure logs the error and
                // returns, keeping the strings read so far.
                if(__description.Capacity<arrCount) { __description.Capacity=arrCount; }
                for(;arrCount>0; --arrCount)
                {
                    string val = string.Empty;
                    if((ret=reader.ReadString(ref val))!=MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ProtoAbility.__description.[]', " + ret);
                        return ret;
                    }
                    __description.Add(val);
                }
            }
            if((ret=reader.EndArray())!=MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'ProtoAbility.__description.EndArray', " + ret);
                return ret;
            }
            // ret is SUCCESS here.
            return ret;
        }
        
        /// <summary>
        /// 26 is the field count in the array header: the 21 fields declared here plus the ones
        /// written by base.writeFields. Adding or removing a field requires updating this number.
        /// </summary>
        public int getFieldsCount()
        {
            return 26;
        }
        
        /// <summary>
        /// Makes this instance a deep copy of other. reset clears it first so the copied list items
        /// are not appended to old entries, base.copyFrom copies the ProtoBase state, nested values
        /// are copied into this instance's own objects rather than shared, and value fields and
        /// strings are assigned directly. A null list in other is treated as empty.
        /// </summary>
        public void copyFrom(ProtoAbility other)
        {
            reset();
            base.copyFrom(other);
            ability = other.ability;
            group = other.group;
            // icon is copied into this instance's own icon object; other's reference is not taken.
            icon.copyFrom(other.icon);
            _description = other._description;
            rating_mult = other.rating_mult;
            cooldown = other.cooldown;
            consumes = other.consumes;
            for(int i=0;other.modifiers!=null&&i<other.modifiers.Count;++i)
            {
                var val = new ConfModifier();
                val.copyFrom(other.modifiers[i]);
                modifiers.Add(val);
            }
            for(int i=0;other.prim_script!=null&&i<other.prim_script.Count;++i)
            {
                // Activator.CreateInstance builds an object of the element's runtime type, which
                // needs a public parameterless constructor. The dynamic call then binds copyFrom
                // to the overload for that runtime type, so a derived script's own fields are
                // copied, not only its ScriptBase part.
                var val = (ScriptBase)System.Activator.CreateInstance(other.prim_script[i].GetType());
                ((dynamic)val).copyFrom((dynamic)other.prim_script[i]);
                prim_script.Add(val);
            }
            for(int i=0;other.bkg_script!=null&&i<other.bkg_script.Count;++i)
            {
                var val = (ScriptBase)System.Activator.CreateInstance(other.bkg_script[i].GetType());
                ((dynamic)val).copyFrom((dynamic)other.bkg_script[i]);
                bkg_script.Add(val);
            }
            interruptable_by_target_changing = other.interruptable_by_target_changing;
            prim_is_interruptable = other.prim_is_interruptable;
            prim_overrides_main_bhv = other.prim_overrides_main_bhv;
            takes_healing_slot = other.takes_healing_slot;
            attack_element = other.attack_element;
            defence_element = other.defence_element;
            base_value = other.base_value;
            max_value = other.max_value;
            base_value_type = other.base_value_type;
            for(int i=0;other.special_desc!=null&&i<other.special_desc.Count;++i)
            {
                var val = new ConfLocalizableString();
                val.copyFrom(other.special_desc[i]);
                special_desc.Add(val);
            }
            for(int i=0;other.__description!=null&&i<other.__description.Count;++i)
            {
                // Strings are immutable, so copying the references is enough here.
                __description.Add(other.__description[i]);
            }
        }
    }
}
