/*
 * Defines two serializable config records: one evolve entry holding an evolve class, an item
 * quality, a resource and a resource amount, and a container holding a list of such entries. Both
 * write themselves as a counted array. write opens the array with getFieldsCount as its header,
 * writeFields emits the base class's values first and then this type's own, and EndArray closes
 * it. read and readFields consume the values in that same order. The container writes each entry
 * through the entry's own write, so every entry nests as its own counted array inside the list
 * array. readFields and copyFrom both start from reset, so any field they do not set keeps its
 * default.
 */
using System.Collections.Generic;

namespace game
{
    /// <summary>
    /// Adds four value fields to the values of ConfUpgradeSpec. Its reset, writeFields, readFields
    /// and copyFrom each call the base version first, so base values always come before these four
    /// on the wire.
    /// </summary>
    public class ConfAbilityEvolve : ConfUpgradeSpec, IMetaStruct
    {
        public uint evolve_class;
        public EnumItemQuality quality;
        public uint resource;
        public uint resource_amount;
        /// <summary>
        /// The static field and CLASS_ID() hold the same number as two separate literals, so
        /// changing one without the other makes them disagree.
        /// </summary>
        public static uint STATIC_CLASS_ID = 31614952;
        public uint CLASS_ID()
        {
            return 31614952;
        }
        public string CLASS_NAME()
        {
            return "ConfAbilityEvolve";
        }
        /// <summary>
        /// Declared with new, so it hides the base reset rather than overriding it: a call made
        /// through a ConfUpgradeSpec reference runs only the base version and leaves these four
        /// fields as they were.
        /// </summary>
        new public void reset()
        {
            base.reset();
            evolve_class = 0;
            // After a readFields that fails before the quality step, quality reads as COMMON
            // because reset set it here.
            quality = EnumItemQuality.COMMON;
            resource = 0;
            resource_amount = 0;
        }

        /// <summary>
        /// Wraps writeFields in an array whose header is getFieldsCount(). Stops at the first
        /// failing step and returns that error; otherwise returns the EndArray result.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.BeginArray(this.getFieldsCount());
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = this.writeFields(writer);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = writer.EndArray();
            return ret;
        }
        /// <summary>
        /// The order here is the wire format: base values, evolve_class, quality, resource,
        /// resource_amount. readFields reads in the same order, so reordering or inserting a value
        /// here needs the same change there and in getFieldsCount.
        /// </summary>
        new public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = base.writeFields(writer);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteU32(this.evolve_class);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            // The enum goes out as its underlying int and is cast back to the enum on read.
            ret = writer.WriteI32((int)this.quality);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteU32(this.resource);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteU32(this.resource_amount);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Expects the array framing that write produced. Returns the first error from BeginArray,
        /// the field reads or EndArray.
        /// </summary>
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = this.readFields(reader);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// reset runs first, so on a failure the object keeps the values read so far and defaults
        /// for the rest. The caller gets the error, but the object is not restored to its earlier
        /// contents.
        /// </summary>
        new public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            this.reset();
            ret = base.readFields(reader);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = reader.ReadU32(ref this.evolve_class);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityEvolve.evolve_class', " + ret);
                return ret;
            }

            // The cast below does no range check, so any int read, including one with no named
            // enum member, is stored as it is.
            int tmp_i32 = 0;
            ret = reader.ReadI32(ref tmp_i32);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityEvolve.quality', " + ret);
                return ret;
            }
            this.quality = ((EnumItemQuality)(tmp_i32));
            ret = reader.ReadU32(ref this.resource);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityEvolve.resource', " + ret);
                return ret;
            }

            ret = reader.ReadU32(ref this.resource_amount);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityEvolve.resource_amount', " + ret);
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// Header count written by write. It counts every value writeFields emits, including the
        /// base values, since the four own fields alone would make four. Adding or removing a field
        /// here or in ConfUpgradeSpec means changing this number.
        /// </summary>
        public int getFieldsCount()
        {
            return 7;
        }
        /// <summary>
        /// Calls reset, then base.copyFrom, then copies the four own fields. All four are value
        /// types, so the copy shares nothing with other.
        /// </summary>
        public void copyFrom(ConfAbilityEvolve other)
        {
            this.reset();
            base.copyFrom(other);
            this.evolve_class = other.evolve_class;
            this.quality = other.quality;
            this.resource = other.resource;
            this.resource_amount = other.resource_amount;
        }

    }
    /// <summary>
    /// Container of ConfAbilityEvolve entries built on ConfBase. The list is the one field it adds,
    /// and it is written after ConfBase's values.
    /// </summary>
    public class ConfAbilityEvolves : ConfBase, IMetaStruct
    {
        public List<ConfAbilityEvolve> evolves = new List<ConfAbilityEvolve>();
        public static uint STATIC_CLASS_ID = 98453286;
        public uint CLASS_ID()
        {
            return 98453286;
        }
        public string CLASS_NAME()
        {
            return "ConfAbilityEvolves";
        }
        /// <summary>
        /// Keeps the existing list instance and clears it, so code holding a reference to evolves
        /// sees it emptied. A null list is replaced with a new one, so readFields can always add to
        /// it.
        /// </summary>
        new public void reset()
        {
            base.reset();
            if (evolves == null)
            {
                evolves = new List<ConfAbilityEvolve>();
            }
            evolves.Clear();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.BeginArray(this.getFieldsCount());
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = this.writeFields(writer);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = writer.EndArray();
            return ret;
        }
        new public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = base.writeFields(writer);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            // A null list is written as an empty array, so reading it back yields an empty list,
            // not null.
            ret = writer.BeginArray((this.evolves != null) ? this.evolves.Count : 0);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            // Each entry is written by its own write, giving a nested array per entry inside this
            // one. The loop stops at the first entry that fails.
            for (int i = 0; this.evolves != null && i < this.evolves.Count; ++i)
            {
                ret = this.evolves[i].write(writer);
                if (ret != MetaIoError.SUCCESS)
                {
                    return ret;
                }

            }

            ret = writer.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            return ret;
        }
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = this.readFields(reader);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            return ret;
        }
        new public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            this.reset();
            ret = base.readFields(reader);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            // The entries arrive as an array whose size the reader reports after BeginArray.
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityEvolves.evolves.BeginArray', " + ret);
                return ret;
            }

            int arraySize = 0;
            ret = reader.GetArraySize(ref arraySize);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            // Sets the capacity once. For example, with arraySize 5 the capacity becomes at least
            // 5 and the loop reads five entries, adding them in wire order. A size of zero or less
            // skips the loop and leaves the list empty.
            if (evolves.Capacity < arraySize)
            {
                evolves.Capacity = arraySize;
            }

            while (arraySize > 0)
            {
                // Each slot gets a fresh object. If an entry fails to read, it is dropped and the
                // error is returned, and the entries read before it stay in the list.
                ConfAbilityEvolve tmp_st = new ConfAbilityEvolve();
                ret = tmp_st.read(reader);
                if (ret != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfAbilityEvolves.evolves.[]', " + ret);
                    return ret;
                }

                this.evolves.Add(tmp_st);
                --arraySize;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityEvolves.evolves.EndArray', " + ret);
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// Header count for write. It covers ConfBase's values plus the evolves array, which counts
        /// as one value however many entries it holds, so it must change with any field added here
        /// or in ConfBase.
        /// </summary>
        public int getFieldsCount()
        {
            return 3;
        }
        /// <summary>
        /// Deep copy: each entry is a new ConfAbilityEvolve filled by its own copyFrom, so editing
        /// the copy's entries leaves other's unchanged. A null source list gives an empty list.
        /// </summary>
        public void copyFrom(ConfAbilityEvolves other)
        {
            this.reset();
            base.copyFrom(other);
            for (int i = 0; other.evolves != null && i < other.evolves.Count; ++i)
            {
                ConfAbilityEvolve tmp = new ConfAbilityEvolve();
                tmp.copyFrom(other.evolves[i]);
                this.evolves.Add(tmp);
            }
        }

    }
}
