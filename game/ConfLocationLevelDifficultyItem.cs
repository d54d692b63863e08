/*
 * Describes one relative-difficulty entry for a location level: an enum type, two text fields,
 * three signed deltas and two string lists, serialized as one eight-element array. write wraps
 * writeFields in an outer array. Each of __title and __equip_title becomes its own nested array
 * with its own count, so the outer count of 8 treats each list as a single element. readFields
 * resets first, then reads the scalars and lists in exactly the order writeFields wrote them. When
 * read, the title and equip_title properties choose between the plain string and its list.
 */
using System.Collections.Generic;

namespace game
{
    public class ConfLocationLevelDifficultyItem : IMetaStruct
    {
        /// <summary>
        /// Kept equal to the literal returned by CLASS_ID.
        /// </summary>
        public static uint STATIC_CLASS_ID = 245587919u;


        public EnumLevelRelativeDifficulty type;
        public string _title = string.Empty;
        /// <summary>
        /// The getter returns MetaHelper.L_T of _title when _title is non-empty, and
        /// MetaHelper.L_FromList of __title only when it is empty. The setter touches _title alone,
        /// so assigning an empty string makes the getter fall back to the list.
        /// </summary>
        public string title
        {
            get { return 0 != _title.Length ? MetaHelper.L_T(_title) : MetaHelper.L_FromList(__title); }
            set { _title = value; }
        }

        public string _equip_title = string.Empty;
        /// <summary>
        /// Uses the same selection as title, between _equip_title and __equip_title.
        /// </summary>
        public string equip_title
        {
            get { return 0 != _equip_title.Length ? MetaHelper.L_T(_equip_title) : MetaHelper.L_FromList(__equip_title); }
            set { _equip_title = value; }
        }

        public int delta_armor;
        public int delta_weapon;
        public int delta_total;

        /// <summary>
        /// Starts non-null, and reset recreates it if it was set to null, so readFields and
        /// copyFrom can append to it without checks.
        /// </summary>
        public List<string> __title = new List<string>();
        public List<string> __equip_title = new List<string>();

        // --- interface ---
        public uint CLASS_ID()
        {
            return 245587919u;
        }

        public string CLASS_NAME()
        {
            return "ConfLocationLevelDifficultyItem";
        }


        /// <summary>
        /// The lists are cleared in place rather than replaced, which keeps their capacity for the
        /// next read.
        /// </summary>
        public void reset()
        {
            type = EnumLevelRelativeDifficulty.NONE;
            _title = string.Empty;
            _equip_title = string.Empty;
            delta_armor = 0;
            delta_weapon = 0;
            delta_total = 0;
            if (null == __title)
                __title = new List<string>();
            __title.Clear();
            if (null == __equip_title)
                __equip_title = new List<string>();
            __equip_title.Clear();
        }


        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err;
            if (MetaIoError.SUCCESS != (err = writer.BeginArray(getFieldsCount())))
                return err;
            if (MetaIoError.SUCCESS != (err = writeFields(writer)))
                return err;
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            // The enum is stored as its underlying int, matched in readFields by ReadI32 and a
            // cast.
            if (MetaIoError.SUCCESS != (err = writer.WriteI32((int)type)))
                return err;
            if (MetaIoError.SUCCESS != (err = writer.WriteString(_title)))
                return err;
            if (MetaIoError.SUCCESS != (err = writer.WriteString(_equip_title)))
                return err;
            if (MetaIoError.SUCCESS != (err = writer.WriteI32(delta_armor)))
                return err;
            if (MetaIoError.SUCCESS != (err = writer.WriteI32(delta_weapon)))
                return err;
            if (MetaIoError.SUCCESS != (err = writer.WriteI32(delta_total)))
                return err;
            // A null list is written as an empty array, so a reader sees count 0 rather than a
            // missing element, and the outer count stays 8. For example, ["a", "b"] becomes
            // BeginArray(2), two strings, EndArray.
            if (MetaIoError.SUCCESS != (err = writer.BeginArray(null != __title ? __title.Count : 0)))
                return err;
            // The null test in the loop condition keeps the null case from throwing after
            // BeginArray(0).
            for (int __ITER__ = 0; null != __title && __ITER__ < __title.Count; ++__ITER__)
            {
                if (MetaIoError.SUCCESS != (err = writer.WriteString(__title[__ITER__])))
                    return err;
            }
            if (MetaIoError.SUCCESS != (err = writer.EndArray()))
                return err;
            if (MetaIoError.SUCCESS != (err = writer.BeginArray(null != __equip_title ? __equip_title.Count : 0)))
                return err;
            for (int __ITER__ = 0; null != __equip_title && __ITER__ < __equip_title.Count; ++__ITER__)
            {
                if (MetaIoError.SUCCESS != (err = writer.WriteString(__equip_title[__ITER__])))
                    return err;
            }
            if (MetaIoError.SUCCESS != (err = writer.EndArray()))
                return err;
            return err;
        }


        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if (MetaIoError.SUCCESS != (err = reader.BeginArray()))
                return err;
            if (MetaIoError.SUCCESS != (err = readFields(reader)))
                return err;
            if (MetaIoError.SUCCESS != (err = reader.EndArray()))
                return err;
            return err;
        }

        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            // reset leaves both lists empty, so the loops below append onto empty lists instead of
            // onto leftovers from an earlier read.
            reset();
            {
                int _ENUM_TMP_ = 0;
                err = reader.ReadI32(ref _ENUM_TMP_);
                if (MetaIoError.SUCCESS != err)
                {
                    MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem.type', " + err);
                    return err;
                }
                // The cast does not check the value, so an int with no named member becomes an
                // unnamed EnumLevelRelativeDifficulty value.
                type = (EnumLevelRelativeDifficulty)_ENUM_TMP_;
            }
            if (MetaIoError.SUCCESS != (err = reader.ReadString(ref _title)))
            {
                MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem._title', " + err);
                return err;
            }
            if (MetaIoError.SUCCESS != (err = reader.ReadString(ref _equip_title)))
            {
                MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem._equip_title', " + err);
                return err;
            }
            if (MetaIoError.SUCCESS != (err = reader.ReadI32(ref delta_armor)))
            {
                MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem.delta_armor', " + err);
                return err;
            }
            if (MetaIoError.SUCCESS != (err = reader.ReadI32(ref delta_weapon)))
            {
                MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem.delta_weapon', " + err);
                return err;
            }
            if (MetaIoError.SUCCESS != (err = reader.ReadI32(ref delta_total)))
            {
                MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem.delta_total', " + err);
                return err;
            }
            if (MetaIoError.SUCCESS != (err = reader.BeginArray()))
            {
                MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem.__title.BeginArray', " + err);
                return err;
            }
            int __title_ARRAY_SIZE__ = 0;
            // The element count comes from the reader after BeginArray; a failure here returns
            // without a log entry, unlike the other steps.
            if (MetaIoError.SUCCESS != (err = reader.GetArraySize(ref __title_ARRAY_SIZE__)))
                return err;
            // Capacity is raised once to the reported size so Add does not regrow the list. It is
            // never lowered, so a larger capacity from a previous read stays.
            if (__title.Capacity < __title_ARRAY_SIZE__)
                __title.Capacity = __title_ARRAY_SIZE__;
            // Counts the size down to zero: a size of 0 or less adds nothing, and with size 3 the
            // body runs for 3, 2 and 1.
            for (; __title_ARRAY_SIZE__ > 0; --__title_ARRAY_SIZE__)
            {
                string _READ_TMP_title_ = string.Empty;
                if (MetaIoError.SUCCESS != (err = reader.ReadString(ref _READ_TMP_title_)))
                {
                    MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem.__title.[]', " + err);
                    return err;
                }
                // If a later element fails, the elements added so far stay in the list when the
                // error is returned.
                __title.Add(_READ_TMP_title_);
            }
            if (MetaIoError.SUCCESS != (err = reader.EndArray()))
            {
                MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem.__title.EndArray', " + err);
                return err;
            }
            if (MetaIoError.SUCCESS != (err = reader.BeginArray()))
            {
                MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem.__equip_title.BeginArray', " + err);
                return err;
            }
            // Follows the same sequence as __title: size, capacity, then one ReadString per
            // element in written order.
            int __equip_title_ARRAY_SIZE__ = 0;
            if (MetaIoError.SUCCESS != (err = reader.GetArraySize(ref __equip_title_ARRAY_SIZE__)))
                return err;
            if (__equip_title.Capacity < __equip_title_ARRAY_SIZE__)
                __equip_title.Capacity = __equip_title_ARRAY_SIZE__;
            for (; __equip_title_ARRAY_SIZE__ > 0; --__equip_title_ARRAY_SIZE__)
            {
                string _READ_TMP_equip_title_ = string.Empty;
                if (MetaIoError.SUCCESS != (err = reader.ReadString(ref _READ_TMP_equip_title_)))
                {
                    MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem.__equip_title.[]', " + err);
                    return err;
                }
                __equip_title.Add(_READ_TMP_equip_title_);
            }
            if (MetaIoError.SUCCESS != (err = reader.EndArray()))
            {
                MetaHelper.LogError("Failed read 'ConfLocationLevelDifficultyItem.__equip_title.EndArray', " + err);
                return err;
            }
            return err;
        }


        public int getFieldsCount()
        {
            // Counts __title and __equip_title as one element each alongside the six scalars,
            // since each list is written as a single nested array.
            return 8;
        }


        public void copyFrom(ConfLocationLevelDifficultyItem other)
        {
            // Strings are copied by reference, which is harmless because strings are immutable.
            // The lists stay separate objects, since reset clears this object's lists and the
            // loops append other's elements to them.
            reset();
            type = other.type;
            _title = other._title;
            _equip_title = other._equip_title;
            delta_armor = other.delta_armor;
            delta_weapon = other.delta_weapon;
            delta_total = other.delta_total;
            // A null list in other is treated as empty.
            for (int __ITER__ = 0; other.__title != null && __ITER__ < other.__title.Count; ++__ITER__)
            {
                __title.Add(other.__title[__ITER__]);
            }
            for (int __ITER__ = 0; other.__equip_title != null && __ITER__ < other.__equip_title.Count; ++__ITER__)
            {
                __equip_title.Add(other.__equip_title[__ITER__]);
            }
        }
    }
}
