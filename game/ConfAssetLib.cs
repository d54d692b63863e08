/*
 * Holds two lists of unsigned 32-bit numbers, resource and indices, and moves them to and from a
 * reader or writer as one positional array. write opens an array sized by getFieldsCount, lets
 * writeFields emit each list as a nested array of U32 values, and then closes it. read and
 * readFields mirror those steps, so the two lists must stay in the same order in writeFields and
 * readFields. Each step returns the first non-SUCCESS MetaIoError it meets, and readFields and
 * copyFrom begin with reset, so both replace the content instead of appending to it.
 */
using msgpack;
using System.Collections.Generic;

namespace game
{
    public class ConfAssetLib : IMetaStruct
    {
        /// <summary>
        /// Both lists start non-null and reset recreates them if they were set to null. writeFields
        /// writes a null list as an empty array.
        /// </summary>
        public System.Collections.Generic.List<uint> resource = new System.Collections.Generic.List<uint>();
        public System.Collections.Generic.List<uint> indices = new System.Collections.Generic.List<uint>();

        public ConfAssetLib()
        {
        }

        /// <summary>
        /// Holds the same value as the literal in CLASS_ID, but that method does not read this
        /// field, so changing only one of them makes them disagree.
        /// </summary>
        public static uint STATIC_CLASS_ID = 31330590;
        public uint CLASS_ID()
        {
            return 31330590;
        }
        public string CLASS_NAME()
        {
            return "ConfAssetLib";
        }
        /// <summary>
        /// Clears the lists in place rather than replacing them, so any outside reference to the
        /// same list also sees it emptied.
        /// </summary>
        public void reset()
        {
            if (resource == null) resource = new System.Collections.Generic.List<uint>();
            resource.Clear();
            if (indices == null) indices = new System.Collections.Generic.List<uint>();
            indices.Clear();
        }

        /// <summary>
        /// Wraps the fields in one array whose declared length comes from getFieldsCount. That
        /// number must equal the count of values writeFields emits, which here is two.
        /// </summary>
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
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            {
                // write 'resource'
                result = writer.BeginArray(this.resource != null ? this.resource.Count : 0);
                if (result != MetaIoError.SUCCESS) return result;
                // The null test sits in the loop condition, so a null list writes a zero-length
                // array with no elements, which matches the size given to BeginArray.
                for (int q = 0; this.resource != null && q < this.resource.Count; q++)
                {
                    result = writer.WriteU32(this.resource[q]);
                    if (result != MetaIoError.SUCCESS) return result;
                }
                result = writer.EndArray();
                if (result != MetaIoError.SUCCESS) return result;
            }
            {
                // write 'indices'
                result = writer.BeginArray(this.indices != null ? this.indices.Count : 0);
                if (result != MetaIoError.SUCCESS) return result;
                for (int q = 0; this.indices != null && q < this.indices.Count; q++)
                {
                    result = writer.WriteU32(this.indices[q]);
                    if (result != MetaIoError.SUCCESS) return result;
                }
                result = writer.EndArray();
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
        /// <summary>
        /// Calling reset first means that reading into a used instance replaces its lists. On any
        /// failure the method returns at once and keeps what was read so far: if the third of five
        /// resource values fails, resource holds two values and indices stays empty.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            this.reset();
            {
                // read 'resource'
                {
                    result = reader.BeginArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfAssetLib.resource.BeginArray', " + result);
                        return result;
                    }
                    int b_size = 0;
                    result = reader.GetArraySize(ref b_size);
                    if (result != MetaIoError.SUCCESS) return result;
                    // Growing Capacity up front to the announced size avoids repeated reallocation
                    // while adding. A size of zero or less leaves Capacity alone, and the loop
                    // below does not run.
                    if (this.resource.Capacity < b_size)
                        this.resource.Capacity = b_size;
                    // Counts b_size down to zero, so exactly the announced number of values is
                    // read before EndArray.
                    for (; b_size > 0; --b_size)
                    {
                        uint temp = 0;
                        result = reader.ReadU32(ref temp);
                        if (result != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfAssetLib.resource.[]', " + result);
                            return result;
                        }
                        this.resource.Add(temp);
                    }
                    result = reader.EndArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfAssetLib.resource.EndArray', " + result);
                        return result;
                    }
                }
            }
            {
                // read 'indices'
                {
                    result = reader.BeginArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfAssetLib.indices.BeginArray', " + result);
                        return result;
                    }
                    int b_size = 0;
                    result = reader.GetArraySize(ref b_size);
                    if (result != MetaIoError.SUCCESS) return result;
                    if (this.indices.Capacity < b_size)
                        this.indices.Capacity = b_size;
                    for (; b_size > 0; --b_size)
                    {
                        uint temp = 0;
                        result = reader.ReadU32(ref temp);
                        if (result != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfAssetLib.indices.[]', " + result);
                            return result;
                        }
                        this.indices.Add(temp);
                    }
                    result = reader.EndArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfAssetLib.indices.EndArray', " + result);
                        return result;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Must stay equal to the number of top-level values writeFields emits, because write uses
        /// it as the array header.
        /// </summary>
        public int getFieldsCount() { return 2; }

        /// <summary>
        /// Copies element by element into this instance's own lists, so later edits to other's
        /// lists do not show here. A null list in other is treated as empty.
        /// </summary>
        public void copyFrom(ConfAssetLib other)
        {
            reset();
            for (int __q = 0; other.resource != null && __q < other.resource.Count; ++__q)
            {
                this.resource.Add(other.resource[__q]);
            }
            for (int __q = 0; other.indices != null && __q < other.indices.Count; ++__q)
            {
                this.indices.Add(other.indices[__q]);
            }
        }
    }
};
