/*
 * Holds one dungeon record and moves it to and from a nested-array stream through IDataWriter and
 * IDataReader. write opens one array sized by getFieldsCount and lets writeFields fill it, with
 * the ProtoBaseDungeon fields first. read and readFields follow the same path in the same order.
 * readFields and copyFrom both call reset first and then append to the difficulty list, so the
 * list must exist and be empty before anything is added. Each I/O step stops at the first
 * non-SUCCESS result and returns it.
 */
using System;

namespace game
{

    /// <summary>
    /// A dungeon with a list of difficulty tiers. Its stream layout is the ProtoBaseDungeon fields,
    /// then the difficulty array, then stars_required.
    /// </summary>
    public class ProtoDungeon : ProtoBaseDungeon, IMetaStruct
    {
        /// <summary>
        /// After reset, readFields or copyFrom this is never null, because each of them creates the
        /// list when it is missing. A list set to null from outside is still written as an empty
        /// array.
        /// </summary>
        public System.Collections.Generic.List<ConfDungeonDifficulty> difficulty = new System.Collections.Generic.List<ConfDungeonDifficulty>();
        public UInt32 stars_required;
        /// <summary>
        /// Must stay equal to the value returned by CLASS_ID.
        /// </summary>
        public static new UInt32 STATIC_CLASS_ID = 144961808;
        #region IMetaStruct implementation
        /// <summary>
        /// These members hide the ProtoBaseDungeon versions rather than override them, so a call
        /// made through a ProtoBaseDungeon-typed reference skips difficulty and stars_required.
        /// </summary>
        public new UInt32 CLASS_ID() { return 144961808; }
        public new String CLASS_NAME() { return "ProtoDungeon"; }
        // ------------------------------------------------------------------------
        #region Constructor, copy constructor and reset
        public ProtoDungeon()
        {
        }

        /// <summary>
        /// base.reset also runs ProtoBaseLocation's reset through ProtoBaseDungeon.
        /// </summary>
        public new void reset()
        {
            base.reset();
            if (this.difficulty == null) this.difficulty = new System.Collections.Generic.List<ConfDungeonDifficulty>();
            else difficulty.Clear();
            stars_required = 0;
        }
        #endregion
        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region object I/O
        // ------------------------------------------------------------------------
        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError result;
            // The header declares 13 items, the value getFieldsCount returns. The items that
            // follow are the base fields, the difficulty array and stars_required.
            result = writer.BeginArray(getFieldsCount());
            if (result != MetaIoError.SUCCESS) return result;

            result = this.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;

            return writer.EndArray();
        }

        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = base.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;

            // Each tier is written as its own nested array, using ConfDungeonDifficulty.write.
            result = writer.BeginArray(this.difficulty != null ? this.difficulty.Count : 0);
            if (result != MetaIoError.SUCCESS) return result;

            // The null check here matches the size written above, so a null list gives a
            // zero-length array. With two tiers the stream holds an array of size 2, two nested
            // tier arrays and then the closing marker.
            for (int idx = 0; this.difficulty != null && idx < this.difficulty.Count; idx++)
            {
                result = this.difficulty[idx].write(writer);
                if (result != MetaIoError.SUCCESS) return result;
            }

            result = writer.EndArray();
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(stars_required);
            if (result != MetaIoError.SUCCESS) return result;

            return result;
        }
        // ------------------------------------------------------------------------
        public new MetaIoError read(IDataReader reader)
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
        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // base.readFields resets the inherited fields again through ProtoBaseDungeon's own
            // reset, which leaves difficulty alone, so the list is still empty when elements are
            // appended.
            this.reset();

            result = base.readFields(reader);
            if (result != MetaIoError.SUCCESS)
                return result;

            result = reader.BeginArray();
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoDungeon.difficulty.BeginArray', " + result);
                return result;
            }
            Int32 difficultyCount = 0;
            // The count comes from the array header opened just above. With a count of 3 the loop
            // below runs for 3, 2 and 1 and stops at 0.
            result = reader.GetArraySize(ref difficultyCount);
            if (result != MetaIoError.SUCCESS) return result;

            // Capacity is only ever raised here. A count of zero or below leaves it unchanged and
            // skips the loop.
            if (difficulty.Capacity < difficultyCount)
                difficulty.Capacity = difficultyCount;

            while (difficultyCount > 0)
            {
                // A fresh tier is read for each element. An element that fails to read is not
                // added, and the error is returned.
                ConfDungeonDifficulty difficultyTemp = new ConfDungeonDifficulty();
                result = difficultyTemp.read(reader);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoDungeon.difficulty.[]', " + result);
                    return result;
                }
                // If a later element or step fails, the tiers already added stay in the list and
                // the object is left partly filled.
                difficulty.Add(difficultyTemp);
                difficultyCount--;
            }
            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoDungeon.difficulty.EndArray', " + result);
                return result;
            }

            result = reader.ReadU32(ref stars_required);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoDungeon.stars_required', " + result);
                return result;
            }

            return result;
        }
        /// <summary>
        /// The base class's 11 fields plus difficulty and stars_required gives 13. This value
        /// follows from the base class's count.
        /// </summary>
        public new Int32 getFieldsCount()
        {
            return 13;
        }
        #endregion
        #endregion
        // ------------------------------------------------------------------------
        public void copyFrom(ProtoDungeon other)
        {
            // This reset empties difficulty, so copying into an object that already has tiers does
            // not append after them.
            reset();

            base.copyFrom(other);

            // Each tier is a new ConfDungeonDifficulty filled by its copyFrom, so this list never
            // holds other's element objects. A null list in other leaves this list empty.
            for (int idx = 0; other.difficulty != null && idx < other.difficulty.Count; idx++)
            {
                ConfDungeonDifficulty tmp_difficulty = new ConfDungeonDifficulty();
                tmp_difficulty.copyFrom(other.difficulty[idx]);
                this.difficulty.Add(tmp_difficulty);
            }

            this.stars_required = other.stars_required;
        }
    }
}
