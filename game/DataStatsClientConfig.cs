/*
 * Holds four numbers and moves them to and from an IDataWriter or IDataReader as one array, one
 * entry per field in declaration order. write opens an array sized by getFieldsCount, lets
 * writeFields emit the values and then closes it; read does the same around readFields. readFields
 * calls reset first, so any field it does not read stays zero. The last two values are optional on
 * read, so data holding only the first two still loads. copyFrom copies another instance field by
 * field.
 */
namespace game {
    public class DataStatsClientConfig : IMetaStruct {
        /// <summary>
        /// This is the only field written and read with the signed 32-bit calls (WriteI32/ReadI32);
        /// the other three use the unsigned calls, so changing a field's type means changing both
        /// calls.
        /// </summary>
        public int server_offset;
        public uint reg_stamp;
        public uint last_level;
        public uint last_stamp;

        /// <summary>
        /// Holds the same number CLASS_ID returns, so the id can be read without an instance; the
        /// two numbers have to stay equal.
        /// </summary>
        public static uint STATIC_CLASS_ID = 3487877;

        public uint CLASS_ID() {
            return 3487877;
        }

        public string CLASS_NAME() {
            return "DataStatsClientConfig";
        }

        public void reset() {
            this.server_offset = 0;
            this.reg_stamp = 0;
            this.last_level = 0;
            this.last_stamp = 0;
        }

        /// <summary>
        /// Stops at the first non-SUCCESS result from BeginArray or writeFields and returns it,
        /// without calling EndArray.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writeFields(writer);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            return writer.EndArray();
        }

        /// <summary>
        /// The write order here is the data layout and must match readFields exactly; reordering
        /// the writes would shift every later value when it is read back.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;

            err = writer.WriteI32(this.server_offset);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.reg_stamp);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.last_level);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.last_stamp);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            return err;
        }


        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;

            err = reader.BeginArray();
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = readFields(reader);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = reader.EndArray();
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            return err;
        }


        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;

            // Zeroing first means that a DATA_MISSING return below leaves the skipped optional
            // fields at 0 rather than at values left from an earlier read.
            reset();

            err = reader.ReadI32( ref this.server_offset);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'DataStatsClientConfig.server_offset', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.reg_stamp);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'DataStatsClientConfig.reg_stamp', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.last_level);
            if (MetaIoError.SUCCESS != err) {
                // last_level is optional. If it is missing, readFields stops with SUCCESS and does
                // not try last_stamp, so for an array holding only two values both stay 0 from
                // reset.
                if (MetaIoError.DATA_MISSING == err) {
                    MetaHelper.LogWarn("Missing optional field'DataStatsClientConfig.last_level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataStatsClientConfig.last_level', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.last_stamp);
            if (MetaIoError.SUCCESS != err) {
                if (MetaIoError.DATA_MISSING == err) {
                    MetaHelper.LogWarn("Missing optional field'DataStatsClientConfig.last_stamp'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataStatsClientConfig.last_stamp', " + err);
                return err;
            }

            return err;
            }

            /// <summary>
            /// Must equal the number of values writeFields emits (4), because write announces this
            /// count in BeginArray.
            /// </summary>
            public int getFieldsCount() {
                return 4;
            }
            public void copyFrom(DataStatsClientConfig other) {
                this.reset();
                this.server_offset = other.server_offset;
                this.reg_stamp = other.reg_stamp;
                this.last_level = other.last_level;
                this.last_stamp = other.last_stamp;
            }

        }
    }
