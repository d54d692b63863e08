/*
 * Defines a value type with integer, string, nested-record and list fields. Instances can be reset
 * to empty defaults, serialized through a MetaIo writer, rebuilt from a reader, and deep-copied
 * from another instance. write and read each wrap the field sequence in one array whose length
 * comes from getFieldsCount, and writeFields and readFields must produce and consume the seven
 * entries in the same order. readFields starts with reset, so every list is non-null and empty
 * before elements are appended. Each step stops at the first non-SUCCESS code and returns it.
 */
using System;
using System.Collections.Generic;
#region RESOURCE 
#endregion 
namespace game {
    /// <summary>
    /// As a struct, assigning one instance to another copies the field values, but the three List
    /// fields still refer to the same list objects, so two copies can share lists; copyFrom handles
    /// that case.
    /// </summary>
    public struct MetaTestPODChild: IMetaStruct {
        /// <summary>
        /// Holds the same number that CLASS_ID returns, so callers can get the id without an
        /// instance; the two must be kept equal by hand.
        /// </summary>
        public static UInt32 STATIC_CLASS_ID = 44301900;
        public UInt32 CLASS_ID() { return 44301900; }
        public string CLASS_NAME() { return @"MetaTestPODChild";}

        public Int32 int_field;
        public List<Int32> int_arr;
        public System.String str_field;
        public List<System.String> str_arr;
        public MetaTestPODSub sub;
        public List<MetaTestPODSub> sub_arr;
        public Int32 int_field_sub;
        #region RESOURCE 
        /// <summary>
        /// Each list is created only when null and is otherwise cleared in place, so an existing
        /// list object is reused. sub is replaced by a new instance and then reset.
        /// </summary>
        public void reset() {
            int_field = 0;
            if(int_arr == null)
                int_arr = new List<Int32>();
            int_arr.Clear();
            str_field = System.String.Empty;
            if(str_arr == null)
                str_arr = new List<System.String>();
            str_arr.Clear();
            sub = new MetaTestPODSub();
            sub.reset();
            if(sub_arr == null)
                sub_arr = new List<MetaTestPODSub>();
            sub_arr.Clear();
            int_field_sub = 0;
        }
        public MetaIoError write(MetaIo.IDataWriter writer) {
            // The outer array is declared with getFieldsCount() entries, so adding a field to
            // writeFields without updating that count would write a header that does not match the
            // body.
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if(err != MetaIoError.SUCCESS) return err;
            err = writeFields(writer);
            if(err != MetaIoError.SUCCESS) return err;
            return writer.EndArray();
        }
        public MetaIoError writeFields(MetaIo.IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;

            if((err = writer.WriteI32(int_field)) != MetaIoError.SUCCESS) return err;
            // A null list is written as a zero-length array, so null and empty look the same to
            // the reader and both read back as an empty list.
            if((err = writer.BeginArray(int_arr != null ? int_arr.Count: 0)) != MetaIoError.SUCCESS) return err;
            for(int int_arr_index = 0; int_arr != null && int_arr_index < int_arr.Count; ++int_arr_index) {
                if((err = writer.WriteI32(int_arr[int_arr_index])) != MetaIoError.SUCCESS) return err;
            }
            if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            if((err = writer.WriteString(str_field)) != MetaIoError.SUCCESS) return err;
            if((err = writer.BeginArray(str_arr != null ? str_arr.Count: 0)) != MetaIoError.SUCCESS) return err;
            for(int str_arr_index = 0; str_arr != null && str_arr_index < str_arr.Count; ++str_arr_index) {
                if((err = writer.WriteString(str_arr[str_arr_index])) != MetaIoError.SUCCESS) return err;
            }
            if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            // The nested record is written through its own write and counts as a single entry
            // among the seven outer entries.
            if((err = sub.write(writer)) != MetaIoError.SUCCESS) return err;
            if((err = writer.BeginArray(sub_arr != null ? sub_arr.Count: 0)) != MetaIoError.SUCCESS) return err;
            for(int sub_arr_index = 0; sub_arr != null && sub_arr_index < sub_arr.Count; ++sub_arr_index) {
                if((err = sub_arr[sub_arr_index].write(writer)) != MetaIoError.SUCCESS) return err;
            }
            if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
            if((err = writer.WriteI32(int_field_sub)) != MetaIoError.SUCCESS) return err;

            // Reaching this line means every write succeeded, so err is SUCCESS.
            return err;
        }
        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray(); if(err != MetaIoError.SUCCESS) return err;
            err = readFields(reader); if(err != MetaIoError.SUCCESS) return err;
            err = reader.EndArray(); if(err != MetaIoError.SUCCESS) return err;
            return err;
        }
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            // reset runs before any read so that values from earlier use cannot mix with new data,
            // and so that the lists exist for the Capacity checks below. If a later read fails,
            // the fields already read keep their new values and the rest stay at reset defaults.
            reset();
            if((err = reader.ReadI32(ref int_field)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.int_field', " + err); return err; }
            if((err = reader.BeginArray()) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.int_arr.BeginArray', " + err); return err; }
            {
                int meta_list_count = 0;
                // GetArraySize reports the element count of the array just opened. A failure here
                // is returned without a log line, unlike the element reads.
                err = reader.GetArraySize(ref meta_list_count);
                if(err != MetaIoError.SUCCESS) return err;
                // Capacity is only ever raised. For example, a count of 5 on a list with capacity
                // 0 sets capacity to 5, so the five Adds below do not reallocate; a smaller count
                // leaves capacity unchanged.
                if(int_arr.Capacity < meta_list_count)
                    int_arr.Capacity = meta_list_count;
                // The size value serves only as a countdown, so a count of zero or less reads no
                // elements.
                for(; meta_list_count > 0; --meta_list_count) {
                    Int32 meta_element = 0;
                    if((err = reader.ReadI32(ref meta_element)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.int_arr.[]', " + err); return err; }
                    int_arr.Add(meta_element);
                }
            }
            if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.int_arr.EndArray', " + err); return err; }
            if((err = reader.ReadString(ref str_field)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.str_field', " + err); return err; }
            if((err = reader.BeginArray()) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.str_arr.BeginArray', " + err); return err; }
            {
                int meta_list_count = 0;
                err = reader.GetArraySize(ref meta_list_count);
                if(err != MetaIoError.SUCCESS) return err;
                if(str_arr.Capacity < meta_list_count)
                    str_arr.Capacity = meta_list_count;
                for(; meta_list_count > 0; --meta_list_count) {
                    System.String meta_element = System.String.Empty;
                    if((err = reader.ReadString(ref meta_element)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.str_arr.[]', " + err); return err; }
                    str_arr.Add(meta_element);
                }
            }
            if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.str_arr.EndArray', " + err); return err; }
            if((err = sub.read(reader)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.sub', " + err); return err; }
            if((err = reader.BeginArray()) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.sub_arr.BeginArray', " + err); return err; }
            {
                int meta_list_count = 0;
                err = reader.GetArraySize(ref meta_list_count);
                if(err != MetaIoError.SUCCESS) return err;
                if(sub_arr.Capacity < meta_list_count)
                    sub_arr.Capacity = meta_list_count;
                for(; meta_list_count > 0; --meta_list_count) {
                    // Each element is read into a new instance before it is added, so list entries
                    // never share one object being refilled.
                    MetaTestPODSub meta_element = new MetaTestPODSub();
                    if((err = meta_element.read(reader)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.sub_arr.[]', " + err); return err; }
                    sub_arr.Add(meta_element);
                }
            }
            if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.sub_arr.EndArray', " + err); return err; }
            if((err = reader.ReadI32(ref int_field_sub)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'MetaTestPODChild.int_field_sub', " + err); return err; }
            return err;
        }
        /// <summary>
        /// Must equal the number of top-level entries writeFields emits: int_field, int_arr,
        /// str_field, str_arr, sub, sub_arr and int_field_sub.
        /// </summary>
        public int getFieldsCount() { return 7; }
        #endregion 
        /// <summary>
        /// Builds new lists and fills them element by element rather than sharing other's lists.
        /// Strings are copied by reference, which is enough because strings are immutable.
        /// </summary>
        public void copyFrom(MetaTestPODChild other) {
            // When this instance and other share a list, for example after a plain struct
            // assignment, the reference is dropped first. reset then allocates a new list instead
            // of clearing the shared one, which would empty other's list before the loops below
            // read from it.
            if(int_arr == other.int_arr) int_arr = null;
            if(str_arr == other.str_arr) str_arr = null;
            if(sub_arr == other.sub_arr) sub_arr = null;
            reset();
            int_field = (Int32)other.int_field;
            for(int meta_int_arr_index = 0; other.int_arr != null && meta_int_arr_index < other.int_arr.Count; ++meta_int_arr_index) {
                Int32 meta_element = default(Int32);
                meta_element = (Int32)other.int_arr[meta_int_arr_index];
                int_arr.Add(meta_element);
            }
            str_field = (System.String)other.str_field;
            for(int meta_str_arr_index = 0; other.str_arr != null && meta_str_arr_index < other.str_arr.Count; ++meta_str_arr_index) {
                System.String meta_element = default(System.String);
                meta_element = (System.String)other.str_arr[meta_str_arr_index];
                str_arr.Add(meta_element);
            }
            // sub is copied through its own copyFrom rather than assigned directly.
            sub.copyFrom(other.sub);
            for(int meta_sub_arr_index = 0; other.sub_arr != null && meta_sub_arr_index < other.sub_arr.Count; ++meta_sub_arr_index) {
                MetaTestPODSub meta_element = default(MetaTestPODSub);
                meta_element.copyFrom(other.sub_arr[meta_sub_arr_index]);
                sub_arr.Add(meta_element);
            }
            int_field_sub = (Int32)other.int_field_sub;
        }

    }


}
