/*
 * Holds two strings and two unsigned values and serializes them through IDataWriter and
 * IDataReader as a four-entry array in the order id, return_day, reg_time, referal. write and read
 * wrap writeFields and readFields in that array. readFields resets first, then requires every
 * field, logging and returning the first failure. Because C# strings are immutable, copyFrom can
 * copy them by reference.
 */
namespace game {
    public struct SylaVexSession : IMetaStruct {
        public string id;
        public uint return_day;
        public uint reg_time;
        public string referal;

        public static uint STATIC_CLASS_ID = 190209583;

        public uint CLASS_ID() {
            return 190209583;
        }

        public string CLASS_NAME() {
            return "SylaVexSession";
        }

        /// <summary>
        /// The strings start as string.Empty rather than null, so a session that is reset and then
        /// written passes non-null strings to WriteString.
        /// </summary>
        public void reset() {
            this.id = string.Empty;
            this.return_day = 0;
            this.reg_time = 0;
            this.referal = string.Empty;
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
        /// Strings and numbers alternate in this order, and readFields must call ReadString and
        /// ReadU32 in the same positions.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;

            err = writer.WriteString(this.id);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.return_day);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteU32(this.reg_time);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = writer.WriteString(this.referal);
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

            // If a read fails part-way, the fields not yet read keep their reset values. For
            // example, a failure on reg_time leaves reg_time at 0 and referal empty, while id and
            // return_day are already filled.
            reset();

            err = reader.ReadString( ref this.id);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexSession.id', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.return_day);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexSession.return_day', " + err);
                return err;
            }

            err = reader.ReadU32( ref this.reg_time);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexSession.reg_time', " + err);
                return err;
            }

            // referal is required like the other fields; a missing value returns its error rather
            // than SUCCESS.
            err = reader.ReadString( ref this.referal);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexSession.referal', " + err);
                return err;
            }

            return err;
            }

            public int getFieldsCount() {
                return 4;
            }
            /// <summary>
            /// Plain assignment is enough here because the fields are strings and value types;
            /// there are no lists to separate as in SylaVexEvent.
            /// </summary>
            public void copyFrom(SylaVexSession other) {
                this.reset();
                this.id = other.id;
                this.return_day = other.return_day;
                this.reg_time = other.reg_time;
                this.referal = other.referal;
            }

        }
    }
