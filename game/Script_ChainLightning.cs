/*
 * Holds the settings of a chain lightning script and moves them to and from a positional field
 * stream through IDataReader and IDataWriter. read and write wrap the fields in one array whose
 * count comes from getFieldsCount. readFields and writeFields first hand off to ScriptBase, then
 * handle prefab, hit_type, target, ttl, chain_radius, the two damage ranges and a nested list of
 * scripts, in that fixed order. readFields and copyFrom both start with reset, so the nested list
 * is rebuilt rather than appended to. Nested scripts go through MetaHelper's generic read and
 * write, so the list can hold any ScriptBase subclass.
 */
namespace game
{
    using System;
    using System.Collections.Generic;

    public class Script_ChainLightning : ScriptBase, IMetaStruct
    {
        public float chain_radius;
        public ConfRange damage_primary;
        public ConfRange damage_secondary;
        public EnumHit hit_type;
        /// <summary>
        /// reset keeps this same list object and clears it, and copyFrom and readFields then fill
        /// it from empty.
        /// </summary>
        public List<ScriptBase> inject_script;
        public string prefab;
        /// <summary>
        /// CLASS_ID returns the same number as a literal, so changing one means changing the other
        /// by hand.
        /// </summary>
        public static uint STATIC_CLASS_ID = 137073415;
        public ConfTarget target;
        public float ttl;

        public Script_ChainLightning()
        {
            this.prefab = string.Empty;
            this.target = new ConfTarget();
            this.damage_primary = new ConfRange();
            this.damage_secondary = new ConfRange();
            this.inject_script = new List<ScriptBase>();
        }

        public uint CLASS_ID()
        {
            return 137073415;
        }

        /// <summary>
        /// Each nested script is copied into a new object of its own subclass, through that
        /// subclass's copyFrom. A null source list copies as empty.
        /// </summary>
        public void copyFrom(Script_ChainLightning other)
        {
            int num;
            // Without this reset the copied scripts would be added after any scripts already in
            // inject_script.
            this.reset();
            base.copyFrom(other);
            this.prefab = other.prefab;
            this.hit_type = other.hit_type;
            this.target.copyFrom(other.target);
            this.ttl = other.ttl;
            this.chain_radius = other.chain_radius;
            this.damage_primary.copyFrom(other.damage_primary);
            this.damage_secondary.copyFrom(other.damage_secondary);
            for (num = 0; (other.inject_script != null) && (num < other.inject_script.Count); num++)
            {
                // CreateInstance throws if the element's runtime type has no public parameterless
                // constructor, and GetType throws on a null element. The dynamic call binds to the
                // copyFrom overload for the runtime types of both objects.
                ScriptBase item = (ScriptBase)System.Activator.CreateInstance(other.inject_script[num].GetType());
                ((dynamic)item).copyFrom((dynamic)other.inject_script[num]);
                this.inject_script.Add(item);
            }
        }

        public string CLASS_NAME()
        {
            return "Script_ChainLightning";
        }

        /// <summary>
        /// Counts only the eight fields this class declares, not ScriptBase's; write passes it to
        /// BeginArray as the size.
        /// </summary>
        public int getFieldsCount()
        {
            return 8;
        }

        /// <summary>
        /// Expects the fields inside one array, as write produces them. Any failing step returns
        /// its code at once and leaves the object as far as readFields got.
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
            // Because reading starts from reset, a failure part way leaves every later field at
            // its reset value and the list empty or partly filled.
            this.reset();
            if ((eIOError = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = reader.ReadString(ref this.prefab)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ChainLightning.prefab', " + eIOError);
                return eIOError;
            }
            // hit_type is stored as a 32-bit integer and cast without a range check. A value with
            // no named EnumHit member is kept as-is and written back unchanged.
            int v = 0;
            if ((eIOError = reader.ReadI32(ref v)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ChainLightning.hit_type', " + eIOError);
                return eIOError;
            }
            this.hit_type = (EnumHit) v;
            if ((eIOError = this.target.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ChainLightning.target', " + eIOError);
                return eIOError;
            }
            if ((eIOError = reader.ReadFloat(ref this.ttl)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ChainLightning.ttl', " + eIOError);
                return eIOError;
            }
            if ((eIOError = reader.ReadFloat(ref this.chain_radius)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ChainLightning.chain_radius', " + eIOError);
                return eIOError;
            }
            if ((eIOError = this.damage_primary.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ChainLightning.damage_primary', " + eIOError);
                return eIOError;
            }
            if ((eIOError = this.damage_secondary.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ChainLightning.damage_secondary', " + eIOError);
                return eIOError;
            }
            // The nested scripts form a counted inner array: BeginArray, then GetArraySize, then
            // that many generic elements, then EndArray.
            if ((eIOError = reader.BeginArray()) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ChainLightning.inject_script.BeginArray', " + eIOError);
                return eIOError;
            }
            int value = 0;
            if ((eIOError = reader.GetArraySize(ref value)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            // Capacity only grows. For example, capacity 4 and a size of 10 sets capacity to 10
            // before the ten Adds, while a size of zero or less skips the loop entirely.
            if (this.inject_script.Capacity < value)
            {
                this.inject_script.Capacity = value;
            }
            while (value > 0)
            {
                ScriptBase item = new ScriptBase();
                // The cast throws InvalidCastException if readGeneric returns something that is
                // not a ScriptBase. Any code other than SUCCESS stops the loop, leaving only the
                // elements read so far.
                if (((item = (ScriptBase) MetaHelper.readGeneric(reader, ref eIOError)) == null) || (eIOError != MetaIoError.SUCCESS))
                {
                    return eIOError;
                }
                this.inject_script.Add(item);
                value--;
            }
            if ((eIOError = reader.EndArray()) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ChainLightning.inject_script.EndArray', " + eIOError);
                return eIOError;
            }
            return eIOError;
        }

        /// <summary>
        /// target and both damage ranges are replaced with new objects rather than reset in place,
        /// so references taken earlier keep their old contents.
        /// </summary>
        public void reset()
        {
            base.reset();
            this.prefab = string.Empty;
            this.hit_type = EnumHit.RANGED;
            this.target = new ConfTarget();
            this.target.reset();
            this.ttl = 0f;
            this.chain_radius = 0f;
            this.damage_primary = new ConfRange();
            this.damage_primary.reset();
            this.damage_secondary = new ConfRange();
            this.damage_secondary.reset();
            if (this.inject_script == null)
            {
                this.inject_script = new List<ScriptBase>();
            }
            this.inject_script.Clear();
        }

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

        /// <summary>
        /// The stream carries no field names, so this order must match readFields exactly; moving
        /// one field misreads every field after it.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            if ((eIOError = base.writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteString(this.prefab)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteI32((int) this.hit_type)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.target.write(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteFloat(this.ttl)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteFloat(this.chain_radius)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.damage_primary.write(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.damage_secondary.write(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            // A null list is written as an empty array, so reading it back gives an empty list,
            // never null.
            if ((eIOError = writer.BeginArray((this.inject_script != null) ? this.inject_script.Count : 0)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            int index = 0;
            while ((this.inject_script != null) && (index < this.inject_script.Count))
            {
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
            return eIOError;
        }
    }
}
