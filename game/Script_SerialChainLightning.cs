/*
 * Holds the settings of a serial chain lightning effect and moves them through the meta
 * serialization layer: write brackets writeFields in an array, read unwraps the same array through
 * readFields, and copyFrom deep-copies from another instance. reset is the shared starting point,
 * since readFields and copyFrom both call it before assigning anything, so no value survives from
 * earlier contents. Values are positional with no names in the stream, so writeFields and
 * readFields must keep exactly the same order. Nested scripts go through readGeneric and
 * writeGeneric so each keeps its concrete type on a round trip.
 */
namespace game
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Serial chain lightning: like chain lightning but hits one after another with chain_delay,
    /// carrying fixed damage ranges plus primary and secondary damage values and a distance-based
    /// tiling multiplier.
    /// </summary>
    public class Script_SerialChainLightning : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// Fields are declared alphabetically, not in stream order; the order that matters for the
        /// format is the one in writeFields and readFields.
        /// </summary>
        public float chain_delay;
        public float chain_elements_count;
        public float chain_radius;
        public float dist_tiling_multiplier;
        public ConfRange fixed_damage;
        public ConfRange fixed_damage_secondary;
        public EnumHit hit_type;
        public List<ScriptBase> inject_script;
        public string prefab;
        public float primary_damage;
        public float secondary_damage;
        /// <summary>
        /// Holds the same number CLASS_ID returns as a literal, so the two must be changed
        /// together.
        /// </summary>
        public static uint STATIC_CLASS_ID = 213794147;
        public ConfTarget target;

        /// <summary>
        /// primary_damage and secondary_damage default to 1, not 0; reset restores the same values
        /// so a new object and a reset one match.
        /// </summary>
        public Script_SerialChainLightning()
        {
            this.prefab = string.Empty;
            this.target = new ConfTarget();
            this.fixed_damage = new ConfRange();
            this.fixed_damage_secondary = new ConfRange();
            this.primary_damage = 1f;
            this.secondary_damage = 1f;
            // reset keeps this list object and clears it rather than replacing it, so the same
            // list instance persists across reads and copies.
            this.inject_script = new List<ScriptBase>();
        }

        public uint CLASS_ID()
        {
            return 213794147;
        }

        /// <summary>
        /// Nested scripts are copied as instances of their own subclasses, with their fields.
        /// dist_tiling_multiplier is copied last, as it comes last in the stream too.
        /// </summary>
        public void copyFrom(Script_SerialChainLightning other)
        {
            int num;
            // reset runs first so the inject_script list is emptied before copying; without it, a
            // target holding 2 scripts copied from a source with 3 would end with 5.
            this.reset();
            base.copyFrom(other);
            this.prefab = other.prefab;
            this.hit_type = other.hit_type;
            this.target.copyFrom(other.target);
            this.chain_delay = other.chain_delay;
            this.chain_radius = other.chain_radius;
            this.chain_elements_count = other.chain_elements_count;
            this.fixed_damage.copyFrom(other.fixed_damage);
            this.fixed_damage_secondary.copyFrom(other.fixed_damage_secondary);
            this.primary_damage = other.primary_damage;
            this.secondary_damage = other.secondary_damage;
            for (num = 0; (other.inject_script != null) && (num < other.inject_script.Count); num++)
            {
                // Activator.CreateInstance needs a public parameterless constructor on each item's
                // runtime type, and the dynamic call picks the copyFrom overload for that runtime
                // type at run time rather than ScriptBase's.
                ScriptBase item = (ScriptBase)System.Activator.CreateInstance(other.inject_script[num].GetType());
                ((dynamic)item).copyFrom((dynamic)other.inject_script[num]);
                this.inject_script.Add(item);
            }
            this.dist_tiling_multiplier = other.dist_tiling_multiplier;
        }

        public string CLASS_NAME()
        {
            return "Script_SerialChainLightning";
        }

        /// <summary>
        /// Twelve fields, with dist_tiling_multiplier after the inject_script array.
        /// </summary>
        public int getFieldsCount()
        {
            return 12;
        }

        /// <summary>
        /// The outer array wraps the whole struct; on any error it returns at once, before EndArray
        /// is reached.
        /// </summary>
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            if ((eIOError = reader.BeginArray()) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = reader.EndArray()) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            return eIOError;
        }

        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            // Resetting first means a read that fails part-way leaves new values up to the failing
            // field and defaults after it; for example, a failure at chain_radius keeps the new
            // chain_delay but leaves chain_radius and later fields at their reset values.
            this.reset();
            // Base fields come first in the stream, matching base.writeFields at the start of
            // writeFields.
            if ((eIOError = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = reader.ReadString(ref this.prefab)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.prefab', " + eIOError);
                return eIOError;
            }
            // A temporary int is needed because ReadI32 takes an int by ref, and an EnumHit field
            // cannot be passed where a ref int is expected.
            int v = 0;
            if ((eIOError = reader.ReadI32(ref v)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.hit_type', " + eIOError);
                return eIOError;
            }
            // The integer is cast straight to EnumHit; an unknown value is not rejected.
            this.hit_type = (EnumHit) v;
            if ((eIOError = this.target.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.target', " + eIOError);
                return eIOError;
            }
            if ((eIOError = reader.ReadFloat(ref this.chain_delay)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.chain_delay', " + eIOError);
                return eIOError;
            }
            if ((eIOError = reader.ReadFloat(ref this.chain_radius)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.chain_radius', " + eIOError);
                return eIOError;
            }
            // chain_elements_count is stored as a float although it reads as a count; it is
            // serialized as a float and must stay one to keep the format.
            if ((eIOError = reader.ReadFloat(ref this.chain_elements_count)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.chain_elements_count', " + eIOError);
                return eIOError;
            }
            if ((eIOError = this.fixed_damage.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.fixed_damage', " + eIOError);
                return eIOError;
            }
            if ((eIOError = this.fixed_damage_secondary.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.fixed_damage_secondary', " + eIOError);
                return eIOError;
            }
            // The defaults of 1 set by reset are overwritten here, so they remain only if the read
            // fails before this point.
            if ((eIOError = reader.ReadFloat(ref this.primary_damage)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.primary_damage', " + eIOError);
                return eIOError;
            }
            if ((eIOError = reader.ReadFloat(ref this.secondary_damage)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.secondary_damage', " + eIOError);
                return eIOError;
            }
            if ((eIOError = reader.BeginArray()) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.inject_script.BeginArray', " + eIOError);
                return eIOError;
            }
            int value = 0;
            if ((eIOError = reader.GetArraySize(ref value)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            // Capacity grows to the size read from the stream before items are read; a very large
            // announced size allocates before any item is checked.
            if (this.inject_script.Capacity < value)
            {
                this.inject_script.Capacity = value;
            }
            // The loop counts down the announced size, so a size of 3 makes three readGeneric
            // calls, and a size of zero or less skips the loop and gives an empty list.
            while (value > 0)
            {
                ScriptBase item = new ScriptBase();
                // readGeneric creates the concrete script type from the stream; a null result or
                // error stops the read and leaves the partial list.
                if (((item = (ScriptBase) MetaHelper.readGeneric(reader, ref eIOError)) == null) || (eIOError != MetaIoError.SUCCESS))
                {
                    return eIOError;
                }
                this.inject_script.Add(item);
                value--;
            }
            if ((eIOError = reader.EndArray()) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.inject_script.EndArray', " + eIOError);
                return eIOError;
            }
            // This float follows the nested array, so it is only reached when the whole
            // inject_script array read back cleanly.
            if ((eIOError = reader.ReadFloat(ref this.dist_tiling_multiplier)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SerialChainLightning.dist_tiling_multiplier', " + eIOError);
                return eIOError;
            }
            return eIOError;
        }

        /// <summary>
        /// The ConfTarget and ConfRange objects are replaced with new ones, so references to the
        /// old ones held elsewhere no longer track this object, while inject_script is cleared in
        /// place.
        /// </summary>
        public void reset()
        {
            base.reset();
            this.prefab = string.Empty;
            this.hit_type = EnumHit.RANGED;
            this.target = new ConfTarget();
            this.target.reset();
            this.chain_delay = 0f;
            this.chain_radius = 0f;
            this.chain_elements_count = 0f;
            this.fixed_damage = new ConfRange();
            this.fixed_damage.reset();
            this.fixed_damage_secondary = new ConfRange();
            this.fixed_damage_secondary.reset();
            // Reset restores the same 1 defaults the constructor sets, not zero.
            this.primary_damage = 1f;
            this.secondary_damage = 1f;
            // The field is public and can be set to null from outside; this check lets reset, and
            // through it copyFrom and readFields, recover a usable list.
            if (this.inject_script == null)
            {
                this.inject_script = new List<ScriptBase>();
            }
            this.inject_script.Clear();
            this.dist_tiling_multiplier = 0f;
        }

        /// <summary>
        /// The array is announced with getFieldsCount, so adding a field to writeFields also means
        /// raising the number returned there.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            if ((eIOError = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            // Base fields are written first so that base.readFields consumes them first on read.
            if ((eIOError = base.writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteString(this.prefab)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            // The enum is written as its integer value, which readFields casts back to EnumHit.
            if ((eIOError = writer.WriteI32((int) this.hit_type)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.target.write(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteFloat(this.chain_delay)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteFloat(this.chain_radius)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteFloat(this.chain_elements_count)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.fixed_damage.write(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.fixed_damage_secondary.write(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteFloat(this.primary_damage)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteFloat(this.secondary_damage)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            // A null list is written as a zero-length array so the reader still finds the array
            // and the float after it.
            if ((eIOError = writer.BeginArray((this.inject_script != null) ? this.inject_script.Count : 0)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            int index = 0;
            while ((this.inject_script != null) && (index < this.inject_script.Count))
            {
                // A failed item write returns straight away, leaving the nested array and the
                // outer array without their EndArray calls.
                if ((eIOError = MetaHelper.writeGeneric(writer, this.inject_script[index])) != MetaIoError.SUCCESS)
                {
                    return eIOError;
                }
                index++;
            }
            if ((eIOError = writer.EndArray()) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            // Written after the nested array's EndArray, matching the point where readFields reads
            // it.
            if ((eIOError = writer.WriteFloat(this.dist_tiling_multiplier)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            return eIOError;
        }
    }
}
