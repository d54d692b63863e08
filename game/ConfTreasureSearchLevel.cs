/*
 * Wraps a single list of unsigned values so it can be stored as a record of its own. write
 * produces an outer array with one entry, and that entry is the inner levels array, so the stream
 * holds an array nested in an array. readFields resets the list before filling it, and copyFrom
 * does the same before appending, so neither path adds onto earlier contents. Every I/O step
 * returns the first result that is not MetaIoError.SUCCESS.
 */
using System;

namespace game
{

    public class ConfTreasureSearchLevel : IMetaStruct
    {

        /// <summary>
        /// Kept non-null by reset; writeFields also tolerates null and writes it as an empty inner
        /// array.
        /// </summary>
        public System.Collections.Generic.List<UInt32> levels = new System.Collections.Generic.List<UInt32>();
        public static UInt32 STATIC_CLASS_ID = 205660599;
        #region IMetaStruct implementation
        public UInt32 CLASS_ID() { return 205660599; }
        public String CLASS_NAME() { return "ConfTreasureSearchLevel"; }
        // ------------------------------------------------------------------------
        #region Constructor, copy constructor and reset
        public ConfTreasureSearchLevel()
        {
        }

        /// <summary>
        /// Reuses the existing list when there is one, so its capacity survives for the next read.
        /// </summary>
        public void reset()
        {
            if (this.levels == null) this.levels = new System.Collections.Generic.List<UInt32>();
            else levels.Clear();
        }
        #endregion
        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region object I/O
        // ------------------------------------------------------------------------
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError result;
            // The outer count is 1 because the only field is the levels array, which is written as
            // one inner array.
            result = writer.BeginArray(getFieldsCount());
            if (result != MetaIoError.SUCCESS) return result;

            result = this.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;

            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;

            // The element count is written before the values; a null list gives 0, so a reader
            // sees an empty but valid array.
            result = writer.BeginArray(this.levels != null ? this.levels.Count : 0);
            if (result != MetaIoError.SUCCESS) return result;

            // Rechecks null on every pass, so a null list writes no elements and matches the zero
            // count above.
            for (int idx = 0; this.levels != null && idx < this.levels.Count; idx++)
            {
                result = writer.WriteU32(this.levels[idx]);
                if (result != MetaIoError.SUCCESS) return result;
            }

            result = writer.EndArray();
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
            // The list must be empty before the loop, or a reused object would keep the old levels
            // ahead of the new ones.
            this.reset();

            result = reader.BeginArray();
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTreasureSearchLevel.levels.BeginArray', " + result);
                return result;
            }
            Int32 levelsCount = 0;
            // Reads the element count of the inner array; a failure here is returned without a log
            // message.
            result = reader.GetArraySize(ref levelsCount);
            if (result != MetaIoError.SUCCESS) return result;

            // Pre-sizing avoids repeated growth; with a count of 4 the capacity becomes at least
            // 4, and four values are then read.
            if (levels.Capacity < levelsCount)
                levels.Capacity = levelsCount;

            // Counts down to zero, so a zero or negative size reads nothing and goes straight to
            // EndArray.
            while (levelsCount > 0)
            {
                UInt32 levelsTemp = 0;
                result = reader.ReadU32(ref levelsTemp);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfTreasureSearchLevel.levels.[]', " + result);
                    return result;
                }
                levels.Add(levelsTemp);
                levelsCount--;
            }
            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfTreasureSearchLevel.levels.EndArray', " + result);
                return result;
            }

            return result;
        }
        /// <summary>
        /// Must equal the single top-level entry that writeFields writes.
        /// </summary>
        public Int32 getFieldsCount()
        {
            return 1;
        }
        #endregion
        #endregion
        // ------------------------------------------------------------------------
        public void copyFrom(ConfTreasureSearchLevel other)
        {
            // Clears the list so the copy holds exactly the source's elements; other must not be
            // null.
            reset();

            // A null source list leaves this list empty.
            for (int idx = 0; other.levels != null && idx < other.levels.Count; idx++)
            {
                this.levels.Add(other.levels[idx]);
            }
        }
    }
}
