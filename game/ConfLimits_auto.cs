/*
 * Defines ConfLimit, a record of an id, a signed ttl and a max that defaults to 999999, and
 * ConfLimits, a ConfBase extension that holds a list of these records. Each ConfLimit is written
 * as its own three-value array, and ConfLimits appends the list of them after base.writeFields
 * inside one outer array. Reading follows the same path: ConfLimits.readFields resets, reads the
 * base fields, then builds one new ConfLimit for each announced element through ConfLimit.read.
 * Values on the wire are positional, so the order of fields in write and read is the only thing
 * that ties a value to its field.
 */
using msgpack;
using System.Collections.Generic;

namespace game
{
    public class ConfLimit : IMetaStruct
    {
        /// <summary>
        /// Declared as id, ttl, max, but written and read as id, max, ttl. The wire order is the
        /// one in writeFields and readFields, not this declaration order.
        /// </summary>
        public uint id = 0;
        public int ttl = 0;
        /// <summary>
        /// Starts at 999999, and reset sets it back to that value, so a fresh or reset ConfLimit
        /// does not have a max of zero.
        /// </summary>
        public uint max = 999999;

        public ConfLimit()
        {
        }

        public static uint STATIC_CLASS_ID = 93090557;
        public uint CLASS_ID()
        {
            return 93090557;
        }
        public string CLASS_NAME()
        {
            return "ConfLimit";
        }
        public void reset()
        {
            this.id = 0;
            this.max = 999999;
            this.ttl = 0;
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = writer.BeginArray(this.getFieldsCount());
            if (result != MetaIoError.SUCCESS) return result;
            result = this.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;
            result = writer.EndArray();
            if (result != MetaIoError.SUCCESS) return result;
            return result;
        }
        /// <summary>
        /// Writes exactly three scalars, id and max as U32 and ttl as I32, to match the
        /// getFieldsCount of 3. Reading them back in another order or as another type would assign
        /// every value to the wrong field.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            {
                // write 'id'
                result = writer.WriteU32(this.id);
                if (result != MetaIoError.SUCCESS) return result;
            }
            {
                // write 'max'
                result = writer.WriteU32(this.max);
                if (result != MetaIoError.SUCCESS) return result;
            }
            {
                // write 'ttl'
                result = writer.WriteI32(this.ttl);
                if (result != MetaIoError.SUCCESS) return result;
            }
            return result;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if (result != MetaIoError.SUCCESS) return result;
            result = this.readFields(reader);
            if (result != MetaIoError.SUCCESS) return result;
            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS) return result;
            return result;
        }
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // reset runs first, so when a read fails, the fields after the failing one keep their
            // defaults. For example, if max fails, ttl stays 0.
            this.reset();
            {
                // read 'id'
                result = reader.ReadU32(ref this.id);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfLimit.id', " + result);
                    return result;
                }
            }
            {
                // read 'max'
                result = reader.ReadU32(ref this.max);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfLimit.max', " + result);
                    return result;
                }
            }
            {
                // read 'ttl'
                result = reader.ReadI32(ref this.ttl);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfLimit.ttl', " + result);
                    return result;
                }
            }
            return result;
        }
        public int getFieldsCount() { return 3; }

        /// <summary>
        /// A plain value copy of the three scalars. Each field is overwritten afterwards, so the
        /// reset has no effect on the result.
        /// </summary>
        public void copyFrom(ConfLimit other)
        {
            reset();
            this.id = other.id;
            this.max = other.max;
            this.ttl = other.ttl;
        }
    }
    public class ConfLimits : ConfBase, IMetaStruct
    {
        public System.Collections.Generic.List<ConfLimit> items = new System.Collections.Generic.List<ConfLimit>();

        public ConfLimits()
        {
        }

        public static uint STATIC_CLASS_ID = 142069208;
        /// <summary>
        /// Hidden with new, so code that holds a ConfBase reference gets the base CLASS_ID instead
        /// of this one.
        /// </summary>
        public new uint CLASS_ID()
        {
            return 142069208;
        }
        public new string CLASS_NAME()
        {
            return "ConfLimits";
        }
        public new void reset()
        {
            base.reset();
            if (items == null) items = new System.Collections.Generic.List<ConfLimit>();
            items.Clear();
        }

        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = writer.BeginArray(this.getFieldsCount());
            if (result != MetaIoError.SUCCESS) return result;
            result = this.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;
            result = writer.EndArray();
            if (result != MetaIoError.SUCCESS) return result;
            return result;
        }
        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // The base fields come before items in the same array, and readFields reads them in
            // that same order.
            result = base.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;
            {
                // write 'items'
                result = writer.BeginArray(this.items != null ? this.items.Count : 0);
                if (result != MetaIoError.SUCCESS) return result;
                for (int q = 0; this.items != null && q < this.items.Count; q++)
                {
                    // Each limit is framed by its own BeginArray and EndArray inside
                    // ConfLimit.write.
                    result = this.items[q].write(writer);
                    if (result != MetaIoError.SUCCESS) return result;
                }
                result = writer.EndArray();
                if (result != MetaIoError.SUCCESS) return result;
            }
            return result;
        }

        public new MetaIoError read(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if (result != MetaIoError.SUCCESS) return result;
            result = this.readFields(reader);
            if (result != MetaIoError.SUCCESS) return result;
            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS) return result;
            return result;
        }
        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            this.reset();
            // If the base part fails, the error is returned without a log entry, and items stays
            // empty because reset already ran.
            MetaIoError base_error = base.readFields(reader);
            result = base_error;
            if (base_error != MetaIoError.SUCCESS) return result;
            {
                // read 'items'
                {
                    result = reader.BeginArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfLimits.items.BeginArray', " + result);
                        return result;
                    }
                    int b_size = 0;
                    result = reader.GetArraySize(ref b_size);
                    if (result != MetaIoError.SUCCESS) return result;
                    // Reserves room for the announced count. A count of zero or less skips both
                    // this step and the loop.
                    if (this.items.Capacity < b_size)
                        this.items.Capacity = b_size;
                    for (; b_size > 0; --b_size)
                    {
                        // A failure while reading this element returns before Add, so items holds
                        // only the limits that were fully read before it.
                        ConfLimit temp = new ConfLimit();
                        result = temp.read(reader);
                        if (result != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfLimits.items.[]', " + result);
                            return result;
                        }
                        this.items.Add(temp);
                    }
                    result = reader.EndArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfLimits.items.EndArray', " + result);
                        return result;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Counts the single items field plus the values from base.writeFields. The header written
        /// by write depends on this number being right.
        /// </summary>
        public new int getFieldsCount() { return 3; }

        public void copyFrom(ConfLimits other)
        {
            reset();
            base.copyFrom(other);
            // Creates a new ConfLimit for each element, so the copy and the source do not share
            // limit objects. A null items in other yields an empty list.
            for (int __q = 0; other.items != null && __q < other.items.Count; ++__q)
            {
                ConfLimit temp = new ConfLimit();
                temp.copyFrom(other.items[__q]);
                this.items.Add(temp);
            }
        }
    }
};
