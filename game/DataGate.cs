/*
 * Holds a gate record of two unsigned 32-bit ids and one opened byte, and moves it through
 * IDataWriter and IDataReader as a three-element array. write and read wrap writeFields and
 * readFields in BeginArray and EndArray, and those two methods share one order: player_id, id,
 * opened. Every value is required when reading, and readFields starts from reset, so a failed read
 * leaves the unread fields at 0.
 */
namespace game
{
    public struct DataGate : IMetaStruct
    {
        public uint player_id;
        public uint id;
        public byte opened;

        /// <summary>
        /// Same number as CLASS_ID's literal; the two agree only while both are kept equal.
        /// </summary>
        public static uint STATIC_CLASS_ID = 143175091u;

        public uint CLASS_ID()
        {
            return 143175091u;
        }

        public string CLASS_NAME()
        {
            return "DataGate";
        }

        public void reset() {
            player_id = 0u;
            id = 0u;
            // opened is a byte, not a bool, and is written and read with the 8-bit calls.
            opened = (byte)0;
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError result;
            // The header count is 3, matching the three write calls in writeFields.
            result = writer.BeginArray(getFieldsCount());
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }
            
            result = writeFields(writer);
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }

            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError result = MetaIoError.SUCCESS;
            // The first non-SUCCESS code is returned at once; earlier values stay in the writer.
            if ((result = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
                return result;
            }
            // opened goes out through WriteU8, matching the ReadU8 that readFields uses at the
            // same position.
            if ((result = writer.WriteU8(opened)) != MetaIoError.SUCCESS) {
                return result;
            }

            return result;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError result = MetaIoError.SUCCESS;
            // Any failure returns before EndArray is called.
            result = reader.BeginArray();
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }

            result = readFields(reader);
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }

            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }

            return result;
        }

        public MetaIoError readFields(IDataReader reader) {
            // Every field is required: any failure, DATA_MISSING included, is logged and returned,
            // and the fields after it keep their reset values.
            reset();
            MetaIoError result = MetaIoError.SUCCESS;
            if ((result = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataGate.player_id', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataGate.id', " + result);
                return result;
            }
            if ((result = reader.ReadU8(ref opened)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataGate.opened', " + result);
                return result;
            }

            return result;
        }

        public int getFieldsCount() {
            // Three values: player_id, id and opened.
            return 3;
        }

        public void copyFrom(DataGate other) {
            // All three fields are assigned from other after the reset, so the result equals
            // other.
            reset();
            player_id = other.player_id;
            id = other.id;
            opened = other.opened;
        }

        public uint getPrimaryId()
        {
            // The key is id, not player_id.
            return id;
        }
    }
}
