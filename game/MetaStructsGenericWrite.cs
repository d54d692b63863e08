/*
 * Serializes each class to an IDataWriter as nested arrays: write opens an array sized by
 * getFieldsCount, writeFields emits the fields in declared order, and write closes it. Each list
 * becomes its own array sized by its Count, and nested objects write their own enclosed arrays.
 * The first non-success status is returned at once with nothing logged, so the output may end part
 * way. Field order and counts here must stay in step with readFields and getFieldsCount.
 */
namespace game {
    public partial class MetaTestStruct {
        public MetaIoError write(IDataWriter writer) {
            // The count is this struct's entry count, 8 here: four single fields and four lists.
            MetaIoError iores = writer.BeginArray(getFieldsCount());
            if (iores != MetaIoError.SUCCESS)
                return iores;

            iores = writeFields(writer);
            if (iores != MetaIoError.SUCCESS)
                return iores;

            // EndArray's status is the result once the fields were written.
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer) {
            var iores = MetaIoError.SUCCESS;

            if ((iores = writer.WriteI32(int_field)) != MetaIoError.SUCCESS) {
                return iores;
            }
            if ((iores = writer.WriteU32(uint_field)) != MetaIoError.SUCCESS) {
                return iores;
            }
            if ((iores = writer.WriteString(str_field)) != MetaIoError.SUCCESS) {
                return iores;
            }
            // sub_field writes its own array of entries inside this one.
            if ((iores = sub_field.write(writer)) != MetaIoError.SUCCESS) {
                return iores;
            }
            // A null list is written as an empty array: size 0 and the guarded loop writes
            // nothing, which reads back as an empty list.
            if ((iores = writer.BeginArray(int_arr != null ? int_arr.Count : 0)) != MetaIoError.SUCCESS) {
                return iores;
            }
            for (var i = 0; int_arr != null && i < int_arr.Count; ++i) {
                if ((iores = writer.WriteI32(int_arr[i])) != MetaIoError.SUCCESS) {
                    return iores;
                }
            }
            if ((iores = writer.EndArray()) != MetaIoError.SUCCESS) {
                return iores;
            }
            if ((iores = writer.BeginArray(uint_arr != null ? uint_arr.Count : 0)) != MetaIoError.SUCCESS) {
                return iores;
            }
            for (var i = 0; uint_arr != null && i < uint_arr.Count; ++i) {
                if ((iores = writer.WriteU32(uint_arr[i])) != MetaIoError.SUCCESS) {
                    return iores;
                }
            }
            if ((iores = writer.EndArray()) != MetaIoError.SUCCESS) {
                return iores;
            }
            if ((iores = writer.BeginArray(str_arr != null ? str_arr.Count : 0)) != MetaIoError.SUCCESS) {
                return iores;
            }
            for (var i = 0; str_arr != null && i < str_arr.Count; ++i) {
                if ((iores = writer.WriteString(str_arr[i])) != MetaIoError.SUCCESS) {
                    return iores;
                }
            }
            if ((iores = writer.EndArray()) != MetaIoError.SUCCESS) {
                return iores;
            }
            if ((iores = writer.BeginArray(sub_arr != null ? sub_arr.Count : 0)) != MetaIoError.SUCCESS) {
                return iores;
            }
            // Each element adds a nested array, so sub_arr with two elements yields an outer array
            // of size 2 holding two inner arrays.
            for (var i = 0; sub_arr != null && i < sub_arr.Count; ++i) {
                if ((iores = sub_arr[i].write(writer)) != MetaIoError.SUCCESS) {
                    return iores;
                }
            }
            if ((iores = writer.EndArray()) != MetaIoError.SUCCESS) {
                return iores;
            }
            // Reaching here means every step succeeded.
            return iores;
        }
    }

    public partial class MetaTestStructParent {
        /// <summary>
        /// Writes a one-entry array; a child writes its own two-entry array instead of nesting this
        /// one.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError iores = writer.BeginArray(getFieldsCount());
            if (iores != MetaIoError.SUCCESS)
                return iores;

            iores = writeFields(writer);
            if (iores != MetaIoError.SUCCESS)
                return iores;

            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer) {
            var iores = MetaIoError.SUCCESS;

            if ((iores = writer.WriteI32(int_parent)) != MetaIoError.SUCCESS) {
                return iores;
            }
            return iores;
        }
    }

    public partial class MetaTestStructChild {
        public MetaIoError write(IDataWriter writer) {
            MetaIoError iores = writer.BeginArray(getFieldsCount());
            if (iores != MetaIoError.SUCCESS)
                return iores;

            iores = writeFields(writer);
            if (iores != MetaIoError.SUCCESS)
                return iores;

            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer) {
            var iores = MetaIoError.SUCCESS;

            // Calls base.writeFields, not base.write, so int_parent sits flat in the child's own
            // two-entry array: int_parent, then int_child.
            if ((iores = base.writeFields(writer)) != MetaIoError.SUCCESS) {
                return iores;
            }
            if ((iores = writer.WriteI32(int_child)) != MetaIoError.SUCCESS) {
                return iores;
            }
            return iores;
        }
    }

    public partial class MetaTestStructVirtual {
        public MetaIoError write(IDataWriter writer) {
            MetaIoError iores = writer.BeginArray(getFieldsCount());
            if (iores != MetaIoError.SUCCESS)
                return iores;

            iores = writeFields(writer);
            if (iores != MetaIoError.SUCCESS)
                return iores;

            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer) {
            var iores = MetaIoError.SUCCESS;

            // The list array's size is the element count; each element is handed to
            // MetaHelper.writeGeneric as is, and readFields reads it back with
            // MetaHelper.readGeneric, so the two helpers must agree on the element layout.
            if ((iores = writer.BeginArray(all != null ? all.Count : 0)) != MetaIoError.SUCCESS) {
                return iores;
            }
            for (var i = 0; all != null && i < all.Count; ++i) {
                if ((iores = MetaHelper.writeGeneric(writer, all[i])) != MetaIoError.SUCCESS) {
                    return iores;
                }
            }
            if ((iores = writer.EndArray()) != MetaIoError.SUCCESS) {
                return iores;
            }
            return iores;
        }
    }
}
