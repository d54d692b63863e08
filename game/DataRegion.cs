/*
 * Holds a region record made only of player_id and id, and moves it through IDataWriter and
 * IDataReader as a two-element array. write and read wrap writeFields and readFields in BeginArray
 * and EndArray. Both values are required when reading, and readFields starts from reset, so a
 * failed read leaves the unread fields at 0.
 */
namespace game
{
    /// <summary>
    /// A value type, so read, reset and copyFrom act only on the instance they are called on.
    /// </summary>
    public struct DataRegion : IMetaStruct
    {
        public uint player_id;
        public uint id;

        /// <summary>
        /// Same number as CLASS_ID's literal; the two agree only while both are kept equal.
        /// </summary>
        public static uint STATIC_CLASS_ID = 51697555u;

        public uint CLASS_ID()
        {
            return 51697555u;
        }

        public string CLASS_NAME()
        {
            return "DataRegion";
        }

        public void reset() {
            player_id = 0u;
            id = 0u;
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError result;
            // The header count is 2, matching the two write calls in writeFields.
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
            // Writes player_id then id; the first non-SUCCESS code is returned at once.
            if ((result = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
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
            // Resets first, then reads both values as required: any failure, DATA_MISSING
            // included, is logged and returned.
            reset();
            MetaIoError result = MetaIoError.SUCCESS;
            if ((result = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataRegion.player_id', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataRegion.id', " + result);
                return result;
            }

            return result;
        }

        public int getFieldsCount() {
            // Two values: player_id and id.
            return 2;
        }

        public void copyFrom(DataRegion other) {
            reset();
            player_id = other.player_id;
            id = other.id;
        }

        public uint getPrimaryId()
        {
            // The key is id, not player_id.
            return id;
        }
    }
}
