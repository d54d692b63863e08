/*
 * Serializes the two structs in the same nested array layout as the class writers: an outer array
 * sized by getFieldsCount, fields in declared order, each list as an inner array sized by its
 * Count. The first failing writer call's status is returned at once.
 */
namespace game {
    public partial struct MetaTestPODSub {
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

            if ((iores = writer.WriteI32(int_field)) != MetaIoError.SUCCESS) {
                return iores;
            }
            return iores;
        }
    }

    public partial struct MetaTestPOD {
        public MetaIoError write(IDataWriter writer) {
            // Outer array size is 6 for this struct: int_field, int_arr, str_field, str_arr, sub,
            // sub_arr.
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

            if ((iores = writer.WriteI32(int_field)) != MetaIoError.SUCCESS) {
                return iores;
            }
            // A null list, as in a default MetaTestPOD that was never reset, is written as an
            // empty array of size 0.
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
            // str_field is written between the two lists, the order readFields expects.
            if ((iores = writer.WriteString(str_field)) != MetaIoError.SUCCESS) {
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
            // sub is written as its own one-entry array nested in this struct's array.
            if ((iores = sub.write(writer)) != MetaIoError.SUCCESS) {
                return iores;
            }
            if ((iores = writer.BeginArray(sub_arr != null ? sub_arr.Count : 0)) != MetaIoError.SUCCESS) {
                return iores;
            }
            for (var i = 0; sub_arr != null && i < sub_arr.Count; ++i) {
                // The list indexer returns a copy of the element, which is enough because write
                // only reads its fields.
                if ((iores = sub_arr[i].write(writer)) != MetaIoError.SUCCESS) {
                    return iores;
                }
            }
            if ((iores = writer.EndArray()) != MetaIoError.SUCCESS) {
                return iores;
            }
            // Every write and array boundary succeeded to reach here.
            return iores;
        }
    }
}
