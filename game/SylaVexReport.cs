/*
 * Pairs a SylaVexSession with a SylaVexEvent and serializes them as a two-entry array, session
 * first, each nested in its own array through its own write and read. reset replaces both parts
 * with fresh instances, and readFields and copyFrom rely on that before filling them.
 */
namespace game {
    public struct SylaVexReport : IMetaStruct {
        public SylaVexSession session;
        public SylaVexEvent evnt;

        public static uint STATIC_CLASS_ID = 226209099;

        public uint CLASS_ID() {
            return 226209099;
        }

        public string CLASS_NAME() {
            return "SylaVexReport";
        }

        /// <summary>
        /// Assigning new structs means evnt gets new list objects from its reset, so lists shared
        /// with an earlier copy of this report are not cleared.
        /// </summary>
        public void reset() {
            this.session = new SylaVexSession();
            this.session.reset();
            this.evnt = new SylaVexEvent();
            this.evnt.reset();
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
        /// The session must come before the event, as in readFields; if writing the session fails,
        /// the event is not written.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;

            err = this.session.write(writer);
            if (MetaIoError.SUCCESS != err) {
                return err;
            }

            err = this.evnt.write(writer);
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

            reset();

            err = this.session.read(reader);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexReport.session', " + err);
                return err;
            }

            err = this.evnt.read(reader);
            if (MetaIoError.SUCCESS != err) {
                MetaHelper.LogError("Failed read 'SylaVexReport.evnt', " + err);
                return err;
            }

            return err;
            }

            /// <summary>
            /// One entry for each nested struct; write passes this count to BeginArray.
            /// </summary>
            public int getFieldsCount() {
                return 2;
            }
            /// <summary>
            /// reset has just given evnt its own lists, so evnt.copyFrom fills them from other's
            /// event without touching other's lists.
            /// </summary>
            public void copyFrom(SylaVexReport other) {
                this.reset();
                this.session.copyFrom(other.session);
                this.evnt.copyFrom(other.evnt);
            }

        }
    }
