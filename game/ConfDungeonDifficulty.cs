/*
 * Holds one dungeon difficulty record and moves it to and from an IDataWriter/IDataReader stream
 * as a nested array. write wraps writeFields in a BeginArray/EndArray pair sized by
 * getFieldsCount, and read mirrors that around readFields. readFields calls reset first, so the
 * levels list starts empty and any field after a failed step keeps its default instead of a stale
 * value. writeFields and readFields must walk the same nine fields in the same order. Every I/O
 * method stops at the first result that is not MetaIoError.SUCCESS and returns it unchanged.
 */
using System;

namespace game
{

    public class ConfDungeonDifficulty : IMetaStruct
    {

        /// <summary>
        /// Written as its own inner array with a length prefix; a null list is tolerated when
        /// writing and goes out as an empty array.
        /// </summary>
        public System.Collections.Generic.List<UInt32> levels = new System.Collections.Generic.List<UInt32>();
        /// <summary>
        /// Serialized through its own write/read; writeFields and readFields dereference it without
        /// a null check, so it must stay non-null, which reset restores if needed.
        /// </summary>
        public ConfReward reward = new ConfReward();
        /// <summary>
        /// Same handling as reward, and it is written immediately after reward in the stream.
        /// </summary>
        public ConfReward secondary_reward = new ConfReward();
        public UInt32 time_limit_sec;
        public UInt32 level;
        public UInt32 auto_balanced;
        public Single difficulty;
        public Single rel_difficulty;
        public UInt32 ability_scroll;
        /// <summary>
        /// Holds the same number CLASS_ID returns, so either can be used to identify the type; it
        /// is static but not readonly.
        /// </summary>
        public static UInt32 STATIC_CLASS_ID = 168691154;
        #region IMetaStruct implementation
        public UInt32 CLASS_ID() { return 168691154; }
        public String CLASS_NAME() { return "ConfDungeonDifficulty"; }
        // ------------------------------------------------------------------------
        #region Constructor, copy constructor and reset
        public ConfDungeonDifficulty()
        {
        }

        /// <summary>
        /// Restores defaults and recreates any null reference field, so readFields and copyFrom can
        /// read or add into levels, reward and secondary_reward right after calling it.
        /// </summary>
        public void reset()
        {
            time_limit_sec = 0;
            // Clear keeps the existing list instance and its capacity, so a reused object does not
            // reallocate on the next read.
            if (this.levels == null) this.levels = new System.Collections.Generic.List<UInt32>();
            else levels.Clear();
            if (this.reward == null) this.reward = new ConfReward();
            reward.reset();
            if (this.secondary_reward == null) this.secondary_reward = new ConfReward();
            secondary_reward.reset();
            level = 0;
            auto_balanced = 0;
            difficulty = 0;
            rel_difficulty = 0;
            ability_scroll = 0;
        }
        #endregion
        // ------------------------------------------------------------------------
        // ------------------------------------------------------------------------
        #region object I/O
        // ------------------------------------------------------------------------
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError result;
            // Declares 9 entries, one per field; levels counts as a single entry because it is
            // written as one inner array.
            result = writer.BeginArray(getFieldsCount());
            if (result != MetaIoError.SUCCESS) return result;

            result = this.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;

            return writer.EndArray();
        }

        /// <summary>
        /// Writes the fields with no enclosing array, in exactly the order readFields expects;
        /// changing the order on one side only breaks every reader of existing data.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;

            result = writer.WriteU32(time_limit_sec);
            if (result != MetaIoError.SUCCESS) return result;

            // The length is taken before the loop, so a null list yields a zero-length array and
            // the reader gets an empty list rather than an error.
            result = writer.BeginArray(this.levels != null ? this.levels.Count : 0);
            if (result != MetaIoError.SUCCESS) return result;

            // The null test inside the loop condition makes the loop skip entirely for a null
            // list, matching the zero count written above.
            for (int idx = 0; this.levels != null && idx < this.levels.Count; idx++)
            {
                result = writer.WriteU32(this.levels[idx]);
                if (result != MetaIoError.SUCCESS) return result;
            }

            result = writer.EndArray();
            if (result != MetaIoError.SUCCESS) return result;

            // reward and secondary_reward each write their own contents; a failure inside either
            // is returned as is.
            result = reward.write(writer);
            if (result != MetaIoError.SUCCESS) return result;

            result = secondary_reward.write(writer);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(level);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(auto_balanced);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteFloat(difficulty);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteFloat(rel_difficulty);
            if (result != MetaIoError.SUCCESS) return result;

            result = writer.WriteU32(ability_scroll);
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
            // Without this reset, reading into a reused object would append the new levels after
            // the old ones.
            this.reset();

            result = reader.ReadU32(ref time_limit_sec);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.time_limit_sec', " + result);
                return result;
            }

            result = reader.BeginArray();
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.levels.BeginArray', " + result);
                return result;
            }
            Int32 levelsCount = 0;
            // Gets the element count of the array just opened; unlike the other steps, a failure
            // here returns without logging.
            result = reader.GetArraySize(ref levelsCount);
            if (result != MetaIoError.SUCCESS) return result;

            // Grows capacity once up front, e.g. a count of 3 sets capacity to at least 3 and the
            // loop then reads three values as the counter goes 3, 2, 1, 0; a zero or negative
            // count leaves capacity alone and the loop does not run.
            if (levels.Capacity < levelsCount)
                levels.Capacity = levelsCount;

            while (levelsCount > 0)
            {
                UInt32 levelsTemp = 0;
                result = reader.ReadU32(ref levelsTemp);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.levels.[]', " + result);
                    return result;
                }
                levels.Add(levelsTemp);
                levelsCount--;
            }
            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.levels.EndArray', " + result);
                return result;
            }

            // Reads the nested reward in place into the instance that reset kept or created.
            result = reward.read(reader);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.reward', " + result);
                return result;
            }

            result = secondary_reward.read(reader);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.secondary_reward', " + result);
                return result;
            }

            result = reader.ReadU32(ref level);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.level', " + result);
                return result;
            }

            result = reader.ReadU32(ref auto_balanced);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.auto_balanced', " + result);
                return result;
            }

            result = reader.ReadFloat(ref difficulty);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.difficulty', " + result);
                return result;
            }

            result = reader.ReadFloat(ref rel_difficulty);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.rel_difficulty', " + result);
                return result;
            }

            result = reader.ReadU32(ref ability_scroll);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfDungeonDifficulty.ability_scroll', " + result);
                return result;
            }

            return result;
        }
        /// <summary>
        /// Must equal the top-level entries writeFields emits (time_limit_sec, levels, reward,
        /// secondary_reward, level, auto_balanced, difficulty, rel_difficulty, ability_scroll);
        /// adding a field means updating this and both field methods.
        /// </summary>
        public Int32 getFieldsCount()
        {
            return 9;
        }
        #endregion
        #endregion
        // ------------------------------------------------------------------------
        public void copyFrom(ConfDungeonDifficulty other)
        {
            // Resetting first empties levels, so the Add loop below leaves an exact element copy
            // of other.levels; other itself must not be null.
            reset();

            this.time_limit_sec = other.time_limit_sec;
            // A null source list leaves this list empty rather than failing.
            for (int idx = 0; other.levels != null && idx < other.levels.Count; idx++)
            {
                this.levels.Add(other.levels[idx]);
            }
            // Nested rewards are copied through their own copyFrom, so this object keeps its own
            // reward instances instead of sharing the source's.
            this.reward.copyFrom(other.reward);
            this.secondary_reward.copyFrom(other.secondary_reward);
            this.level = other.level;
            this.auto_balanced = other.auto_balanced;
            this.difficulty = other.difficulty;
            this.rel_difficulty = other.rel_difficulty;
            this.ability_scroll = other.ability_scroll;
        }
    }
}
