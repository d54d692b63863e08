/*
 * Carries one event record of ten unsigned values plus two lists of string and integer parameters.
 * It serializes the record through IDataWriter and IDataReader as a 12-entry array: the ten
 * scalars in order, then each list as a nested array whose elements write and read themselves.
 * reset zeroes the scalars and empties the lists, allocating them if they are null, and readFields
 * relies on it before filling anything. Because this is a struct, copies made by assignment share
 * the two list objects; copyFrom breaks that sharing and rebuilds both lists element by element.
 * All ten scalars are required on read, and any failing step returns its error at once.
 */
using System.Collections.Generic;

namespace game {
    public struct SylaVexEvent : IMetaStruct {
        public uint evnt;
        public uint time_stamp;
        public uint item_id;
        public uint value;
        public uint lvl;
        public uint session;
        public uint energy;
        public uint real;
        public uint bonus;
        public uint moneys;
        /// <summary>
        /// Both lists are null on a default-constructed struct; writeFields treats null as empty,
        /// and reset allocates the lists.
        /// </summary>
        public List<DataStrParam> str_params;
        public List<DataIntParam> int_params;

        public static uint STATIC_CLASS_ID = 55854036;

        public uint CLASS_ID() {
            return 55854036;
        }

        public string CLASS_NAME() {
            return "SylaVexEvent";
        }

        /// <summary>
        /// Clears existing lists instead of replacing them, so any copy of this struct that shares
        /// the same list objects is emptied as well; copyFrom guards against that case before
        /// calling this.
        /// </summary>
        public void reset() {
            this.evnt = 0;
            this.time_stamp = 0;
            this.item_id = 0;
            this.value = 0;
            this.lvl = 0;
            this.session = 0;
            this.energy = 0;
            this.real = 0;
            this.bonus = 0;
            this.moneys = 0;
            if (this.str_params == null) {
                this.str_params = new List<DataStrParam>();
            }
            this.str_params.Clear();
            if (this.int_params == null) {
                this.int_params = new List<DataIntParam>();
            }
            this.int_params.Clear();
        }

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
        /// The order must match readFields: ten scalars, then str_params, then int_params, which
        /// together make the 12 entries that getFieldsCount reports.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;

            err = writer.WriteU32(this.evnt);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.time_stamp);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.item_id);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.value);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.lvl);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.session);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.energy);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.real);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.bonus);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.moneys);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            // A null list is written as an empty nested array of size 0, and the null check in the
            // loop skips it, so the nested array is still present for the reader.
            err = writer.BeginArray(null != this.str_params ? this.str_params.Count : 0);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            // Returns the first element error at once, without calling EndArray.
            for (int iter = 0; null != this.str_params && iter < this.str_params.Count; ++iter) {
                err = this.str_params[iter].write(writer);
                if (MetaIoError.SUCCESS != err) {
                    return err;
                }
            }

            err = writer.EndArray();
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.BeginArray(null != this.int_params ? this.int_params.Count : 0);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            for (int iter = 0; null != this.int_params && iter < this.int_params.Count; ++iter) {
                err = this.int_params[iter].write(writer);
                if (MetaIoError.SUCCESS != err) {
                    return err;
                }
            }

            err = writer.EndArray();
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            return err;
        }


        /// <summary>
        /// Wraps readFields in the outer array. Failures of nested arrays and elements are logged
        /// inside readFields, while failures of the outer BeginArray or EndArray are returned here
        /// without a log message.
        /// </summary>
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

            // reset allocates the lists if needed and empties them, so the Capacity checks and Add
            // calls below work on a non-null, empty list.
            reset();

            err = reader.ReadU32( ref this.evnt);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.evnt', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.time_stamp);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.time_stamp', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.item_id);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.item_id', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.value);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.value', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.lvl);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.lvl', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.session);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.session', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.energy);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.energy', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.real);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.real', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.bonus);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.bonus', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.moneys);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.moneys', " + err);
                return err;
            }

            err = reader.BeginArray();
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.str_params.BeginArray', " + err);
                return err;
            }

            // GetArraySize is called after BeginArray to learn how many elements the nested array
            // holds. For example, with 3 the Capacity is raised to at least 3, and the loop runs
            // with counts 3, 2 and 1, reading three elements.
            int strParamsCnt = 0;
            err = reader.GetArraySize(ref strParamsCnt);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }
            // Capacity is only ever raised here, never lowered, so a list reused across reads
            // keeps its larger buffer.
            if (this.str_params.Capacity < strParamsCnt) {
                this.str_params.Capacity = strParamsCnt;
            }
            // With a count of 0 or less the loop body never runs and the list stays empty. An
            // element that fails to read is not added, and the elements read before it stay in the
            // list.
            for (; strParamsCnt > 0; --strParamsCnt) {
                DataStrParam val = new DataStrParam();
                err = val.read(reader);
                if (MetaIoError.SUCCESS != err) {
                    MetaHelper.LogError("Failed read 'SylaVexEvent.str_params.[]', " + err);
                    return err;
                }
                this.str_params.Add(val);
            }

            err = reader.EndArray();
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.str_params.EndArray', " + err);
                return err;
            }

            err = reader.BeginArray();
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.int_params.BeginArray', " + err);
                return err;
            }

            // The reader reports the size of this nested array. A failure here is returned without
            // a log message, unlike the failures of BeginArray and of the elements.
            int intParamsCnt = 0;
            err = reader.GetArraySize(ref intParamsCnt);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }
            if (this.int_params.Capacity < intParamsCnt) {
                this.int_params.Capacity = intParamsCnt;
            }
            for (; intParamsCnt > 0; --intParamsCnt) {
                DataIntParam val = new DataIntParam();
                err = val.read(reader);
                if (MetaIoError.SUCCESS != err) {
                    MetaHelper.LogError("Failed read 'SylaVexEvent.int_params.[]', " + err);
                    return err;
                }
                this.int_params.Add(val);
            }

            err = reader.EndArray();
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexEvent.int_params.EndArray', " + err);
                return err;
            }

            return err;
            }

            /// <summary>
            /// Ten scalar fields plus the two lists. It must track writeFields, because write
            /// passes this count to BeginArray.
            /// </summary>
            public int getFieldsCount() {
                return 12;
            }
            /// <summary>
            /// Assigns the scalars and copies each list element into a new instance through that
            /// element's own copyFrom, so this and other end up with separate list objects.
            /// </summary>
            public void copyFrom(SylaVexEvent other) {
                // Lists shared with other (a struct copied by assignment) are let go before reset
                // clears them.
                if (this.str_params == other.str_params) {
                    // For example, after b = a, b.str_params and a.str_params are the same List.
                    // Without nulling it, b.copyFrom(a) would let reset clear a's list, and the
                    // copy loop would then find nothing to copy.
                    this.str_params = null;
                }
                if (this.int_params == other.int_params) {
                    this.int_params = null;
                }
                this.reset();
                this.evnt = other.evnt;
                this.time_stamp = other.time_stamp;
                this.item_id = other.item_id;
                this.value = other.value;
                this.lvl = other.lvl;
                this.session = other.session;
                this.energy = other.energy;
                this.real = other.real;
                this.bonus = other.bonus;
                this.moneys = other.moneys;
                // other's lists may be null; in that case the loop is skipped and this list stays
                // empty from reset.
                for (int iter = 0; null != other.str_params && iter < other.str_params.Count; ++iter) {
                    DataStrParam tmp = new DataStrParam();
                    tmp.copyFrom(other.str_params[iter]);
                    this.str_params.Add(tmp);
                }
                for (int iter = 0; null != other.int_params && iter < other.int_params.Count; ++iter) {
                    DataIntParam tmp = new DataIntParam();
                    tmp.copyFrom(other.int_params[iter]);
                    this.int_params.Add(tmp);
                }
            }

        }
    }
