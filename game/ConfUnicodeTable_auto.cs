/*
 * Describes a table of entries, each pairing a list of locale strings with a list of numeric
 * from/to ranges, and serializes the table as nested positional arrays. ConfUnicodeTable writes
 * base.writeFields and then an array of entries; each ConfUnicodeTableEntry writes an array
 * holding a string array and an array of ranges; each ConfCharsRange writes a two-element array of
 * from and to. Reading follows the same nesting from the top down, and each readFields calls reset
 * first, so content is replaced rather than added to. A failure returns the first non-SUCCESS
 * code, logging the field path where one is known, and copyFrom at each level allocates new child
 * objects, which gives a deep copy.
 */
using msgpack;
using System.Collections.Generic;

namespace game
{
    /// <summary>
    /// Two unsigned bounds. Nothing here checks that from is not above to, so a range such as from
    /// 10, to 5 is written and read back unchanged.
    /// </summary>
    public class ConfCharsRange : IMetaStruct
    {
        public uint from = 0;
        public uint to = 0;

        public ConfCharsRange()
        {
        }

        /// <summary>
        /// Matches the literal returned by CLASS_ID, but the method does not read this field, so
        /// editing only one of them makes them differ.
        /// </summary>
        public static uint STATIC_CLASS_ID = 11551980;
        public uint CLASS_ID()
        {
            return 11551980;
        }
        public string CLASS_NAME()
        {
            return "ConfCharsRange";
        }
        public void reset()
        {
            this.from = 0;
            this.to = 0;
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
        /// from is written before to, and readFields reads them in the same order. Swapping only
        /// one side would exchange the bounds on the next load.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            {
                // write 'from'
                result = writer.WriteU32(this.from);
                if (result != MetaIoError.SUCCESS) return result;
            }
            {
                // write 'to'
                result = writer.WriteU32(this.to);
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
            // Both values are reset to zero first, so if reading to fails after from succeeded,
            // the range keeps the new from and a to of zero.
            this.reset();
            {
                // read 'from'
                result = reader.ReadU32(ref this.from);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfCharsRange.from', " + result);
                    return result;
                }
            }
            {
                // read 'to'
                result = reader.ReadU32(ref this.to);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfCharsRange.to', " + result);
                    return result;
                }
            }
            return result;
        }
        public int getFieldsCount() { return 2; }

        /// <summary>
        /// Both bounds are overwritten, so the reset before them does not affect the result.
        /// </summary>
        public void copyFrom(ConfCharsRange other)
        {
            reset();
            this.from = other.from;
            this.to = other.to;
        }
    }
    public class ConfUnicodeTableEntry : IMetaStruct
    {
        /// <summary>
        /// Both lists start non-null, and reset recreates them if they are null, so readFields and
        /// copyFrom can add to them without a null check.
        /// </summary>
        public System.Collections.Generic.List<string> locale = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<ConfCharsRange> ranges = new System.Collections.Generic.List<ConfCharsRange>();

        public ConfUnicodeTableEntry()
        {
        }

        public static uint STATIC_CLASS_ID = 171731689;
        public uint CLASS_ID()
        {
            return 171731689;
        }
        public string CLASS_NAME()
        {
            return "ConfUnicodeTableEntry";
        }
        /// <summary>
        /// Clears the existing lists in place, which also empties them for any other holder of the
        /// same list reference.
        /// </summary>
        public void reset()
        {
            if (locale == null) locale = new System.Collections.Generic.List<string>();
            locale.Clear();
            if (ranges == null) ranges = new System.Collections.Generic.List<ConfCharsRange>();
            ranges.Clear();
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
        /// Writes two nested arrays, locale first and then ranges. A null list is written as a
        /// zero-length array, because both the size and the loop test for null.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            {
                // write 'locale'
                result = writer.BeginArray(this.locale != null ? this.locale.Count : 0);
                if (result != MetaIoError.SUCCESS) return result;
                for (int q = 0; this.locale != null && q < this.locale.Count; q++)
                {
                    result = writer.WriteString(this.locale[q]);
                    if (result != MetaIoError.SUCCESS) return result;
                }
                result = writer.EndArray();
                if (result != MetaIoError.SUCCESS) return result;
            }
            {
                // write 'ranges'
                result = writer.BeginArray(this.ranges != null ? this.ranges.Count : 0);
                if (result != MetaIoError.SUCCESS) return result;
                for (int q = 0; this.ranges != null && q < this.ranges.Count; q++)
                {
                    // Each range adds its own two-element array, so ranges becomes an array of
                    // [from, to] arrays.
                    result = this.ranges[q].write(writer);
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
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // reset runs before either list is read, so reading into an instance that already
            // holds data replaces that data rather than extending it.
            this.reset();
            {
                // read 'locale'
                {
                    result = reader.BeginArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfUnicodeTableEntry.locale.BeginArray', " + result);
                        return result;
                    }
                    int b_size = 0;
                    result = reader.GetArraySize(ref b_size);
                    if (result != MetaIoError.SUCCESS) return result;
                    // Reserves room for the announced count before adding. With a count of 3,
                    // b_size goes 3, 2, 1, the loop stops at 0 after three strings, and EndArray
                    // is expected next.
                    if (this.locale.Capacity < b_size)
                        this.locale.Capacity = b_size;
                    for (; b_size > 0; --b_size)
                    {
                        // Starts as an empty string, which ReadString fills through ref before it
                        // is added.
                        string temp = string.Empty;
                        result = reader.ReadString(ref temp);
                        if (result != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfUnicodeTableEntry.locale.[]', " + result);
                            return result;
                        }
                        this.locale.Add(temp);
                    }
                    result = reader.EndArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfUnicodeTableEntry.locale.EndArray', " + result);
                        return result;
                    }
                }
            }
            {
                // read 'ranges'
                {
                    result = reader.BeginArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfUnicodeTableEntry.ranges.BeginArray', " + result);
                        return result;
                    }
                    int b_size = 0;
                    result = reader.GetArraySize(ref b_size);
                    if (result != MetaIoError.SUCCESS) return result;
                    // Pre-sizing ranges avoids repeated growth. A size of zero leaves it unchanged
                    // and reads no ranges.
                    if (this.ranges.Capacity < b_size)
                        this.ranges.Capacity = b_size;
                    for (; b_size > 0; --b_size)
                    {
                        // A fresh object for each element: reusing one instance would add the same
                        // reference again and again, leaving every slot equal to the last range
                        // read.
                        ConfCharsRange temp = new ConfCharsRange();
                        result = temp.read(reader);
                        if (result != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfUnicodeTableEntry.ranges.[]', " + result);
                            return result;
                        }
                        this.ranges.Add(temp);
                    }
                    result = reader.EndArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfUnicodeTableEntry.ranges.EndArray', " + result);
                        return result;
                    }
                }
            }
            return result;
        }
        public int getFieldsCount() { return 2; }

        /// <summary>
        /// Builds a deep copy. Locale strings are added by reference, and because strings are
        /// immutable this cannot link the two lists. Each range gets a new ConfCharsRange.
        /// </summary>
        public void copyFrom(ConfUnicodeTableEntry other)
        {
            reset();
            for (int __q = 0; other.locale != null && __q < other.locale.Count; ++__q)
            {
                this.locale.Add(other.locale[__q]);
            }
            for (int __q = 0; other.ranges != null && __q < other.ranges.Count; ++__q)
            {
                ConfCharsRange temp = new ConfCharsRange();
                temp.copyFrom(other.ranges[__q]);
                this.ranges.Add(temp);
            }
        }
    }
    public class ConfUnicodeTable : ConfBase, IMetaStruct
    {
        public System.Collections.Generic.List<ConfUnicodeTableEntry> entries = new System.Collections.Generic.List<ConfUnicodeTableEntry>();

        public ConfUnicodeTable()
        {
        }

        public static uint STATIC_CLASS_ID = 88883623;
        /// <summary>
        /// Hidden with new, so code that holds a ConfBase reference gets the base value, not
        /// 88883623.
        /// </summary>
        public new uint CLASS_ID()
        {
            return 88883623;
        }
        public new string CLASS_NAME()
        {
            return "ConfUnicodeTable";
        }
        /// <summary>
        /// Resets the base part, then empties entries in place.
        /// </summary>
        public new void reset()
        {
            base.reset();
            if (entries == null) entries = new System.Collections.Generic.List<ConfUnicodeTableEntry>();
            entries.Clear();
        }

        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // The array length of 3 from getFieldsCount covers entries and the values that
            // base.writeFields adds.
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
            // Base fields are written first, and readFields must read them first to stay aligned.
            result = base.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;
            {
                // write 'entries'
                result = writer.BeginArray(this.entries != null ? this.entries.Count : 0);
                if (result != MetaIoError.SUCCESS) return result;
                // Each entry is written through its own write, which nests three levels deep:
                // entries, then entry, then range.
                for (int q = 0; this.entries != null && q < this.entries.Count; q++)
                {
                    result = this.entries[q].write(writer);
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
            // The base result is returned without a log entry. In that case entries stays empty
            // because reset already ran.
            MetaIoError base_error = base.readFields(reader);
            result = base_error;
            if (base_error != MetaIoError.SUCCESS) return result;
            {
                // read 'entries'
                {
                    result = reader.BeginArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfUnicodeTable.entries.BeginArray', " + result);
                        return result;
                    }
                    int b_size = 0;
                    result = reader.GetArraySize(ref b_size);
                    if (result != MetaIoError.SUCCESS) return result;
                    if (this.entries.Capacity < b_size)
                        this.entries.Capacity = b_size;
                    for (; b_size > 0; --b_size)
                    {
                        // Each entry runs read, which opens its own array, resets the entry, and
                        // reads locale then ranges before closing. An entry is added only after a
                        // full successful read, so a failed entry is dropped and entries keeps the
                        // ones before it.
                        ConfUnicodeTableEntry temp = new ConfUnicodeTableEntry();
                        result = temp.read(reader);
                        if (result != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfUnicodeTable.entries.[]', " + result);
                            return result;
                        }
                        this.entries.Add(temp);
                    }
                    // After the countdown ends, EndArray closes the entries array. Only after that
                    // can the outer read's EndArray succeed.
                    result = reader.EndArray();
                    if (result != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfUnicodeTable.entries.EndArray', " + result);
                        return result;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// One field of this class, which leaves two slots for base.writeFields. The written array
        /// holds the base values and then entries, and this count must match what writeFields
        /// emits.
        /// </summary>
        public new int getFieldsCount() { return 3; }

        public void copyFrom(ConfUnicodeTable other)
        {
            reset();
            base.copyFrom(other);
            // Builds each entry with copyFrom, which in turn copies its ranges into new objects,
            // so no list or range is shared with other.
            for (int __q = 0; other.entries != null && __q < other.entries.Count; ++__q)
            {
                ConfUnicodeTableEntry temp = new ConfUnicodeTableEntry();
                temp.copyFrom(other.entries[__q]);
                this.entries.Add(temp);
            }
        }
    }
};
