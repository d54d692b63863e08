/*
 * Deserializes the two structs from an IDataReader in the layout write produces: read wraps
 * readFields in the struct's array, lists are nested arrays sized by GetArraySize, and reads
 * follow writeFields order. Because these are structs, read changes the storage it is called on;
 * called on a copy, such as a List element returned by its indexer, the result is lost. On failure
 * the status is returned at once and fields read so far stay set.
 */
namespace game {
    public partial struct MetaTestPODSub {
        /// <summary>
        /// Used both for the sub field and for each sub_arr element, each with its own one-entry
        /// array.
        /// </summary>
        public MetaIoError read(IDataReader reader) {
            MetaIoError iores = MetaIoError.SUCCESS;

            iores = reader.BeginArray();
            if (iores != MetaIoError.SUCCESS)
                return iores;

            iores = readFields(reader);
            if (iores != MetaIoError.SUCCESS)
                return iores;

            iores = reader.EndArray();
            if (iores != MetaIoError.SUCCESS)
                return iores;

            return iores;
        }

        public MetaIoError readFields(IDataReader reader) {
            var iores = MetaIoError.SUCCESS;

            reset();
            if ((iores = reader.ReadI32(ref this.int_field)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestPODSub.int_field', " + iores);
                return iores;
            }
            return iores;
        }
    }

    public partial struct MetaTestPOD {
        /// <summary>
        /// The struct's array holds six entries, per getFieldsCount, but read does not pass or
        /// check that count.
        /// </summary>
        public MetaIoError read(IDataReader reader) {
            MetaIoError iores = MetaIoError.SUCCESS;

            iores = reader.BeginArray();
            if (iores != MetaIoError.SUCCESS)
                return iores;

            iores = readFields(reader);
            if (iores != MetaIoError.SUCCESS)
                return iores;

            iores = reader.EndArray();
            if (iores != MetaIoError.SUCCESS)
                return iores;

            return iores;
        }

        public MetaIoError readFields(IDataReader reader) {
            var iores = MetaIoError.SUCCESS;

            // reset creates any null list, which a default MetaTestPOD has, so the Add calls below
            // do not meet null.
            reset();
            if ((iores = reader.ReadI32(ref this.int_field)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestPOD.int_field', " + iores);
                return iores;
            }
            if ((iores = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestPOD.int_arr.BeginArray', " + iores);
                return iores;
            }
            {
                var len = 0;
                // Failure of the size query is returned without a log line.
                iores = reader.GetArraySize(ref len);
                if (iores != MetaIoError.SUCCESS) {
                    return iores;
                }
                // Counts len down; for a size of 2, two values are read and appended, and a size
                // of 0 leaves int_arr empty.
                for (; len > 0; len--) {
                    var val = default(int);
                    if ((iores = reader.ReadI32(ref val)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError("Failed read 'MetaTestPOD.int_arr.[]', " + iores);
                        return iores;
                    }
                    this.int_arr.Add(val);
                }
            }
            if ((iores = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestPOD.int_arr.EndArray', " + iores);
                return iores;
            }
            // The string comes between int_arr and str_arr, matching writeFields; reordering one
            // side without the other shifts every later field.
            if ((iores = reader.ReadString(ref this.str_field)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestPOD.str_field', " + iores);
                return iores;
            }
            if ((iores = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestPOD.str_arr.BeginArray', " + iores);
                return iores;
            }
            {
                var len = 0;
                iores = reader.GetArraySize(ref len);
                if (iores != MetaIoError.SUCCESS) {
                    return iores;
                }
                for (; len > 0; len--) {
                    // string.Empty is only the starting value handed to ReadString by ref.
                    var val = string.Empty;
                    if ((iores = reader.ReadString(ref val)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError("Failed read 'MetaTestPOD.str_arr.[]', " + iores);
                        return iores;
                    }
                    this.str_arr.Add(val);
                }
            }
            if ((iores = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestPOD.str_arr.EndArray', " + iores);
                return iores;
            }
            // this.sub is a field, so read fills it in place rather than a copy.
            if ((iores = this.sub.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestPOD.sub', " + iores);
                return iores;
            }
            if ((iores = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestPOD.sub_arr.BeginArray', " + iores);
                return iores;
            }
            {
                var len = 0;
                iores = reader.GetArraySize(ref len);
                if (iores != MetaIoError.SUCCESS) {
                    return iores;
                }
                for (; len > 0; len--) {
                    // read fills the local val; Add then stores a copy of it in the list, so the
                    // local is filled fully before being added.
                    var val = default(MetaTestPODSub);
                    if ((iores = val.read(reader)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError("Failed read 'MetaTestPOD.sub_arr.[]', " + iores);
                        return iores;
                    }
                    this.sub_arr.Add(val);
                }
            }
            if ((iores = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestPOD.sub_arr.EndArray', " + iores);
                return iores;
            }
            // Here iores is SUCCESS, since every failure returned earlier.
            return iores;
        }
    }
}
