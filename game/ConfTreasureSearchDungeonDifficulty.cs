/*
 * Holds a treasure-search dungeon difficulty record: a nested ConfStockPrice cost plus three
 * unsigned counters, moved through IDataWriter/IDataReader as one array. write and read wrap
 * writeFields and readFields in a BeginArray/EndArray pair sized by getFieldsCount. The field
 * order is play_cost, rooms_count, lockbox, level, and both field methods must keep it. readFields
 * and copyFrom reset first, so fields after a failed step hold defaults.
 */
using System;

namespace game
{

    public class ConfTreasureSearchDungeonDifficulty : IMetaStruct
    {

        /// <summary>
        /// Serialized through its own write/read; it is dereferenced without a null check, so reset
        /// recreates it if it was set to null.
        /// </summary>
        public ConfStockPrice play_cost = new ConfStockPrice();
        public UInt32 rooms_count;
        public UInt32 lockbox;
        public UInt32 level;
        /// <summary>
        /// Holds the same number CLASS_ID returns; it is static but not readonly.
        /// </summary>
        public static UInt32 STATIC_CLASS_ID = 212313886;
        #region IMetaStruct implementation
        public UInt32 CLASS_ID() { return 212313886; }
        public String CLASS_NAME() { return "ConfTreasureSearchDungeonDifficulty"; }
        // ------------------------------------------------------------------------
        #region Constructor, copy constructor and reset
        public ConfTreasureSearchDungeonDifficulty()
        {
        }

        /// <summary>
        /// Recreates play_cost if null before resetting it, so the read and copy paths can use it
        /// immediately afterward.
        /// </summary>
        public void reset()
        {
            if (this.play_cost == null) this.play_cost = new ConfStockPrice();
            play_cost.reset();
            rooms_count = 0;
            lockbox = 0;
            level = 0;
        }
        #endregion
        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region object I/O
        // ------------------------------------------------------------------------
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError result;
            // Declares 4 entries; play_cost counts as one entry even though it has fields of its
            // own.
            result = writer.BeginArray(getFieldsCount());
            if (result != MetaIoError.SUCCESS) return result;

            result = this.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;

            return writer.EndArray();
        }

        /// <summary>
        /// Writes the fields with no enclosing array, in the order readFields reads them.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;

            // A failure inside the nested price write stops the rest of this record from being
            // written.
            result = play_cost.write(writer);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(rooms_count);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(lockbox);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(level);
            if (result != MetaIoError.SUCCESS) return result;

            return result;
        }
        // ------------------------------------------------------------------------
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if (result != MetaIoError.SUCCESS) return result;

            result = this.readFields(reader);
            if (result != MetaIoError.SUCCESS) return result;

            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS) return result;

            return result;
        }
        // ------------------------------------------------------------------------
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // Resets first so that any field left unread after an early failure holds its default.
            this.reset();

            // Reads into the play_cost instance that reset kept or recreated.
            result = play_cost.read(reader);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTreasureSearchDungeonDifficulty.play_cost', " + result);
                return result;
            }

            result = reader.ReadU32(ref rooms_count);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTreasureSearchDungeonDifficulty.rooms_count', " + result);
                return result;
            }

            result = reader.ReadU32(ref lockbox);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTreasureSearchDungeonDifficulty.lockbox', " + result);
                return result;
            }

            result = reader.ReadU32(ref level);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTreasureSearchDungeonDifficulty.level', " + result);
                return result;
            }

            return result;
        }
        /// <summary>
        /// Must match the number of top-level entries writeFields emits; update it together with
        /// both field methods.
        /// </summary>
        public Int32 getFieldsCount()
        {
            return 4;
        }
        #endregion
        #endregion
        // ------------------------------------------------------------------------
        public void copyFrom(ConfTreasureSearchDungeonDifficulty other)
        {
            // The reset ensures play_cost is non-null before copying into it; other must not be
            // null.
            reset();

            // Uses ConfStockPrice.copyFrom, so this object keeps its own play_cost instance
            // instead of sharing the source's.
            this.play_cost.copyFrom(other.play_cost);
            this.rooms_count = other.rooms_count;
            this.lockbox = other.lockbox;
            this.level = other.level;
        }
    }
}
