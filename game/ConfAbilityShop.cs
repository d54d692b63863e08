/*
 * Describes an ability shop as a list of groups, each pairing an equipment category with a list of
 * uint scroll values. Both types write themselves as a counted array whose header is
 * getFieldsCount, with members in a fixed order that readFields consumes in the same order. The
 * shop writes and reads each group through the group's own write and read, so every group nests as
 * an inner counted array. Inside each group, the scrolls nest one level deeper as a plain array of
 * uints. readFields and copyFrom start from reset, which clears lists in place before they are
 * filled.
 */
using System.Collections.Generic;

namespace game
{
    /// <summary>
    /// Derives from nothing but the interface, so its wire form is just the equipment value
    /// followed by the scrolls array, with no base values.
    /// </summary>
    public class ConfAbilityShopGroup : IMetaStruct
    {
        public EnumEquipmentCategory equipment;
        public List<uint> scrolls = new List<uint>();
        public static uint STATIC_CLASS_ID = 247362239;
        public uint CLASS_ID()
        {
            return 247362239;
        }
        public string CLASS_NAME()
        {
            return "ConfAbilityShopGroup";
        }
        /// <summary>
        /// Restores the defaults readFields builds on: NONE for the category and an empty, non-null
        /// scrolls list. An existing list instance is kept and cleared rather than replaced.
        /// </summary>
        public void reset()
        {
            equipment = EnumEquipmentCategory.NONE;
            if (scrolls == null)
            {
                scrolls = new List<uint>();
            }
            scrolls.Clear();
        }

        /// <summary>
        /// Frames writeFields in an array with getFieldsCount() as its header and returns the first
        /// error it meets.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.BeginArray(this.getFieldsCount());
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = this.writeFields(writer);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = writer.EndArray();
            return ret;
        }
        /// <summary>
        /// Writes equipment as an int, then the scrolls array. readFields must read in exactly this
        /// order.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.WriteI32((int)this.equipment);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            // A null list goes out as an empty array, so it reads back as an empty list.
            ret = writer.BeginArray((this.scrolls != null) ? this.scrolls.Count : 0);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            for (int i = 0; this.scrolls != null && i < this.scrolls.Count; ++i)
            {
                ret = writer.WriteU32(this.scrolls[i]);
                if (ret != MetaIoError.SUCCESS)
                {
                    return ret;
                }
            }

            ret = writer.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// Reads one group inside the framing that write produced and returns the first failing
        /// step's error.
        /// </summary>
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = this.readFields(reader);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// reset comes first, so a failure partway through leaves the category and any scrolls read
        /// so far, with the rest at their defaults.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            this.reset();

            int tmp_i32 = 0;
            ret = reader.ReadI32(ref tmp_i32);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityShopGroup.equipment', " + ret);
                return ret;
            }
            // The cast does no range check, so any int read is kept, even one with no named
            // member.
            this.equipment = ((EnumEquipmentCategory)(tmp_i32));
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityShopGroup.scrolls.BeginArray', " + ret);
                return ret;
            }

            int arraySize = 0;
            ret = reader.GetArraySize(ref arraySize);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            // With arraySize 4, the capacity is raised to 4 once and four uints are appended in
            // wire order. Zero or a negative size skips the loop and yields an empty list.
            if (scrolls.Capacity < arraySize)
            {
                scrolls.Capacity = arraySize;
            }

            while (arraySize > 0)
            {
                uint tmp_u32 = 0;
                ret = reader.ReadU32(ref tmp_u32);
                if (ret != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfAbilityShopGroup.scrolls.[]', " + ret);
                    return ret;
                }

                this.scrolls.Add(tmp_u32);
                --arraySize;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityShopGroup.scrolls.EndArray', " + ret);
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// One value for equipment and one for the scrolls array, which counts as a single value
        /// however many scrolls it holds, giving 2.
        /// </summary>
        public int getFieldsCount()
        {
            return 2;
        }
        /// <summary>
        /// Copies the category and each scroll value into this group's own list, so the two groups
        /// never share a list.
        /// </summary>
        public void copyFrom(ConfAbilityShopGroup other)
        {
            this.reset();
            this.equipment = other.equipment;
            for (int i = 0; other.scrolls != null && i < other.scrolls.Count; ++i)
            {
                this.scrolls.Add(other.scrolls[i]);
            }
        }

    }
    /// <summary>
    /// Shop config built on ConfBase. groups is the one field it adds, and it is written after
    /// ConfBase's values.
    /// </summary>
    public class ConfAbilityShop : ConfBase, IMetaStruct
    {
        public List<ConfAbilityShopGroup> groups = new List<ConfAbilityShopGroup>();
        public static uint STATIC_CLASS_ID = 125132428;
        public uint CLASS_ID()
        {
            return 125132428;
        }
        public string CLASS_NAME()
        {
            return "ConfAbilityShop";
        }
        /// <summary>
        /// Hides ConfBase.reset through new, so a call made through a ConfBase reference does not
        /// clear groups. A null list is recreated, and an existing one is cleared in place.
        /// </summary>
        new public void reset()
        {
            base.reset();
            if (groups == null)
            {
                groups = new List<ConfAbilityShopGroup>();
            }
            groups.Clear();
        }

        /// <summary>
        /// Frames writeFields in a counted array and returns at the first failing step.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.BeginArray(this.getFieldsCount());
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = this.writeFields(writer);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = writer.EndArray();
            return ret;
        }
        new public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = base.writeFields(writer);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            // A null groups list is written as an empty array, so it reads back as an empty list.
            ret = writer.BeginArray((this.groups != null) ? this.groups.Count : 0);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            // Each group writes its own framed array, so the shop's array holds one nested array
            // per group. The loop stops at the first group that fails.
            for (int i = 0; this.groups != null && i < this.groups.Count; ++i)
            {
                ret = this.groups[i].write(writer);
                if (ret != MetaIoError.SUCCESS)
                {
                    return ret;
                }

            }

            ret = writer.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// Reads one shop inside the array framing that write produced.
        /// </summary>
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = this.readFields(reader);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// reset runs before base.readFields, so the base values and the groups are both filled
        /// from a cleared state. On failure, the values read so far stay in place.
        /// </summary>
        new public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            this.reset();
            ret = base.readFields(reader);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityShop.groups.BeginArray', " + ret);
                return ret;
            }

            int arraySize = 0;
            ret = reader.GetArraySize(ref arraySize);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            // For example, a reported size of 3 raises the capacity to 3 and reads three groups in
            // wire order. A failure on the second group leaves only the first one in the list.
            if (groups.Capacity < arraySize)
            {
                groups.Capacity = arraySize;
            }

            while (arraySize > 0)
            {
                // Each group is a new object read by its own read, which expects the nested
                // framing that ConfAbilityShopGroup.write produced.
                ConfAbilityShopGroup tmp_st = new ConfAbilityShopGroup();
                ret = tmp_st.read(reader);
                if (ret != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfAbilityShop.groups.[]', " + ret);
                    return ret;
                }

                this.groups.Add(tmp_st);
                --arraySize;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfAbilityShop.groups.EndArray', " + ret);
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// Counts ConfBase's values plus the groups array as a single value, so it must change with
        /// any field added here or in ConfBase.
        /// </summary>
        public int getFieldsCount()
        {
            return 3;
        }
        /// <summary>
        /// Deep copy: every group is rebuilt through ConfAbilityShopGroup.copyFrom, including its
        /// own scroll list, so the copy shares no group or list with other.
        /// </summary>
        public void copyFrom(ConfAbilityShop other)
        {
            this.reset();
            base.copyFrom(other);
            for (int i = 0; other.groups != null && i < other.groups.Count; ++i)
            {
                ConfAbilityShopGroup tmp = new ConfAbilityShopGroup();
                tmp.copyFrom(other.groups[i]);
                this.groups.Add(tmp);
            }
        }

    }
}
