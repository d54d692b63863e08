/*
 * Holds one dungeon record of eight unsigned 32-bit values and moves it to and from an IDataWriter
 * or IDataReader as a single array. write opens an array sized by getFieldsCount, hands the values
 * to writeFields in declaration order and closes the array. read mirrors this with BeginArray,
 * readFields and EndArray, so the order shared by writeFields and readFields is the layout on both
 * sides. readFields starts from reset, so any field it does not reach keeps its zero default. Only
 * the last value, new_star, may be absent from the input.
 */
namespace game
{
    /// <summary>
    /// A value type, so read, reset and copyFrom change only the instance they run on; calling them
    /// on a copy, such as an element taken out of a collection by value, leaves the stored original
    /// unchanged.
    /// </summary>
    public struct DataDungeon : IMetaStruct
    {
        public uint player_id;
        public uint id;
        public uint difficulty;
        public uint difficults_done;
        public uint collected;
        public uint curr_level;
        public uint start_stamp;
        public uint new_star;

        /// <summary>
        /// Holds the same number that CLASS_ID returns, but CLASS_ID returns its own literal rather
        /// than this field, so the two agree only while both literals match.
        /// </summary>
        public static uint STATIC_CLASS_ID = 253132609u;

        public uint CLASS_ID()
        {
            return 253132609u;
        }

        public string CLASS_NAME()
        {
            return "DataDungeon";
        }

        public void reset() {
            player_id = 0u;
            id = 0u;
            difficulty = 0u;
            difficults_done = 0u;
            collected = 0u;
            curr_level = 0u;
            start_stamp = 0u;
            new_star = 0u;
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError result;
            // The array header carries getFieldsCount, 8, which equals the number of values
            // writeFields emits.
            result = writer.BeginArray(getFieldsCount());
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }
            
            // A failure here returns before EndArray, so the array is left open in the writer.
            result = writeFields(writer);
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }

            // Reached only when the header and all eight values were written; EndArray's result
            // becomes write's result.
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError result = MetaIoError.SUCCESS;
            // Values go out in declaration order and the first non-SUCCESS code is returned at
            // once; values already passed to the writer are not undone here.
            if ((result = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(difficulty)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(difficults_done)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(collected)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(curr_level)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(start_stamp)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(new_star)) != MetaIoError.SUCCESS) {
                return result;
            }

            return result;
        }

        public MetaIoError read(IDataReader reader) {
            MetaIoError result = MetaIoError.SUCCESS;
            // Any failure in BeginArray or readFields returns before EndArray is called.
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

            // Also runs after an absent new_star, because readFields reports that case as SUCCESS.
            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }

            return result;
        }

        public MetaIoError readFields(IDataReader reader) {
            // Resets first, so fields the sequence does not reach hold 0 instead of values left
            // over from an earlier read into the same instance.
            reset();
            MetaIoError result = MetaIoError.SUCCESS;
            // The first seven values are required: any error, DATA_MISSING included, is logged and
            // returned, leaving the later fields at 0.
            if ((result = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataDungeon.player_id', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataDungeon.id', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref difficulty)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataDungeon.difficulty', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref difficults_done)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataDungeon.difficults_done', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref collected)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataDungeon.collected', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref curr_level)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataDungeon.curr_level', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref start_stamp)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataDungeon.start_stamp', " + result);
                return result;
            }
            // new_star is the only optional field. DATA_MISSING here becomes a warning and
            // SUCCESS, leaving new_star at 0 from reset, so an array holding just the first seven
            // values still reads successfully.
            if ((result = reader.ReadU32(ref new_star)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataDungeon.new_star'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataDungeon.new_star', " + result);
                return result;
            }

            return result;
        }

        public int getFieldsCount() {
            // Eight, one for each value in writeFields and readFields.
            return 8;
        }

        public void copyFrom(DataDungeon other) {
            // The reset has no lasting effect, because all eight fields are then assigned from
            // other, which arrives as a by-value copy.
            reset();
            player_id = other.player_id;
            id = other.id;
            difficulty = other.difficulty;
            difficults_done = other.difficults_done;
            collected = other.collected;
            curr_level = other.curr_level;
            start_stamp = other.start_stamp;
            new_star = other.new_star;
        }

        public uint getPrimaryId()
        {
            // The key is id, not player_id.
            return id;
        }
    }
}
