/*
 * Defines configuration records for potion recipes, potion-crafting upgrades, mana upgrades and
 * per-level base stats, and each record can reset, write, read and deep-copy itself. write wraps a
 * record in an array whose header count comes from getFieldsCount, and writeFields emits the
 * base-class fields first and then the class's own fields in declaration order. readFields takes
 * values back in exactly that order, so the two methods must always change together. ConfPotions,
 * ConfManaUpgrades and ConfBaseStats hold their item records as inner arrays, and each item is
 * written with its own array header through write and read back through read. readFields and
 * copyFrom both start with reset, so neither one appends to contents left from earlier use.
 */
using System;
using System.Collections.Generic;

using MsgPack.Serialization;

namespace game
{
    /// <summary>
    /// Recipe record with three unsigned counters, a float multiplier and a name kept in two forms.
    /// It is nested inside ConfPotions.types and is always written there through its own write, so
    /// it carries its own array header.
    /// </summary>
    public class ConfPotionRecipeType : IMetaStruct
    {
        public uint time;
        public uint boost_cost;
        public uint amount;
        /// <summary>
        /// Plain name string. When it is non-empty, the name property uses it and ignores __name
        /// entirely.
        /// </summary>
        public string _name = string.Empty;
        public float price_mult;
        /// <summary>
        /// Fallback name parts, used by the name property only while _name is empty. It is
        /// serialized as a nested array of strings after price_mult.
        /// </summary>
        public List<string> __name = new List<string>();

        /// <summary>
        /// Holds the same number that CLASS_ID returns. If one of the two is changed, the other has
        /// to change to match.
        /// </summary>
        public static uint STATIC_CLASS_ID = 126436046;
        public uint CLASS_ID()
        {
            return 126436046;
        }

        public string CLASS_NAME()
        {
            return "ConfPotionRecipeType";
        }

        /// <summary>
        /// Getter example: if _name is "" and __name holds two strings, the result comes from
        /// MetaHelper.L_FromList over that list. If _name holds any text, MetaHelper.L_T(_name) is
        /// used and the list is ignored. The setter only writes _name, so assigning an empty string
        /// brings back the list fallback.
        /// </summary>
        public string name { get { return _name.Length > 0 ? MetaHelper.L_T(_name) : MetaHelper.L_FromList(__name); } set { _name = value; } }

        /// <summary>
        /// Returns every field to zero or empty. Afterwards __name is always a non-null empty list,
        /// which readFields and copyFrom rely on when they call Add.
        /// </summary>
        public void reset()
        {
            this.time = 0;
            this.boost_cost = 0;
            this.amount = 0;
            this._name = string.Empty;
            this.price_mult = 0;
            // A null list is rebuilt instead of cleared, so a caller that set __name to null does
            // not cause a NullReferenceException on the next Clear or Add.
            if (this.__name == null)
            {
                this.__name = new List<string>();
            }
            this.__name.Clear();
        }

        /// <summary>
        /// Writes one self-contained record: an array header sized by getFieldsCount, then the
        /// fields, then the array close. The first writer error stops the call and is returned
        /// unchanged.
        /// </summary>
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = writer.BeginArray(getFieldsCount());
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            return writer.EndArray();
        }

        /// <summary>
        /// Writes the fields with no surrounding array, in this order: time, boost_cost, amount,
        /// _name, price_mult, then __name as a nested string array. readFields must read them back
        /// in the same order and with the same types.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.WriteU32(this.time);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteU32(this.boost_cost);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteU32(this.amount);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteString(this._name);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteFloat(this.price_mult);
            if (ret != MetaIoError.SUCCESS) return ret;
            // A null __name is written as an empty array with count 0. The loop condition below
            // also checks for null, so no element is touched in that case.
            ret = writer.BeginArray(this.__name != null ? this.__name.Count : 0);
            if (ret != MetaIoError.SUCCESS) return ret;
            for (int i = 0; this.__name != null && i < this.__name.Count; ++i)
            {
                ret = writer.WriteString(this.__name[i]);
                if (ret != MetaIoError.SUCCESS) return ret;
            }
            ret = writer.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        /// <summary>
        /// Counterpart of write. It expects an array header, reads the fields, then expects the
        /// array close. Any reader error is returned right away without logging at this level.
        /// </summary>
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = readFields(reader);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        /// <summary>
        /// Reads the fields in the same order writeFields writes them. Each failure is logged with
        /// the field's name and returned at once. Fields after the failed one keep the zero values
        /// set by reset, while fields before it keep what was read.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            // Clearing first matters: without it, the __name strings read below would be appended
            // to whatever list an earlier read or copy left behind.
            reset();
            {
                MetaIoError err = reader.ReadU32(ref this.time);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotionRecipeType.time', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadU32(ref this.boost_cost);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotionRecipeType.boost_cost', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadU32(ref this.amount);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotionRecipeType.amount', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadString(ref this._name);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotionRecipeType._name', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadFloat(ref this.price_mult);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotionRecipeType.price_mult', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.BeginArray();
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotionRecipeType.__name.BeginArray', " + ret);
                    return ret;
                }
                int sz = 0;
                // A failure to get the size returns without a log line, unlike the other failures
                // in this method.
                ret = reader.GetArraySize(out sz);
                if (ret != MetaIoError.SUCCESS) return ret;
                // Grows the list once to the announced size so the Add calls below do not
                // reallocate it. For example, sz = 3 with a capacity of 0 sets the capacity to 3.
                if (this.__name.Capacity < sz) this.__name.Capacity = sz;
                // Counts down from the announced size. A size of zero or below skips the loop, so
                // the list stays empty and the method goes straight on to the array close.
                while (sz > 0)
                {
                    var __name__item = String.Empty;
                    {
                        err = reader.ReadString(ref __name__item);
                        ret = err;
                        if (err != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfPotionRecipeType.__name.[]', " + ret);
                            return ret;
                        }
                    }
                    this.__name.Add(__name__item);
                    --sz;
                }
                {
                    // The close is checked separately, so an array that holds more elements than
                    // its announced size fails here and not at the element reads.
                    err = reader.EndArray();
                    ret = err;
                    if (err != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfPotionRecipeType.__name.EndArray', " + ret);
                        return ret;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Six matches the six values writeFields emits: time, boost_cost, amount, _name,
        /// price_mult and the __name array. Adding or removing a field means changing this count as
        /// well.
        /// </summary>
        public int getFieldsCount()
        {
            return 6;
        }

        /// <summary>
        /// Copies every field from other, which must not be null. Strings are shared by reference,
        /// and __name gets its own new list filled with the same string elements, so later edits to
        /// either list do not affect the other.
        /// </summary>
        public void copyFrom(ConfPotionRecipeType other)
        {
            reset();
            this.time = other.time;
            this.boost_cost = other.boost_cost;
            this.amount = other.amount;
            this._name = other._name;
            this.price_mult = other.price_mult;
            {
                int i = 0;
                // A null list on the source is treated as empty, and this record's __name stays
                // the empty list that reset left.
                while (other.__name != null && i < other.__name.Count)
                {
                    this.__name.Add(other.__name[i]);
                    ++i;
                }
            }
        }
    }

    /// <summary>
    /// Upgrade record that builds on ConfUpgradeSpec. It adds three unsigned values after the base
    /// fields and is stored in ConfPotions.upgrades.
    /// </summary>
    public class ConfPotionCraftUpgrade : ConfUpgradeSpec, IMetaStruct
    {
        public uint potion;
        public uint potion_xp;
        public uint visual_dummy;

        /// <summary>
        /// Every member here is declared with new, which hides the ConfUpgradeSpec member instead
        /// of overriding it. A call made through a ConfUpgradeSpec-typed reference runs the base
        /// version and does not see potion, potion_xp or visual_dummy.
        /// </summary>
        public new static uint STATIC_CLASS_ID = 163835509;
        public new uint CLASS_ID()
        {
            return 163835509;
        }

        public new string CLASS_NAME()
        {
            return "ConfPotionCraftUpgrade";
        }

        /// <summary>
        /// Resets the base part first, then the three fields added here.
        /// </summary>
        public new void reset()
        {
            base.reset();
            this.potion = 0;
            this.potion_xp = 0;
            this.visual_dummy = 0;
        }

        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = writer.BeginArray(getFieldsCount());
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            return writer.EndArray();
        }

        /// <summary>
        /// Base fields come first, then potion, potion_xp and visual_dummy. readFields reads them
        /// in this same order.
        /// </summary>
        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = base.writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteU32(this.potion);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteU32(this.potion_xp);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteU32(this.visual_dummy);
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        public new MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = readFields(reader);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        /// <summary>
        /// Mirrors writeFields: the base part is read first, then the three fields added here, each
        /// failure logged with its field name.
        /// </summary>
        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            {
                // A failure in the base part is returned without a log line at this level.
                MetaIoError err = base.readFields(reader);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadU32(ref this.potion);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotionCraftUpgrade.potion', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadU32(ref this.potion_xp);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotionCraftUpgrade.potion_xp', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadU32(ref this.visual_dummy);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotionCraftUpgrade.visual_dummy', " + ret);
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Of the 6 in the header, three are the fields written here. The rest belong to whatever
        /// base.writeFields emits, so a change on either side means changing this number.
        /// </summary>
        public new int getFieldsCount()
        {
            return 6;
        }

        /// <summary>
        /// other must not be null. reset runs before base.copyFrom, and the three fields added here
        /// are copied last.
        /// </summary>
        public void copyFrom(ConfPotionCraftUpgrade other)
        {
            reset();
            base.copyFrom(other);
            this.potion = other.potion;
            this.potion_xp = other.potion_xp;
            this.visual_dummy = other.visual_dummy;
        }
    }

    /// <summary>
    /// Potion configuration built on ConfBase. It holds a list of recipe types, a list of crafting
    /// upgrades, a base price and two float growth values.
    /// </summary>
    public class ConfPotions : ConfBase, IMetaStruct
    {
        public List<ConfPotionRecipeType> types = new List<ConfPotionRecipeType>();
        public List<ConfPotionCraftUpgrade> upgrades = new List<ConfPotionCraftUpgrade>();
        public uint base_price;
        public float grow_index;
        public float grow_mult;

        public new static uint STATIC_CLASS_ID = 118891257;
        public new uint CLASS_ID()
        {
            return 118891257;
        }

        public new string CLASS_NAME()
        {
            return "ConfPotions";
        }

        /// <summary>
        /// Resets the base part first, then leaves both lists non-null and empty and zeroes the
        /// three scalars.
        /// </summary>
        public new void reset()
        {
            base.reset();
            if (this.types == null)
            {
                this.types = new List<ConfPotionRecipeType>();
            }
            this.types.Clear();
            if (this.upgrades == null)
            {
                this.upgrades = new List<ConfPotionCraftUpgrade>();
            }
            this.upgrades.Clear();
            this.base_price = 0;
            this.grow_index = 0;
            this.grow_mult = 0;
        }

        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = writer.BeginArray(getFieldsCount());
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            return writer.EndArray();
        }

        /// <summary>
        /// Order after the base fields: the types array, the upgrades array, base_price,
        /// grow_index, grow_mult. An empty or null list still writes an array header with count 0,
        /// so the reader always finds both arrays.
        /// </summary>
        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = base.writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.BeginArray(this.types != null ? this.types.Count : 0);
            if (ret != MetaIoError.SUCCESS) return ret;
            for (int i = 0; this.types != null && i < this.types.Count; ++i)
            {
                // Each element goes through write, not writeFields, so every recipe sits inside
                // its own nested array header that ConfPotionRecipeType.read expects.
                ret = this.types[i].write(writer);
                if (ret != MetaIoError.SUCCESS) return ret;
            }
            ret = writer.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.BeginArray(this.upgrades != null ? this.upgrades.Count : 0);
            if (ret != MetaIoError.SUCCESS) return ret;
            for (int i = 0; this.upgrades != null && i < this.upgrades.Count; ++i)
            {
                // Upgrades are written the same way, each wrapped in its own array through write.
                ret = this.upgrades[i].write(writer);
                if (ret != MetaIoError.SUCCESS) return ret;
            }
            ret = writer.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteU32(this.base_price);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteFloat(this.grow_index);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteFloat(this.grow_mult);
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        public new MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = readFields(reader);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        /// <summary>
        /// Reads the base part, then the two nested arrays, then the three scalars. Each failure is
        /// logged with its path, such as ConfPotions.types.[], and returned at once.
        /// </summary>
        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            {
                MetaIoError err = base.readFields(reader);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    return ret;
                }
            }
            {
                MetaIoError err = reader.BeginArray();
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotions.types.BeginArray', " + ret);
                    return ret;
                }
                int sz = 0;
                ret = reader.GetArraySize(out sz);
                if (ret != MetaIoError.SUCCESS) return ret;
                // Reserves space for the announced number of recipes before reading them. A size
                // of zero or below leaves the capacity as it is and skips the loop.
                if (this.types.Capacity < sz) this.types.Capacity = sz;
                while (sz > 0)
                {
                    // A new instance for each element means every list entry is a separate object.
                    // Reusing one object would make all entries point at the same final record.
                    var types_item = new ConfPotionRecipeType();
                    {
                        // The item's own read consumes its array header, its fields and its close
                        // before the next element is read.
                        err = types_item.read(reader);
                        ret = err;
                        if (err != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfPotions.types.[]', " + ret);
                            return ret;
                        }
                    }
                    // An item is added only after it reads successfully. If element three of five
                    // fails, the list keeps the first two and the method returns the error.
                    this.types.Add(types_item);
                    --sz;
                }
                {
                    err = reader.EndArray();
                    ret = err;
                    if (err != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfPotions.types.EndArray', " + ret);
                        return ret;
                    }
                }
            }
            {
                MetaIoError err = reader.BeginArray();
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotions.upgrades.BeginArray', " + ret);
                    return ret;
                }
                int sz = 0;
                ret = reader.GetArraySize(out sz);
                if (ret != MetaIoError.SUCCESS) return ret;
                if (this.upgrades.Capacity < sz) this.upgrades.Capacity = sz;
                while (sz > 0)
                {
                    // Upgrades are read the same way as types, each one a fresh
                    // ConfPotionCraftUpgrade filled through its own read.
                    var upgrades_item = new ConfPotionCraftUpgrade();
                    {
                        err = upgrades_item.read(reader);
                        ret = err;
                        if (err != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfPotions.upgrades.[]', " + ret);
                            return ret;
                        }
                    }
                    // Same rule as for types: only items that read successfully are added to the
                    // list.
                    this.upgrades.Add(upgrades_item);
                    --sz;
                }
                {
                    err = reader.EndArray();
                    ret = err;
                    if (err != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfPotions.upgrades.EndArray', " + ret);
                        return ret;
                    }
                }
            }
            {
                MetaIoError err = reader.ReadU32(ref this.base_price);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotions.base_price', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadFloat(ref this.grow_index);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotions.grow_index', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadFloat(ref this.grow_mult);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPotions.grow_mult', " + ret);
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Of the 7 in the header, five values are written here (two arrays and three scalars). The
        /// rest belong to base.writeFields, so adding a field here means changing this number too.
        /// </summary>
        public new int getFieldsCount()
        {
            return 7;
        }

        /// <summary>
        /// Deep copy: each recipe and upgrade is rebuilt as a new object through its own copyFrom,
        /// so editing an item in this copy leaves other untouched. other must not be null.
        /// </summary>
        public void copyFrom(ConfPotions other)
        {
            reset();
            base.copyFrom(other);
            {
                int i = 0;
                while (other.types != null && i < other.types.Count)
                {
                    // A new recipe per element keeps the copy apart from the source list. A null
                    // source list is treated as empty by the loop condition.
                    var t = new ConfPotionRecipeType();
                    t.copyFrom(other.types[i]);
                    this.types.Add(t);
                    ++i;
                }
            }
            {
                int i = 0;
                while (other.upgrades != null && i < other.upgrades.Count)
                {
                    var t = new ConfPotionCraftUpgrade();
                    t.copyFrom(other.upgrades[i]);
                    this.upgrades.Add(t);
                    ++i;
                }
            }
            this.base_price = other.base_price;
            this.grow_index = other.grow_index;
            this.grow_mult = other.grow_mult;
        }
    }

    /// <summary>
    /// Upgrade record built on ConfUpgradeSpec that adds mana_limit and mana_xp after the base
    /// fields. It is stored in ConfManaUpgrades.upgrades.
    /// </summary>
    public class ConfManaUpgrade : ConfUpgradeSpec, IMetaStruct
    {
        public uint mana_limit;
        public uint mana_xp;

        /// <summary>
        /// Hidden with new like the other members, so code typed as ConfUpgradeSpec sees the base
        /// ID and not this one.
        /// </summary>
        public new static uint STATIC_CLASS_ID = 197682551;
        public new uint CLASS_ID()
        {
            return 197682551;
        }

        public new string CLASS_NAME()
        {
            return "ConfManaUpgrade";
        }

        public new void reset()
        {
            base.reset();
            this.mana_limit = 0;
            this.mana_xp = 0;
        }

        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = writer.BeginArray(getFieldsCount());
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            return writer.EndArray();
        }

        /// <summary>
        /// Base fields are written first, then mana_limit, then mana_xp. readFields reads them back
        /// in this order.
        /// </summary>
        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = base.writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteU32(this.mana_limit);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteU32(this.mana_xp);
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        public new MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = readFields(reader);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        /// <summary>
        /// Reads the base part first (a failure there is returned without a log line here), then
        /// mana_limit and mana_xp.
        /// </summary>
        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            {
                MetaIoError err = base.readFields(reader);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadU32(ref this.mana_limit);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfManaUpgrade.mana_limit', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadU32(ref this.mana_xp);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfManaUpgrade.mana_xp', " + ret);
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Five counts the two fields here plus those emitted by base.writeFields. Keep it in step
        /// with writeFields.
        /// </summary>
        public new int getFieldsCount()
        {
            return 5;
        }

        /// <summary>
        /// other must not be null. The base part is copied through ConfUpgradeSpec.copyFrom, then
        /// the two mana fields.
        /// </summary>
        public void copyFrom(ConfManaUpgrade other)
        {
            reset();
            base.copyFrom(other);
            this.mana_limit = other.mana_limit;
            this.mana_xp = other.mana_xp;
        }
    }

    /// <summary>
    /// Holds a single list of mana upgrades after the ConfBase fields. Each upgrade is serialized
    /// as its own nested record.
    /// </summary>
    public class ConfManaUpgrades : ConfBase, IMetaStruct
    {
        public List<ConfManaUpgrade> upgrades = new List<ConfManaUpgrade>();

        public new static uint STATIC_CLASS_ID = 96789489;
        public new uint CLASS_ID()
        {
            return 96789489;
        }

        public new string CLASS_NAME()
        {
            return "ConfManaUpgrades";
        }

        /// <summary>
        /// Leaves upgrades non-null and empty after the base reset, so the reads and copies that
        /// follow can call Add directly.
        /// </summary>
        public new void reset()
        {
            base.reset();
            if (this.upgrades == null)
            {
                this.upgrades = new List<ConfManaUpgrade>();
            }
            this.upgrades.Clear();
        }

        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = writer.BeginArray(getFieldsCount());
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            return writer.EndArray();
        }

        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = base.writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            // A null list writes a header with count 0. Reading that back gives an empty, non-null
            // list.
            ret = writer.BeginArray(this.upgrades != null ? this.upgrades.Count : 0);
            if (ret != MetaIoError.SUCCESS) return ret;
            for (int i = 0; this.upgrades != null && i < this.upgrades.Count; ++i)
            {
                ret = this.upgrades[i].write(writer);
                if (ret != MetaIoError.SUCCESS) return ret;
            }
            ret = writer.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        public new MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = readFields(reader);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        /// <summary>
        /// After the base part, this reads one array of upgrades, creating a fresh ConfManaUpgrade
        /// for each element and adding it only once its read succeeds.
        /// </summary>
        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            {
                MetaIoError err = base.readFields(reader);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    return ret;
                }
            }
            {
                MetaIoError err = reader.BeginArray();
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfManaUpgrades.upgrades.BeginArray', " + ret);
                    return ret;
                }
                int sz = 0;
                ret = reader.GetArraySize(out sz);
                if (ret != MetaIoError.SUCCESS) return ret;
                // Pre-sizes the list to the announced count. A count of zero or below skips both
                // this step and the loop.
                if (this.upgrades.Capacity < sz) this.upgrades.Capacity = sz;
                while (sz > 0)
                {
                    var upgrades_item = new ConfManaUpgrade();
                    {
                        err = upgrades_item.read(reader);
                        ret = err;
                        if (err != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfManaUpgrades.upgrades.[]', " + ret);
                            return ret;
                        }
                    }
                    this.upgrades.Add(upgrades_item);
                    --sz;
                }
                {
                    err = reader.EndArray();
                    ret = err;
                    if (err != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfManaUpgrades.upgrades.EndArray', " + ret);
                        return ret;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Three counts the upgrades array plus whatever base.writeFields emits. Adding a field
        /// here means changing this number.
        /// </summary>
        public new int getFieldsCount()
        {
            return 3;
        }

        /// <summary>
        /// Each upgrade is cloned into a new object through its own copyFrom, so the two containers
        /// share no upgrade records.
        /// </summary>
        public void copyFrom(ConfManaUpgrades other)
        {
            reset();
            base.copyFrom(other);
            {
                int i = 0;
                while (other.upgrades != null && i < other.upgrades.Count)
                {
                    var t = new ConfManaUpgrade();
                    t.copyFrom(other.upgrades[i]);
                    this.upgrades.Add(t);
                    ++i;
                }
            }
        }
    }

    /// <summary>
    /// Stats for one level: level, hp and a float resistance. It has no base class, so its
    /// writeFields emits exactly these three values.
    /// </summary>
    public class ConfBaseStatsItem : IMetaStruct
    {
        public uint level;
        public uint hp;
        public float resistance;

        public static uint STATIC_CLASS_ID = 189425220;
        public uint CLASS_ID()
        {
            return 189425220;
        }

        public string CLASS_NAME()
        {
            return "ConfBaseStatsItem";
        }

        /// <summary>
        /// All three fields are value types, so no list needs to be rebuilt here.
        /// </summary>
        public void reset()
        {
            this.level = 0;
            this.hp = 0;
            this.resistance = 0;
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = writer.BeginArray(getFieldsCount());
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.WriteU32(this.level);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteU32(this.hp);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.WriteFloat(this.resistance);
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = readFields(reader);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        /// <summary>
        /// Reads level, hp and resistance in the order writeFields writes them. On a failure the
        /// fields not yet read stay at zero from reset.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            {
                MetaIoError err = reader.ReadU32(ref this.level);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfBaseStatsItem.level', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadU32(ref this.hp);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfBaseStatsItem.hp', " + ret);
                    return ret;
                }
            }
            {
                MetaIoError err = reader.ReadFloat(ref this.resistance);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfBaseStatsItem.resistance', " + ret);
                    return ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// Three matches level, hp and resistance.
        /// </summary>
        public int getFieldsCount()
        {
            return 3;
        }

        /// <summary>
        /// Copies the three values. other must not be null.
        /// </summary>
        public void copyFrom(ConfBaseStatsItem other)
        {
            reset();
            this.level = other.level;
            this.hp = other.hp;
            this.resistance = other.resistance;
        }
    }

    /// <summary>
    /// Holds a list of per-level stat items after the ConfBase fields. Nothing here checks the
    /// order of the items or whether their level values are unique.
    /// </summary>
    public class ConfBaseStats : ConfBase, IMetaStruct
    {
        public List<ConfBaseStatsItem> items = new List<ConfBaseStatsItem>();

        public new static uint STATIC_CLASS_ID = 43442655;
        public new uint CLASS_ID()
        {
            return 43442655;
        }

        public new string CLASS_NAME()
        {
            return "ConfBaseStats";
        }

        public new void reset()
        {
            base.reset();
            if (this.items == null)
            {
                this.items = new List<ConfBaseStatsItem>();
            }
            this.items.Clear();
        }

        public new MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = writer.BeginArray(getFieldsCount());
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            return writer.EndArray();
        }

        /// <summary>
        /// Writes the base fields, then every item wrapped in its own array through write. A null
        /// list gives an array with count 0.
        /// </summary>
        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = base.writeFields(writer);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = writer.BeginArray(this.items != null ? this.items.Count : 0);
            if (ret != MetaIoError.SUCCESS) return ret;
            for (int i = 0; this.items != null && i < this.items.Count; ++i)
            {
                ret = this.items[i].write(writer);
                if (ret != MetaIoError.SUCCESS) return ret;
            }
            ret = writer.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        public new MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = readFields(reader);
            if (ret != MetaIoError.SUCCESS) return ret;
            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS) return ret;
            return ret;
        }

        /// <summary>
        /// After the base part, reads the items array, where each element is a fresh
        /// ConfBaseStatsItem filled by its own read. If an element fails, the items read before it
        /// stay in the list and the error is returned.
        /// </summary>
        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            {
                MetaIoError err = base.readFields(reader);
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    return ret;
                }
            }
            {
                MetaIoError err = reader.BeginArray();
                ret = err;
                if (err != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfBaseStats.items.BeginArray', " + ret);
                    return ret;
                }
                int sz = 0;
                ret = reader.GetArraySize(out sz);
                if (ret != MetaIoError.SUCCESS) return ret;
                // Reserves room for the announced number of items. For example, a size of 10 with
                // a capacity of 4 raises the capacity to 10 before any Add.
                if (this.items.Capacity < sz) this.items.Capacity = sz;
                while (sz > 0)
                {
                    var items_item = new ConfBaseStatsItem();
                    {
                        err = items_item.read(reader);
                        ret = err;
                        if (err != MetaIoError.SUCCESS)
                        {
                            MetaHelper.LogError("Failed read 'ConfBaseStats.items.[]', " + ret);
                            return ret;
                        }
                    }
                    this.items.Add(items_item);
                    --sz;
                }
                {
                    err = reader.EndArray();
                    ret = err;
                    if (err != MetaIoError.SUCCESS)
                    {
                        MetaHelper.LogError("Failed read 'ConfBaseStats.items.EndArray', " + ret);
                        return ret;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Three counts the items array plus whatever base.writeFields emits.
        /// </summary>
        public new int getFieldsCount()
        {
            return 3;
        }

        /// <summary>
        /// Deep copy: the base part is copied first, then each item is rebuilt through its own
        /// copyFrom. A null source list leaves this list empty.
        /// </summary>
        public void copyFrom(ConfBaseStats other)
        {
            reset();
            base.copyFrom(other);
            {
                int i = 0;
                while (other.items != null && i < other.items.Count)
                {
                    var t = new ConfBaseStatsItem();
                    t.copyFrom(other.items[i]);
                    this.items.Add(t);
                    ++i;
                }
            }
        }
    }
}
