/*
 * Deserializes each class from an IDataReader, mirroring the write layout: read opens the struct's
 * array, readFields consumes the fields in declared order, and read closes the array. Each list is
 * its own nested array whose element count comes from GetArraySize after BeginArray. readFields
 * resets the object first, so reading into a reused instance replaces rather than appends. Any
 * non-success status stops at once and is returned, leaving fields read so far set and the rest at
 * reset values; many failures are also logged with the struct and field name.
 */
namespace game {
    public partial class MetaTestStruct {
        /// <summary>
        /// BeginArray takes no count here, so the number of entries is not checked against
        /// getFieldsCount by this method.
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

        /// <summary>
        /// Reads fields without the enclosing array; the order of reads must match writeFields
        /// exactly, as nothing here looks up a field by name.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            var iores = MetaIoError.SUCCESS;

            // Clears scalars and empties lists, so the Add calls below start from empty lists.
            reset();
            if ((iores = reader.ReadI32(ref this.int_field)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.int_field', " + iores);
                return iores;
            }
            if ((iores = reader.ReadU32(ref this.uint_field)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.uint_field', " + iores);
                return iores;
            }
            if ((iores = reader.ReadString(ref this.str_field)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.str_field', " + iores);
                return iores;
            }
            // The nested object reads its own enclosing array through its read method.
            if ((iores = this.sub_field.read(reader)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.sub_field', " + iores);
                return iores;
            }
            // int_arr is stored as a nested array: BeginArray, size, elements, EndArray.
            if ((iores = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.int_arr.BeginArray', " + iores);
                return iores;
            }
            {
                var len = 0;
                // Failure of the size query is returned without a log line.
                iores = reader.GetArraySize(ref len);
                if (iores != MetaIoError.SUCCESS) {
                    return iores;
                }
                // Counts len down to zero, so a zero or negative size reads no elements; for a
                // size of 3, three ReadI32 calls append three values.
                for (; len > 0; len--) {
                    var val = default(int);
                    if ((iores = reader.ReadI32(ref val)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError("Failed read 'MetaTestStruct.int_arr.[]', " + iores);
                        return iores;
                    }
                    this.int_arr.Add(val);
                }
            }
            if ((iores = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.int_arr.EndArray', " + iores);
                return iores;
            }
            if ((iores = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.uint_arr.BeginArray', " + iores);
                return iores;
            }
            {
                var len = 0;
                iores = reader.GetArraySize(ref len);
                if (iores != MetaIoError.SUCCESS) {
                    return iores;
                }
                for (; len > 0; len--) {
                    var val = default(uint);
                    if ((iores = reader.ReadU32(ref val)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError("Failed read 'MetaTestStruct.uint_arr.[]', " + iores);
                        return iores;
                    }
                    this.uint_arr.Add(val);
                }
            }
            if ((iores = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.uint_arr.EndArray', " + iores);
                return iores;
            }
            if ((iores = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.str_arr.BeginArray', " + iores);
                return iores;
            }
            {
                var len = 0;
                iores = reader.GetArraySize(ref len);
                if (iores != MetaIoError.SUCCESS) {
                    return iores;
                }
                for (; len > 0; len--) {
                    // Each element starts as string.Empty before ReadString fills it by ref.
                    var val = string.Empty;
                    if ((iores = reader.ReadString(ref val)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError("Failed read 'MetaTestStruct.str_arr.[]', " + iores);
                        return iores;
                    }
                    this.str_arr.Add(val);
                }
            }
            if ((iores = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.str_arr.EndArray', " + iores);
                return iores;
            }
            if ((iores = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.sub_arr.BeginArray', " + iores);
                return iores;
            }
            {
                var len = 0;
                iores = reader.GetArraySize(ref len);
                if (iores != MetaIoError.SUCCESS) {
                    return iores;
                }
                for (; len > 0; len--) {
                    // A fresh object per element, so list entries never share one instance.
                    var val = new MetaTestStructSub();
                    if ((iores = val.read(reader)) != MetaIoError.SUCCESS) {
                        MetaHelper.LogError("Failed read 'MetaTestStruct.sub_arr.[]', " + iores);
                        return iores;
                    }
                    this.sub_arr.Add(val);
                }
            }
            if ((iores = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStruct.sub_arr.EndArray', " + iores);
                return iores;
            }
            // Here iores is SUCCESS, since every failure returned earlier.
            return iores;
        }
    }

    public partial class MetaTestStructParent {
        /// <summary>
        /// Used when a parent stands alone; inside a child, its field is read through readFields
        /// instead.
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

        /// <summary>
        /// Reads the single int_parent value; the child's readFields calls this directly so parent
        /// and child fields share one array.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            var iores = MetaIoError.SUCCESS;

            reset();
            if ((iores = reader.ReadI32(ref this.int_parent)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStructParent.int_parent', " + iores);
                return iores;
            }
            return iores;
        }
    }

    public partial class MetaTestStructChild {
        /// <summary>
        /// A child's array holds int_parent then int_child, with no inner array for the parent
        /// part.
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

            // Zeroes both fields; base.readFields then resets and fills only int_parent, so
            // int_child is read after it.
            reset();
            // Base failures were already logged by the base method, so they are returned as is.
            if ((iores = base.readFields(reader)) != MetaIoError.SUCCESS) {
                return iores;
            }
            if ((iores = reader.ReadI32(ref this.int_child)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStructChild.int_child', " + iores);
                return iores;
            }
            return iores;
        }
    }

    public partial class MetaTestStructVirtual {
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
            // all is a nested array whose elements come from MetaHelper.readGeneric rather than
            // from a fixed element type.
            if ((iores = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStructVirtual.all.BeginArray', " + iores);
                return iores;
            }
            {
                var len = 0;
                iores = reader.GetArraySize(ref len);
                if (iores != MetaIoError.SUCCESS) {
                    return iores;
                }
                for (; len > 0; len--) {
                    var val = new MetaTestStructParent();
                    MetaTestStructParent tstv;
                    // readGeneric reports its status through iores by ref and returns the object;
                    // the cast throws InvalidCastException if the object is not a
                    // MetaTestStructParent. A null result or failed status stops the read and
                    // returns iores.
                    if ((tstv = (MetaTestStructParent)MetaHelper.readGeneric(reader, ref iores)) == null || iores != MetaIoError.SUCCESS) {
                        return iores;
                    }
                    val = tstv;
                    // The returned object is added as is, keeping its runtime type.
                    this.all.Add(val);
                }
            }
            // Closing the list array ends readFields; read then closes the struct's own array.
            if ((iores = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'MetaTestStructVirtual.all.EndArray', " + iores);
                return iores;
            }
            return iores;
        }
    }
}
