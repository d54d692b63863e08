/*
 * Extends ConfBase with a string pool, a default ConfAssetLib and a list of ConfAssetLib entries,
 * and serializes them after whatever ConfBase writes. writeFields first calls base.writeFields and
 * then appends pool, by_default and by_resource, in that order. readFields calls reset, then
 * base.readFields, then reads the same three fields in the same order, so the base fields and
 * these fields share one positional array. Each ConfAssetLib goes through its own write, so it
 * appears as a nested array inside the outer one, and copyFrom builds fresh ConfAssetLib objects
 * so the copy shares none of them with the source.
 */
using msgpack;
using System.Collections.Generic;

namespace game
{
    public class ConfAssets : ConfBase, IMetaStruct
    {
        public System.Collections.Generic.List<string> pool = new System.Collections.Generic.List<string>();
        public ConfAssetLib by_default = new ConfAssetLib();
        public System.Collections.Generic.List<ConfAssetLib> by_resource = new System.Collections.Generic.List<ConfAssetLib>();

        public ConfAssets()
        {
        }

        public static uint STATIC_CLASS_ID = 124094701;
        /// <summary>
        /// Declared with new, so it hides ConfBase's member instead of overriding it: a call made
        /// through a ConfBase-typed reference runs the base version, not this one. The same holds
        /// for each member below that is marked new.
        /// </summary>
        public new uint CLASS_ID()
        {
            return 124094701;
        }
        public new string CLASS_NAME()
        {
            return "ConfAssets";
        }
        /// <summary>
        /// Resets the base part first and then each field of this class. by_default keeps the same
        /// object and is reset, not replaced, unless it was null.
        /// </summary>
        public new void reset()
        {
            base.reset();
            if (pool == null) pool = new System.Collections.Generic.List<string>();
            pool.Clear();
            if (by_default == null) by_default = new ConfAssetLib();
            by_default.reset();
            if (by_resource == null) by_resource = new System.Collections.Generic.List<ConfAssetLib>();
            by_resource.Clear();
        }

        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // The array length comes from getFieldsCount, which has to cover the values written by
            // base.writeFields as well as the three fields of this class.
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
            // Base fields go first, and readFields also reads them first. Swapping the order on
            // either side would shift every later value.
            result = base.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;
            {
                // write 'pool'
                result = writer.BeginArray(this.pool != null ? this.pool.Count : 0);
                if (result != MetaIoError.SUCCESS) return result;
                for (int q = 0; this.pool != null && q < this.pool.Count; q++)
                {
                    result = writer.WriteString(this.pool[q]);
                    if (result != MetaIoError.SUCCESS) return result;
                }
                result = writer.EndArray();
                if (result != MetaIoError.SUCCESS) return result;
            }
            {
                // write 'by_default'
                result = this.by_default.write(writer);
                if (result != MetaIoError.SUCCESS) return result;
            }
            {
                // write 'by_resource'
                result = writer.BeginArray(this.by_resource != null ? this.by_resource.Count : 0);
                if (result != MetaIoError.SUCCESS) return result;
                // Each element writes its own framed array, so by_resource becomes an array of
                // arrays that each hold two lists.
                for (int q = 0; this.by_resource != null && q < this.by_resource.Count; q++)
                {
                    result = this.by_resource[q].write(writer);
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
            // A failure in the base part is passed back without a log entry here. Only failures in
            // this class's own fields are logged with their field name.
            MetaIoError base_error = base.readFields(reader);
            result = base_error;
            if (base_error != MetaIoError.SUCCESS) return result;
            {
                // read 'pool'
                {
                    result = reader.BeginArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfAssets.pool.BeginArray', " + result);
                        return result;
                    }
                    int b_size = 0;
                    result = reader.GetArraySize(ref b_size);
                    if (result != MetaIoError.SUCCESS) return result;
                    if (this.pool.Capacity < b_size)
                        this.pool.Capacity = b_size;
                    for (; b_size > 0; --b_size)
                    {
                        string temp = string.Empty;
                        result = reader.ReadString(ref temp);
                        if (result != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfAssets.pool.[]', " + result);
                            return result;
                        }
                        this.pool.Add(temp);
                    }
                    result = reader.EndArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfAssets.pool.EndArray', " + result);
                        return result;
                    }
                }
            }
            {
                // read 'by_default'
                result = this.by_default.read(reader);
                // by_default.read consumes a full nested array and resets the object through
                // readFields, so the existing instance is reused.
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfAssets.by_default', " + result);
                    return result;
                }
            }
            {
                // read 'by_resource'
                {
                    result = reader.BeginArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfAssets.by_resource.BeginArray', " + result);
                        return result;
                    }
                    int b_size = 0;
                    result = reader.GetArraySize(ref b_size);
                    if (result != MetaIoError.SUCCESS) return result;
                    if (this.by_resource.Capacity < b_size)
                        this.by_resource.Capacity = b_size;
                    for (; b_size > 0; --b_size)
                    {
                        // A new ConfAssetLib is made for each element. If its read fails, it is
                        // dropped and by_resource keeps only the entries that were read
                        // completely.
                        ConfAssetLib temp = new ConfAssetLib();
                        result = temp.read(reader);
                        if (result != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfAssets.by_resource.[]', " + result);
                            return result;
                        }
                        this.by_resource.Add(temp);
                    }
                    result = reader.EndArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfAssets.by_resource.EndArray', " + result);
                        return result;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Five in total: the three fields of this class plus whatever base.writeFields emits,
        /// which leaves two slots for the base. If either side changes, the header stops matching
        /// the values written.
        /// </summary>
        public new int getFieldsCount() { return 5; }

        public void copyFrom(ConfAssets other)
        {
            // reset runs before base.copyFrom, so the lists of this class start empty. Strings in
            // pool are added by reference, and because strings are immutable the two pools cannot
            // affect each other through them.
            reset();
            base.copyFrom(other);
            for (int __q = 0; other.pool != null && __q < other.pool.Count; ++__q)
            {
                this.pool.Add(other.pool[__q]);
            }
            // Copies into the existing by_default object rather than assigning other's instance,
            // so the two stay separate.
            this.by_default.copyFrom(other.by_default);
            for (int __q = 0; other.by_resource != null && __q < other.by_resource.Count; ++__q)
            {
                ConfAssetLib temp = new ConfAssetLib();
                temp.copyFrom(other.by_resource[__q]);
                this.by_resource.Add(temp);
            }
        }
    }
};
