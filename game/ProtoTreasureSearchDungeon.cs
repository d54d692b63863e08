/*
 * Holds a treasure-search dungeon record with two lists, levels and difficulty, and a single value
 * between them, and moves it through the same nested-array stream as ProtoBaseDungeon. write opens
 * one array of getFieldsCount items, and writeFields fills it with the base fields, the levels
 * array, availible_after and the difficulty array. readFields calls reset and then reads them back
 * in that order. copyFrom rebuilds both lists from another instance one element at a time. Each
 * step returns the first non-SUCCESS result at once and does not undo what was already written or
 * read.
 */
using System;

namespace game
{

    /// <summary>
    /// A treasure-search dungeon. Its stream layout is the ProtoBaseDungeon fields, then levels,
    /// then availible_after, then difficulty, and this order differs from the declaration order of
    /// the fields.
    /// </summary>
    public class ProtoTreasureSearchDungeon : ProtoBaseDungeon, IMetaStruct
    {
        /// <summary>
        /// A field added to this class needs matching positions in writeFields and readFields and a
        /// matching change to getFieldsCount, since all three describe one array.
        /// </summary>
        public System.Collections.Generic.List<ConfTreasureSearchLevel> levels = new System.Collections.Generic.List<ConfTreasureSearchLevel>();
        public System.Collections.Generic.List<ConfTreasureSearchDungeonDifficulty> difficulty = new System.Collections.Generic.List<ConfTreasureSearchDungeonDifficulty>();
        public UInt32 availible_after;
        /// <summary>
        /// Must stay equal to the value returned by CLASS_ID.
        /// </summary>
        public static new UInt32 STATIC_CLASS_ID = 201658121;
        #region IMetaStruct implementation
        /// <summary>
        /// These members hide the ProtoBaseDungeon versions instead of overriding them, so the
        /// static type of the reference decides which write, read, reset and getFieldsCount run.
        /// </summary>
        public new UInt32 CLASS_ID() { return 201658121; }
        public new String CLASS_NAME() { return "ProtoTreasureSearchDungeon"; }
        // ------------------------------------------------------------------------
        #region Constructor, copy constructor and reset
        public ProtoTreasureSearchDungeon()
        {
        }

        /// <summary>
        /// Both lists are cleared in place, or created if they are null, so that readFields and
        /// copyFrom can append to them.
        /// </summary>
        public new void reset()
        {
            base.reset();
            if (this.levels == null) this.levels = new System.Collections.Generic.List<ConfTreasureSearchLevel>();
            else levels.Clear();
            availible_after = 0;
            if (this.difficulty == null) this.difficulty = new System.Collections.Generic.List<ConfTreasureSearchDungeonDifficulty>();
            else difficulty.Clear();
        }
        #endregion
        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region object I/O
        // ------------------------------------------------------------------------
        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError result;
            // With 2 levels and 1 tier the outer array still declares 14 items: the base fields,
            // one nested array for levels, one value and one nested array for difficulty.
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

            // The levels array comes before availible_after, which comes before difficulty.
            // readFields follows the same order.
            result = writer.BeginArray(this.levels != null ? this.levels.Count : 0);
            if (result != MetaIoError.SUCCESS) return result;

            // Like the size above, the loop treats a null list as empty, so a null levels writes a
            // zero-length array and the stream stays in step with readFields.
            for (int idx = 0; this.levels != null && idx < this.levels.Count; idx++)
            {
                result = this.levels[idx].write(writer);
                if (result != MetaIoError.SUCCESS) return result;
            }

            result = writer.EndArray();
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(availible_after);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.BeginArray(this.difficulty != null ? this.difficulty.Count : 0);
            if (result != MetaIoError.SUCCESS) return result;

            // This follows the levels pattern: the size first, then each element's own write, then
            // EndArray.
            for (int idx = 0; this.difficulty != null && idx < this.difficulty.Count; idx++)
            {
                result = this.difficulty[idx].write(writer);
                if (result != MetaIoError.SUCCESS) return result;
            }

            result = writer.EndArray();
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
            // reset has to run first because the reads below only append. base.readFields resets
            // the inherited fields again through ProtoBaseDungeon's own reset, which does not
            // touch levels or difficulty.
            this.reset();

            result = base.readFields(reader);
            if (result != MetaIoError.SUCCESS)
                return result;

            result = reader.BeginArray();
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoTreasureSearchDungeon.levels.BeginArray', " + result);
                return result;
            }
            Int32 levelsCount = 0;
            // The size comes from the levels array header opened just above. A size of 0 skips the
            // loop and goes straight to EndArray.
            result = reader.GetArraySize(ref levelsCount);
            if (result != MetaIoError.SUCCESS) return result;

            // Capacity only grows here. Presizing to the header count saves regrowth while the
            // loop appends.
            if (levels.Capacity < levelsCount)
                levels.Capacity = levelsCount;

            while (levelsCount > 0)
            {
                // Each element is read as a nested ConfTreasureSearchLevel array. A failed element
                // stops the read without being added.
                ConfTreasureSearchLevel levelsTemp = new ConfTreasureSearchLevel();
                result = levelsTemp.read(reader);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoTreasureSearchDungeon.levels.[]', " + result);
                    return result;
                }
                // An element is added only after it reads successfully, so a later failure leaves
                // just the levels read before it.
                levels.Add(levelsTemp);
                levelsCount--;
            }
            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoTreasureSearchDungeon.levels.EndArray', " + result);
                return result;
            }

            // availible_after sits between the two arrays in the stream. Reading it in any other
            // place would shift every value after it.
            result = reader.ReadU32(ref availible_after);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoTreasureSearchDungeon.availible_after', " + result);
                return result;
            }

            result = reader.BeginArray();
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoTreasureSearchDungeon.difficulty.BeginArray', " + result);
                return result;
            }
            Int32 difficultyCount = 0;
            // This count is read separately from levelsCount. With 3 levels and 2 tiers the two
            // loops run 3 and then 2 times.
            result = reader.GetArraySize(ref difficultyCount);
            if (result != MetaIoError.SUCCESS) return result;

            if (difficulty.Capacity < difficultyCount)
                difficulty.Capacity = difficultyCount;

            while (difficultyCount > 0)
            {
                ConfTreasureSearchDungeonDifficulty difficultyTemp = new ConfTreasureSearchDungeonDifficulty();
                result = difficultyTemp.read(reader);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ProtoTreasureSearchDungeon.difficulty.[]', " + result);
                    return result;
                }
                difficulty.Add(difficultyTemp);
                difficultyCount--;
            }
            // A failure here leaves levels, availible_after and the tiers read so far already
            // filled, since nothing is rolled back.
            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ProtoTreasureSearchDungeon.difficulty.EndArray', " + result);
                return result;
            }

            return result;
        }
        /// <summary>
        /// The base class's 11 fields plus levels, availible_after and difficulty gives 14. This
        /// value must track the base class's count.
        /// </summary>
        public new Int32 getFieldsCount()
        {
            return 14;
        }
        #endregion
        #endregion
        // ------------------------------------------------------------------------
        public void copyFrom(ProtoTreasureSearchDungeon other)
        {
            // Without this reset, copying into an instance that already has entries would append
            // other's levels and tiers after the existing ones.
            reset();

            base.copyFrom(other);

            // Each level is a new ConfTreasureSearchLevel filled through its copyFrom, so the two
            // instances never share element objects. A null list in other adds nothing.
            for (int idx = 0; other.levels != null && idx < other.levels.Count; idx++)
            {
                ConfTreasureSearchLevel tmp_levels = new ConfTreasureSearchLevel();
                tmp_levels.copyFrom(other.levels[idx]);
                this.levels.Add(tmp_levels);
            }

            // Unlike in the stream, copy order does not matter here, because each field is set on
            // its own.
            this.availible_after = other.availible_after;

            // The difficulty tiers are copied one element at a time, as the levels are.
            for (int idx = 0; other.difficulty != null && idx < other.difficulty.Count; idx++)
            {
                ConfTreasureSearchDungeonDifficulty tmp_difficulty = new ConfTreasureSearchDungeonDifficulty();
                tmp_difficulty.copyFrom(other.difficulty[idx]);
                this.difficulty.Add(tmp_difficulty);
            }
        }
    }
}
