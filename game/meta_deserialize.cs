/*
 * Serializes three item prototypes (gem, equipment and weapon) to and from a nested array format
 * through IDataWriter and IDataReader, and also resets them to defaults and deep-copies them. Each
 * type first writes its base class's fields and then its own, all inside one outer array whose
 * declared size comes from the most-derived getFieldsCount. readFields must consume values in
 * exactly the order writeFields produced them, and that order is set by those two methods rather
 * than by field declaration order. Both readFields and copyFrom call reset() first, so lists are
 * refilled from empty instead of being appended to.
 */
using System.Collections.Generic;

namespace game
{
    /// <summary>
    /// Gem prototype layered on ProtoItem. Its own values follow the ProtoItem values inside the
    /// same outer array, with no nested array around them.
    /// </summary>
    public class ProtoGem : ProtoItem , IMetaStruct
    {
        /// <summary>
        /// Travels on the wire as a 32-bit signed integer and is cast back to the enum on read.
        /// </summary>
        public EnumSocketType socket_type;
        public List<ConfGemLevel> levels;
        public List<EnumEquipmentCategory> suits_for;
        public List<EnumEquipmentCategory> requires_eqipped;
        /// <summary>
        /// Defaults to 1, not 0, in both the constructor and reset(), so an object that was never
        /// read reports class 1.
        /// </summary>
        public uint evolve_class;
        public List<ConfEvolutionSpec> evolution;
        /// <summary>
        /// Allocates every list up front, so writeFields and readFields find non-null lists on a
        /// new object. socket_type keeps the enum's zero value until reset() assigns NONE.
        /// </summary>
        public ProtoGem()
        {
            levels = new List<ConfGemLevel>();
            suits_for = new List<EnumEquipmentCategory>();
            requires_eqipped = new List<EnumEquipmentCategory>();
            evolve_class = (uint)1;
            evolution = new List<ConfEvolutionSpec>();
        }
        /// <summary>
        /// CLASS_ID returns its own literal rather than this field, so the two agree only because
        /// the literals match. Assigning the static field does not change what CLASS_ID reports.
        /// </summary>
        public static uint STATIC_CLASS_ID = 52095034;
        public uint CLASS_ID() { return 52095034; }
        public string CLASS_NAME() { return "ProtoGem"; }
        /// <summary>
        /// Puts the object back to its defaults while keeping the existing list instances. Anything
        /// outside the object that holds one of these lists will see it emptied.
        /// </summary>
        public void reset()
        {
            // Resets the inherited ProtoItem state before this level's fields, mirroring the
            // base-first order used by writeFields and readFields.
            base.reset();
            socket_type = EnumSocketType.NONE;
            // Recreates the list only if it was set to null from outside, so the Clear below
            // cannot throw. The same guard is repeated for every list field.
            if (levels == null) levels = new List<ConfGemLevel>();
            levels.Clear();
            if (suits_for == null) suits_for = new List<EnumEquipmentCategory>();
            suits_for.Clear();
            if (requires_eqipped == null) requires_eqipped = new List<EnumEquipmentCategory>();
            requires_eqipped.Clear();
            evolve_class = (uint)1;
            if (evolution == null) evolution = new List<ConfEvolutionSpec>();
            evolution.Clear();
        }
        
        /// <summary>
        /// Writes a complete, self-contained gem: an outer array sized by getFieldsCount, then
        /// every field across the hierarchy. Any non-zero status from a step is returned at once
        /// and nothing further is written.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            // The declared size is 33 even though this method writes no base fields itself.
            // writeFields emits them, so the outer count covers ProtoItem's values as well.
            MetaIoError tempRes = writer.BeginArray(getFieldsCount());
            if(tempRes != 0) return tempRes;
            tempRes = this.writeFields(writer);
            if(tempRes != 0) return tempRes;
            return writer.EndArray();
        }
        
        /// <summary>
        /// Emits the fields without an enclosing array so a subclass can place them inside its own
        /// outer array. The order here is the wire layout that readFields must match.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError tempRes = MetaIoError.SUCCESS;
            // Base fields come first. Reversing this order would misalign every value a reader
            // consumes after them.
            if((tempRes = base.writeFields(writer)) != MetaIoError.SUCCESS) return tempRes;
            
            if((tempRes = writer.WriteI32((int)socket_type)) != 0) return tempRes;
            // A null list is written as an empty array of size 0, so a reader cannot tell it apart
            // from an empty list. For example, a levels list with 3 items becomes BeginArray(3),
            // three element writes and EndArray.
            if((tempRes = writer.BeginArray(levels != null ? levels.Count : 0)) != 0) return tempRes;
            for(var iter_0 = 0; levels != null && iter_0 < levels.Count; iter_0++)
            {
                // Each element serializes itself through its own write, so its layout is set by
                // ConfGemLevel and is nested inside this array.
                if((tempRes = levels[iter_0].write(writer)) != 0) return tempRes;
            }
            if((tempRes = writer.EndArray()) != 0) return tempRes;
            if((tempRes = writer.BeginArray(suits_for != null ? suits_for.Count : 0)) != 0) return tempRes;
            for(var iter_0 = 0; suits_for != null && iter_0 < suits_for.Count; iter_0++)
            {
                // Enum elements are stored as their integer values, one I32 per entry.
                if((tempRes = writer.WriteI32((int)suits_for[iter_0])) != 0) return tempRes;
            }
            if((tempRes = writer.EndArray()) != 0) return tempRes;
            if((tempRes = writer.BeginArray(requires_eqipped != null ? requires_eqipped.Count : 0)) != 0) return tempRes;
            for(var iter_0 = 0; requires_eqipped != null && iter_0 < requires_eqipped.Count; iter_0++)
            {
                if((tempRes = writer.WriteI32((int)requires_eqipped[iter_0])) != 0) return tempRes;
            }
            if((tempRes = writer.EndArray()) != 0) return tempRes;
            
            // Written as an unsigned 32-bit value to match the ReadU32 in readFields.
            if((tempRes = writer.WriteU32(evolve_class)) != 0) return tempRes;
            if((tempRes = writer.BeginArray(evolution != null ? evolution.Count : 0)) != 0) return tempRes;
            for(var iter_0 = 0; evolution != null && iter_0 < evolution.Count; iter_0++)
            {
                if((tempRes = evolution[iter_0].write(writer)) != 0) return tempRes;
            }
            if((tempRes = writer.EndArray()) != 0) return tempRes;
            return tempRes;
        }
        
        /// <summary>
        /// Counterpart of write: opens the outer array, reads every field through readFields, then
        /// closes the array. Unlike readFields, this level logs nothing when one of these steps
        /// fails.
        /// </summary>
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError tempRes = MetaIoError.SUCCESS;
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS) return tempRes;
            tempRes = readFields(reader);
            if(tempRes != MetaIoError.SUCCESS) return tempRes;
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS) return tempRes;
            return tempRes;
        }
        
        /// <summary>
        /// Reads the fields in the same sequence writeFields produced them. On the first failure it
        /// logs which field failed (except where GetArraySize fails) and returns, leaving the
        /// fields read so far filled and the rest at their reset defaults.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError tempRes = MetaIoError.SUCCESS;
            // Clears any earlier content so the lists below start empty. Without this, reading
            // into a reused object would append to the old elements.
            reset();
            // Base fields come first on the wire, so they are read before anything at this level.
            if((tempRes = base.readFields(reader)) != MetaIoError.SUCCESS)
                return tempRes;
            
            int field_socket_type = 0;
            tempRes = reader.ReadI32(ref field_socket_type);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoGem.socket_type', " + tempRes);
                return tempRes;
            }
            // The cast performs no range check, so an integer that names no enum member is stored
            // unchanged.
            socket_type = (EnumSocketType)field_socket_type;
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoGem.levels.BeginArray', " + tempRes);
                return tempRes;
            }
            // GetArraySize reports the element count of the array just opened, and the loop below
            // consumes it as a countdown.
            int field_levels_count = 0;
            if((tempRes = reader.GetArraySize(ref field_levels_count)) != MetaIoError.SUCCESS)
                return tempRes;
            
            // Grows the list capacity once to the announced count, so it does not reallocate while
            // adding. A count of zero or less changes nothing, and the loop then reads no
            // elements.
            if (levels.Capacity < field_levels_count)
            {
                levels.Capacity = field_levels_count;
            }
            // Counts down from the announced size. For example, a count of 3 runs for 3, 2 and 1,
            // then stops at 0 and reads exactly three elements.
            for(;field_levels_count > 0; field_levels_count--)
            {
                // A fresh element is created on each pass, so the list never holds the same
                // instance twice.
                ConfGemLevel tempLevels = new ConfGemLevel();
                tempRes = tempLevels.read(reader);
                if(tempRes != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoGem.levels.[]', " + tempRes);
                    return tempRes;
                }
                levels.Add(tempLevels);
            }
            // Closing the array checks that the reader is positioned at its end after the
            // announced number of elements.
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoGem.levels.EndArray', " + tempRes);
                return tempRes;
            }
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoGem.suits_for.BeginArray', " + tempRes);
                return tempRes;
            }
            int field_suits_for_count = 0;
            if((tempRes = reader.GetArraySize(ref field_suits_for_count)) != MetaIoError.SUCCESS)
                return tempRes;
            
            if (suits_for.Capacity < field_suits_for_count)
            {
                suits_for.Capacity = field_suits_for_count;
            }
            for(;field_suits_for_count > 0; field_suits_for_count--)
            {
                // The NONE initializer is overwritten by the cast below before the value is used.
                EnumEquipmentCategory tempSuits_for = EnumEquipmentCategory.NONE;
                int tempSuits_for_c = 0;
                tempRes = reader.ReadI32(ref tempSuits_for_c);
                if(tempRes != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoGem.suits_for.[]', " + tempRes);
                    return tempRes;
                }
                // As with socket_type, any integer read is accepted and kept as it is.
                tempSuits_for = (EnumEquipmentCategory)tempSuits_for_c;
                suits_for.Add(tempSuits_for);
            }
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoGem.suits_for.EndArray', " + tempRes);
                return tempRes;
            }
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoGem.requires_eqipped.BeginArray', " + tempRes);
                return tempRes;
            }
            int field_requires_eqipped_count = 0;
            if((tempRes = reader.GetArraySize(ref field_requires_eqipped_count)) != MetaIoError.SUCCESS)
                return tempRes;
            
            if (requires_eqipped.Capacity < field_requires_eqipped_count)
            {
                requires_eqipped.Capacity = field_requires_eqipped_count;
            }
            for(;field_requires_eqipped_count > 0; field_requires_eqipped_count--)
            {
                EnumEquipmentCategory tempRequires_eqipped = EnumEquipmentCategory.NONE;
                int tempRequires_eqipped_c = 0;
                tempRes = reader.ReadI32(ref tempRequires_eqipped_c);
                if(tempRes != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoGem.requires_eqipped.[]', " + tempRes);
                    return tempRes;
                }
                // Each entry is converted in the same way as in suits_for: the raw integer is cast
                // to the enum and added.
                tempRequires_eqipped = (EnumEquipmentCategory)tempRequires_eqipped_c;
                requires_eqipped.Add(tempRequires_eqipped);
            }
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoGem.requires_eqipped.EndArray', " + tempRes);
                return tempRes;
            }
            
            // Reads directly into the field because its type already matches ReadU32; only enum
            // fields need an int temporary.
            tempRes = reader.ReadU32(ref evolve_class);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoGem.evolve_class', " + tempRes);
                return tempRes;
            }
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoGem.evolution.BeginArray', " + tempRes);
                return tempRes;
            }
            int field_evolution_count = 0;
            if((tempRes = reader.GetArraySize(ref field_evolution_count)) != MetaIoError.SUCCESS)
                return tempRes;
            
            if (evolution.Capacity < field_evolution_count)
            {
                evolution.Capacity = field_evolution_count;
            }
            for(;field_evolution_count > 0; field_evolution_count--)
            {
                // Element reading is delegated to ConfEvolutionSpec.read, in the same way the
                // levels elements are read above.
                ConfEvolutionSpec tempEvolution = new ConfEvolutionSpec();
                tempRes = tempEvolution.read(reader);
                if(tempRes != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoGem.evolution.[]', " + tempRes);
                    return tempRes;
                }
                evolution.Add(tempEvolution);
            }
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoGem.evolution.EndArray', " + tempRes);
                return tempRes;
            }
            // All fields were read, so this is the SUCCESS status from the final EndArray.
            return tempRes;
        }
        
        /// <summary>
        /// 33 is the total across the hierarchy: ProtoItem's 27 fields plus the six written here.
        /// </summary>
        public int getFieldsCount()
        {
            return 33;
        }
        
        /// <summary>
        /// Deep-copies other into this object. other must be non-null, and the lists are rebuilt
        /// from the entries of other's lists.
        /// </summary>
        public void copyFrom(ProtoGem other)
        {
            // Empties the lists first, because the loops below only append. Skipping this would
            // add other's entries after the existing ones.
            reset();
            base.copyFrom(other);
            socket_type = other.socket_type;
            // Each level is copied into a new ConfGemLevel, so the two gems share no element
            // objects. A null list on other copies nothing.
            for(var iter_0 = 0;
                other.levels != null && iter_0 < other.levels.Count;
                iter_0++)
            {
                var iter_0_val = new ConfGemLevel();
                iter_0_val.copyFrom(other.levels[iter_0]);
                levels.Add(iter_0_val);
            }
            for(var iter_0 = 0;
                other.suits_for != null && iter_0 < other.suits_for.Count;
                iter_0++)
            {
                // Enum values are copied by value, so no new objects are needed for them.
                var iter_0_val = other.suits_for[iter_0];
                suits_for.Add(iter_0_val);
            }
            for(var iter_0 = 0;
                other.requires_eqipped != null && iter_0 < other.requires_eqipped.Count;
                iter_0++)
            {
                var iter_0_val = other.requires_eqipped[iter_0];
                requires_eqipped.Add(iter_0_val);
            }
            evolve_class = other.evolve_class;
            for(var iter_0 = 0;
                other.evolution != null && iter_0 < other.evolution.Count;
                iter_0++)
            {
                // Evolution specs are copied element by element into fresh instances, the same way
                // as levels.
                var iter_0_val = new ConfEvolutionSpec();
                iter_0_val.copyFrom(other.evolution[iter_0]);
                evolution.Add(iter_0_val);
            }
        }
	}
}

namespace game
{
    /// <summary>
    /// Equipment prototype layered on ProtoItem and used as the base of ProtoWeapon. Its five
    /// fields follow the ProtoItem values on the wire.
    /// </summary>
    public class ProtoEquipment : ProtoItem , IMetaStruct
    {
        /// <summary>
        /// Single byte on the wire. It is declared first but written after the two script lists.
        /// </summary>
        public byte force_as_body_part;
        public List<ConfModifier> modifiers;
        /// <summary>
        /// May hold subclasses of ScriptBase, so reading and copying resolve each element by its
        /// runtime type.
        /// </summary>
        public List<ScriptBase> equip_script;
        public List<ScriptBase> unequip_script;
        public string force_bone;
        /// <summary>
        /// force_as_body_part is left at 0, which is also the value reset() gives it.
        /// </summary>
        public ProtoEquipment()
        {
            modifiers = new List<ConfModifier>();
            equip_script = new List<ScriptBase>();
            unequip_script = new List<ScriptBase>();
            force_bone = string.Empty;
        }
        /// <summary>
        /// CLASS_ID returns its own literal, so only matching numbers keep it equal to this field.
        /// </summary>
        public static uint STATIC_CLASS_ID = 252294638;
        public uint CLASS_ID() { return 252294638; }
        public string CLASS_NAME() { return "ProtoEquipment"; }
        /// <summary>
        /// Same pattern as the gem: the base is reset first, then lists are reused and cleared,
        /// then scalars go back to zero or empty.
        /// </summary>
        public void reset()
        {
            base.reset();
            if (modifiers == null) modifiers = new List<ConfModifier>();
            modifiers.Clear();
            if (equip_script == null) equip_script = new List<ScriptBase>();
            equip_script.Clear();
            if (unequip_script == null) unequip_script = new List<ScriptBase>();
            unequip_script.Clear();
            force_as_body_part = 0;
            force_bone = string.Empty;
        }
        
        public MetaIoError write(IDataWriter writer)
        {
            // Writes the complete equipment record. ProtoWeapon does not use this method; it calls
            // writeFields inside its own outer array.
            MetaIoError tempRes = writer.BeginArray(getFieldsCount());
            if(tempRes != 0) return tempRes;
            tempRes = this.writeFields(writer);
            if(tempRes != 0) return tempRes;
            return writer.EndArray();
        }
        
        /// <summary>
        /// Wire order is modifiers, equip_script, unequip_script, force_as_body_part and then
        /// force_bone, after all base fields. readFields relies on this exact order.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError tempRes = MetaIoError.SUCCESS;
            if((tempRes = base.writeFields(writer)) != MetaIoError.SUCCESS) return tempRes;
            // A null list is written as an empty array, exactly as in the gem's lists.
            if((tempRes = writer.BeginArray(modifiers != null ? modifiers.Count : 0)) != 0) return tempRes;
            for(var iter_0 = 0; modifiers != null && iter_0 < modifiers.Count; iter_0++)
            {
                if((tempRes = modifiers[iter_0].write(writer)) != 0) return tempRes;
            }
            if((tempRes = writer.EndArray()) != 0) return tempRes;
            if((tempRes = writer.BeginArray(equip_script != null ? equip_script.Count : 0)) != 0) return tempRes;
            for(var iter_0 = 0; equip_script != null && iter_0 < equip_script.Count; iter_0++)
            {
                // Script elements go through MetaHelper.writeGeneric instead of their own write.
                // This pairs with MetaHelper.readGeneric in readFields, which produces each
                // element object as it reads.
                if((tempRes = MetaHelper.writeGeneric(writer, equip_script[iter_0])) != 0) return tempRes;
            }
            if((tempRes = writer.EndArray()) != 0) return tempRes;
            if((tempRes = writer.BeginArray(unequip_script != null ? unequip_script.Count : 0)) != 0) return tempRes;
            for(var iter_0 = 0; unequip_script != null && iter_0 < unequip_script.Count; iter_0++)
            {
                if((tempRes = MetaHelper.writeGeneric(writer, unequip_script[iter_0])) != 0) return tempRes;
            }
            if((tempRes = writer.EndArray()) != 0) return tempRes;
            
            // Written after both script lists even though it is declared first among the fields.
            if((tempRes = writer.WriteU8(force_as_body_part)) != 0) return tempRes;
            
            if((tempRes = writer.WriteString(force_bone)) != 0) return tempRes;
            return tempRes;
        }
        
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError tempRes = MetaIoError.SUCCESS;
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS) return tempRes;
            tempRes = readFields(reader);
            if(tempRes != MetaIoError.SUCCESS) return tempRes;
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS) return tempRes;
            return tempRes;
        }
        
        /// <summary>
        /// Mirrors writeFields step by step. When ProtoWeapon reads, it calls this method as its
        /// base step, and the reset() here clears only equipment-level and ProtoItem state.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError tempRes = MetaIoError.SUCCESS;
            // Resets and empties the lists so a reused object starts clean before its base fields
            // are read.
            reset();
            if((tempRes = base.readFields(reader)) != MetaIoError.SUCCESS)
                return tempRes;
            
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoEquipment.modifiers.BeginArray', " + tempRes);
                return tempRes;
            }
            int field_modifiers_count = 0;
            if((tempRes = reader.GetArraySize(ref field_modifiers_count)) != MetaIoError.SUCCESS)
                return tempRes;
            
            // Capacity grows once to the announced count; zero or a negative count leaves it
            // unchanged.
            if (modifiers.Capacity < field_modifiers_count)
            {
                modifiers.Capacity = field_modifiers_count;
            }
            for(;field_modifiers_count > 0; field_modifiers_count--)
            {
                // Modifiers are read through ConfModifier.read into a fresh instance on each pass.
                ConfModifier tempModifiers = new ConfModifier();
                tempRes = tempModifiers.read(reader);
                if(tempRes != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoEquipment.modifiers.[]', " + tempRes);
                    return tempRes;
                }
                modifiers.Add(tempModifiers);
            }
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoEquipment.modifiers.EndArray', " + tempRes);
                return tempRes;
            }
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoEquipment.equip_script.BeginArray', " + tempRes);
                return tempRes;
            }
            int field_equip_script_count = 0;
            if((tempRes = reader.GetArraySize(ref field_equip_script_count)) != MetaIoError.SUCCESS)
                return tempRes;
            
            // As with the other lists, capacity is grown only when the announced count exceeds it.
            if (equip_script.Capacity < field_equip_script_count)
            {
                equip_script.Capacity = field_equip_script_count;
            }
            for(;field_equip_script_count > 0; field_equip_script_count--)
            {
                // The instance created here is replaced on the next line by the object readGeneric
                // returns, whose runtime type may be a ScriptBase subclass.
                ScriptBase tempEquip_script = new ScriptBase();
                tempEquip_script = (ScriptBase)MetaHelper.readGeneric(reader, out tempRes);
                // A null element or a failed status stops the whole read and returns readGeneric's
                // status, with no log line at this level.
                if(tempEquip_script == null || tempRes != MetaIoError.SUCCESS) return tempRes;
                equip_script.Add(tempEquip_script);
            }
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoEquipment.equip_script.EndArray', " + tempRes);
                return tempRes;
            }
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoEquipment.unequip_script.BeginArray', " + tempRes);
                return tempRes;
            }
            int field_unequip_script_count = 0;
            if((tempRes = reader.GetArraySize(ref field_unequip_script_count)) != MetaIoError.SUCCESS)
                return tempRes;
            
            if (unequip_script.Capacity < field_unequip_script_count)
            {
                unequip_script.Capacity = field_unequip_script_count;
            }
            for(;field_unequip_script_count > 0; field_unequip_script_count--)
            {
                ScriptBase tempUnequip_script = new ScriptBase();
                // Read in the same way as equip_script: the element's runtime type comes from
                // readGeneric, and the cast to ScriptBase assumes it derives from that type.
                tempUnequip_script = (ScriptBase)MetaHelper.readGeneric(reader, out tempRes);
                if(tempUnequip_script == null || tempRes != MetaIoError.SUCCESS) return tempRes;
                unequip_script.Add(tempUnequip_script);
            }
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoEquipment.unequip_script.EndArray', " + tempRes);
                return tempRes;
            }
            
            // Read straight into the byte field, to match the WriteU8 in writeFields.
            tempRes = reader.ReadU8(ref force_as_body_part);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoEquipment.force_as_body_part', " + tempRes);
                return tempRes;
            }
            
            // Last equipment field; after it the reader is positioned on whatever a subclass wrote
            // next.
            tempRes = reader.ReadString(ref force_bone);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoEquipment.force_bone', " + tempRes);
                return tempRes;
            }
            return tempRes;
        }
        
        /// <summary>
        /// 32 covers the base's fields plus the five here. ProtoWeapon builds on this total.
        /// </summary>
        public int getFieldsCount()
        {
            return 32;
        }
        
        /// <summary>
        /// Deep-copies other, including the polymorphic script lists. other must be non-null.
        /// </summary>
        public void copyFrom(ProtoEquipment other)
        {
            // Empties the lists so the loops below fill them from scratch instead of appending to
            // old entries.
            reset();
            base.copyFrom(other);
            for(var iter_0 = 0;
                other.modifiers != null && iter_0 < other.modifiers.Count;
                iter_0++)
            {
                var iter_0_val = new ConfModifier();
                iter_0_val.copyFrom(other.modifiers[iter_0]);
                modifiers.Add(iter_0_val);
            }
            for(var iter_0 = 0;
                other.equip_script != null && iter_0 < other.equip_script.Count;
                iter_0++)
            {
                // Builds a new object of the element's exact runtime type, which therefore needs a
                // public parameterless constructor. Because GetType is called on each element,
                // every entry in other's list must be non-null.
                var iter_0_val0 = (ScriptBase)System.Activator.CreateInstance(other.equip_script[iter_0].GetType());
                ((dynamic)iter_0_val0).copyFrom((dynamic)other.equip_script[iter_0]);
                equip_script.Add(iter_0_val0);
            }
            for(var iter_0 = 0;
                other.unequip_script != null && iter_0 < other.unequip_script.Count;
                iter_0++)
            {
                // Same runtime-type copy as equip_script, applied to unequip_script.
                var iter_0_val0 = (ScriptBase)System.Activator.CreateInstance(other.unequip_script[iter_0].GetType());
                ((dynamic)iter_0_val0).copyFrom((dynamic)other.unequip_script[iter_0]);
                unequip_script.Add(iter_0_val0);
            }
            force_as_body_part = other.force_as_body_part;
            // Strings are immutable, so sharing the reference is enough.
            force_bone = other.force_bone;
        }
	}
}

namespace game
{
    /// <summary>
    /// Weapon prototype layered on ProtoEquipment, so its wire layout is the ProtoItem values, then
    /// the equipment values, then the eleven weapon values.
    /// </summary>
    public class ProtoWeapon : ProtoEquipment , IMetaStruct
    {
        public float aps;
        public uint animation_weapon;
        public float attack_radius;
        public float attack_radius_min;
        public EnumAttackElement attack_element;
        /// <summary>
        /// A nested structure rather than a list. It must stay non-null, because writeFields,
        /// readFields and copyFrom call methods on it without a null check.
        /// </summary>
        public ConfWeaponBaseDamage base_damage;
        /// <summary>
        /// Its own field, separate from the levels list of ProtoGem, and it holds ConfWeaponLevel
        /// elements.
        /// </summary>
        public List<ConfWeaponLevel> levels;
        public string prefab_hit;
        public ConfAttackSoundFX sfx;
        public List<ScriptBase> attack_script;
        public float attack_sector;
        /// <summary>
        /// The constructor leaves prefab_hit empty, while reset() assigns a path. Because
        /// readFields and copyFrom call reset() first, they start from the path rather than the
        /// empty string.
        /// </summary>
        public ProtoWeapon()
        {
            base_damage = new ConfWeaponBaseDamage();
            levels = new List<ConfWeaponLevel>();
            prefab_hit = string.Empty;
            sfx = new ConfAttackSoundFX();
            attack_script = new List<ScriptBase>();
            // A sector of 180 is set both here and in reset(), so new and reset weapons agree on
            // it.
            attack_sector = (float)180;
        }
        public static uint STATIC_CLASS_ID = 149346061;
        public uint CLASS_ID() { return 149346061; }
        public string CLASS_NAME() { return "ProtoWeapon"; }
        /// <summary>
        /// Resets the equipment and item state through base.reset(). It then resets the two nested
        /// structures in place and restores each weapon scalar to its default.
        /// </summary>
        public void reset()
        {
            base.reset();
            if (base_damage == null) base_damage = new ConfWeaponBaseDamage();
            // The existing nested object is reset rather than replaced, so any outside reference
            // to it sees the reset values.
            base_damage.reset();
            if (levels == null) levels = new List<ConfWeaponLevel>();
            levels.Clear();
            // This is the value that stays in place if a read fails before reaching prefab_hit.
            prefab_hit = "effects/gethit_fx";
            if (sfx == null) sfx = new ConfAttackSoundFX();
            sfx.reset();
            aps = (float)0;
            animation_weapon = 0;
            attack_radius = 0;
            attack_radius_min = 0;
            if (attack_script == null) attack_script = new List<ScriptBase>();
            attack_script.Clear();
            // Defaults to the attack member rather than the enum's zero value.
            attack_element = EnumAttackElement.attack;
            attack_sector = (float)180;
        }
        
        public MetaIoError write(IDataWriter writer)
        {
            // Writes the whole weapon as one outer array of 43 values: the 32 equipment-and-item
            // values followed by the weapon's own.
            MetaIoError tempRes = writer.BeginArray(getFieldsCount());
            if(tempRes != 0) return tempRes;
            tempRes = this.writeFields(writer);
            if(tempRes != 0) return tempRes;
            return writer.EndArray();
        }
        
        /// <summary>
        /// Wire order is base_damage, levels, prefab_hit, sfx, aps, animation_weapon,
        /// attack_radius, attack_radius_min, attack_script, attack_element and then attack_sector.
        /// This differs from the declaration order, and readFields follows this order.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError tempRes = MetaIoError.SUCCESS;
            // Delegates to ProtoEquipment.writeFields, which in turn writes the ProtoItem fields
            // first.
            if((tempRes = base.writeFields(writer)) != MetaIoError.SUCCESS) return tempRes;
            // base_damage writes itself through its own write, so its layout is set by
            // ConfWeaponBaseDamage.
            if((tempRes = base_damage.write(writer)) != 0) return tempRes;
            if((tempRes = writer.BeginArray(levels != null ? levels.Count : 0)) != 0) return tempRes;
            for(var iter_0 = 0; levels != null && iter_0 < levels.Count; iter_0++)
            {
                if((tempRes = levels[iter_0].write(writer)) != 0) return tempRes;
            }
            if((tempRes = writer.EndArray()) != 0) return tempRes;
            if((tempRes = writer.WriteString(prefab_hit)) != 0) return tempRes;
            // sfx serializes itself through its own write, in the same way as base_damage.
            if((tempRes = sfx.write(writer)) != 0) return tempRes;
            
            // aps goes out as a float here, although it is declared first among the weapon fields.
            if((tempRes = writer.WriteFloat(aps)) != 0) return tempRes;
            
            if((tempRes = writer.WriteU32(animation_weapon)) != 0) return tempRes;
            
            if((tempRes = writer.WriteFloat(attack_radius)) != 0) return tempRes;
            
            if((tempRes = writer.WriteFloat(attack_radius_min)) != 0) return tempRes;
            if((tempRes = writer.BeginArray(attack_script != null ? attack_script.Count : 0)) != 0) return tempRes;
            for(var iter_0 = 0; attack_script != null && iter_0 < attack_script.Count; iter_0++)
            {
                // Script elements use writeGeneric, matching the readGeneric used when reading
                // them back.
                if((tempRes = MetaHelper.writeGeneric(writer, attack_script[iter_0])) != 0) return tempRes;
            }
            if((tempRes = writer.EndArray()) != 0) return tempRes;
            // attack_element is written as an I32 after the script list, although it is declared
            // well before it.
            if((tempRes = writer.WriteI32((int)attack_element)) != 0) return tempRes;
            
            if((tempRes = writer.WriteFloat(attack_sector)) != 0) return tempRes;
            return tempRes;
        }
        
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError tempRes = MetaIoError.SUCCESS;
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS) return tempRes;
            tempRes = readFields(reader);
            if(tempRes != MetaIoError.SUCCESS) return tempRes;
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS) return tempRes;
            return tempRes;
        }
        
        /// <summary>
        /// Reads the weapon fields in the same order writeFields produced them. Each failure is
        /// logged with the field name before its status is returned.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError tempRes = MetaIoError.SUCCESS;
            // Resets every level first. The base.readFields call that follows resets only the
            // equipment and item state again, so the weapon defaults set here stay until their
            // values are read.
            reset();
            if((tempRes = base.readFields(reader)) != MetaIoError.SUCCESS)
                return tempRes;
            
            // Reads into the existing nested instance, which reset() has just cleared, instead of
            // allocating a new one.
            tempRes = base_damage.read(reader);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.base_damage', " + tempRes);
                return tempRes;
            }
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.levels.BeginArray', " + tempRes);
                return tempRes;
            }
            int field_levels_count = 0;
            if((tempRes = reader.GetArraySize(ref field_levels_count)) != MetaIoError.SUCCESS)
                return tempRes;
            
            // Capacity is grown only when the announced count exceeds it; a count of zero leaves
            // the list empty.
            if (levels.Capacity < field_levels_count)
            {
                levels.Capacity = field_levels_count;
            }
            for(;field_levels_count > 0; field_levels_count--)
            {
                // Each level is read through ConfWeaponLevel.read into a fresh instance and then
                // appended.
                ConfWeaponLevel tempLevels = new ConfWeaponLevel();
                tempRes = tempLevels.read(reader);
                if(tempRes != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoWeapon.levels.[]', " + tempRes);
                    return tempRes;
                }
                levels.Add(tempLevels);
            }
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.levels.EndArray', " + tempRes);
                return tempRes;
            }
            
            // Replaces the path default that reset() set with the stored string.
            tempRes = reader.ReadString(ref prefab_hit);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.prefab_hit', " + tempRes);
                return tempRes;
            }
            // Like base_damage, sfx is read into the instance that reset() kept rather than a new
            // one.
            tempRes = sfx.read(reader);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.sfx', " + tempRes);
                return tempRes;
            }
            
            // Read as a float immediately after sfx, following the write order rather than the
            // declaration order.
            tempRes = reader.ReadFloat(ref aps);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.aps', " + tempRes);
                return tempRes;
            }
            
            tempRes = reader.ReadU32(ref animation_weapon);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.animation_weapon', " + tempRes);
                return tempRes;
            }
            
            tempRes = reader.ReadFloat(ref attack_radius);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.attack_radius', " + tempRes);
                return tempRes;
            }
            
            tempRes = reader.ReadFloat(ref attack_radius_min);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.attack_radius_min', " + tempRes);
                return tempRes;
            }
            tempRes = reader.BeginArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.attack_script.BeginArray', " + tempRes);
                return tempRes;
            }
            int field_attack_script_count = 0;
            if((tempRes = reader.GetArraySize(ref field_attack_script_count)) != MetaIoError.SUCCESS)
                return tempRes;
            
            if (attack_script.Capacity < field_attack_script_count)
            {
                attack_script.Capacity = field_attack_script_count;
            }
            for(;field_attack_script_count > 0; field_attack_script_count--)
            {
                ScriptBase tempAttack_script = new ScriptBase();
                // The element's runtime type comes from readGeneric; the ScriptBase created on the
                // line above is discarded.
                tempAttack_script = (ScriptBase)MetaHelper.readGeneric(reader, out tempRes);
                // A null element or a failed status ends the read and returns readGeneric's status
                // without logging.
                if(tempAttack_script == null || tempRes != MetaIoError.SUCCESS) return tempRes;
                attack_script.Add(tempAttack_script);
            }
            tempRes = reader.EndArray();
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.attack_script.EndArray', " + tempRes);
                return tempRes;
            }
            // The enum is read through an int temporary and then cast, with no range check on the
            // value.
            int field_attack_element = 0;
            tempRes = reader.ReadI32(ref field_attack_element);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.attack_element', " + tempRes);
                return tempRes;
            }
            attack_element = (EnumAttackElement)field_attack_element;
            
            // Last value in the weapon layout; it must stay last to match writeFields.
            tempRes = reader.ReadFloat(ref attack_sector);
            if(tempRes != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoWeapon.attack_sector', " + tempRes);
                return tempRes;
            }
            return tempRes;
        }
        
        /// <summary>
        /// 43 is the 32 from ProtoEquipment plus the eleven weapon fields written above.
        /// </summary>
        public int getFieldsCount()
        {
            return 43;
        }
        
        /// <summary>
        /// Deep-copies other across all three levels, then copies the weapon fields. other and its
        /// nested base_damage and sfx must be non-null.
        /// </summary>
        public void copyFrom(ProtoWeapon other)
        {
            // Empties the lists, and ProtoEquipment.copyFrom then resets the base state again
            // before copying into it.
            reset();
            base.copyFrom(other);
            {
                // Copies into the existing nested object, which keeps this weapon's own instance
                // rather than sharing other's.
                base_damage.copyFrom(other.base_damage);
            }
            for(var iter_0 = 0;
                other.levels != null && iter_0 < other.levels.Count;
                iter_0++)
            {
                // Levels are copied into new instances, so the two weapons share no level objects.
                var iter_0_val = new ConfWeaponLevel();
                iter_0_val.copyFrom(other.levels[iter_0]);
                levels.Add(iter_0_val);
            }
            prefab_hit = other.prefab_hit;
            {
                // sfx is copied into the instance this weapon already owns, in the same way as
                // base_damage.
                sfx.copyFrom(other.sfx);
            }
            aps = other.aps;
            animation_weapon = other.animation_weapon;
            attack_radius = other.attack_radius;
            attack_radius_min = other.attack_radius_min;
            for(var iter_0 = 0;
                other.attack_script != null && iter_0 < other.attack_script.Count;
                iter_0++)
            {
                // Creates a copy of each attack script's exact runtime type and fills it by
                // dynamic copyFrom, as in ProtoEquipment. Every entry must be non-null.
                var iter_0_val0 = (ScriptBase)System.Activator.CreateInstance(other.attack_script[iter_0].GetType());
                ((dynamic)iter_0_val0).copyFrom((dynamic)other.attack_script[iter_0]);
                attack_script.Add(iter_0_val0);
            }
            // Enums and floats are value types, so these assignments are complete copies.
            attack_element = other.attack_element;
            attack_sector = other.attack_sector;
        }
	}
}
