/*
 * Defines three configuration records that each turn themselves into a flat sequence of typed
 * values through an IDataWriter and rebuild themselves from an IDataReader. Each type follows the
 * same pattern. write opens an outer array sized by getFieldsCount, writeFields emits the values
 * in a fixed order, and EndArray closes it. read and readFields mirror this and must consume
 * values in exactly the order writeFields produced them. reset puts an instance back to zero
 * values and empty lists before every readFields and copyFrom, so a reused object never keeps or
 * appends to stale data. Every I/O step returns a MetaIoError, and the first result other than
 * SUCCESS stops the operation and is passed straight back to the caller.
 */
namespace game {
    /// <summary>
    /// Difficulty record built on ConfBase, so the base class's own fields always come first in the
    /// serialized order, ahead of the item list, two ratios and ten numeric lists declared here.
    /// </summary>
    public class ConfLocationLevelDifficulty : ConfBase, IMetaStruct {
        /// <summary>
        /// Scalar ratio written as a float right after the items array; it is reset to 0 and copied
        /// by value.
        /// </summary>
        public float armor_delta_ratio;
        /// <summary>
        /// Second scalar ratio, written immediately after armor_delta_ratio and read back in that
        /// same position.
        /// </summary>
        public float weapon_delta_ratio;
        /// <summary>
        /// Nested records; each element serializes itself through its own write/read, and copyFrom
        /// clones every element instead of sharing references with the source.
        /// </summary>
        public System.Collections.Generic.List<ConfLocationLevelDifficultyItem> items = new System.Collections.Generic.List<ConfLocationLevelDifficultyItem>();
        /// <summary>
        /// The ehp lists hold unsigned 32-bit values written with WriteU32; the ranged and melee
        /// variants are separate lists serialized one after the other.
        /// </summary>
        public System.Collections.Generic.List<uint> ehp2levels_ranged = new System.Collections.Generic.List<uint>();
        public System.Collections.Generic.List<uint> ehp2levels_melee = new System.Collections.Generic.List<uint>();
        /// <summary>
        /// The no_adjust variants are independent lists with their own arrays in the stream, placed
        /// after the adjusted ranged and melee lists of the same kind.
        /// </summary>
        public System.Collections.Generic.List<uint> ehp2levels_ranged_no_adjust = new System.Collections.Generic.List<uint>();
        public System.Collections.Generic.List<uint> ehp2levels_melee_no_adjust = new System.Collections.Generic.List<uint>();
        /// <summary>
        /// Armor lists are also unsigned 32-bit and come after all four ehp lists in the serialized
        /// order.
        /// </summary>
        public System.Collections.Generic.List<uint> armor2levels_ranged = new System.Collections.Generic.List<uint>();
        public System.Collections.Generic.List<uint> armor2levels_melee = new System.Collections.Generic.List<uint>();
        /// <summary>
        /// The weapon lists hold floats (WriteFloat/ReadFloat) instead of unsigned integers, and
        /// they are the last four arrays in the stream.
        /// </summary>
        public System.Collections.Generic.List<float> weapon2levels_ranged = new System.Collections.Generic.List<float>();
        public System.Collections.Generic.List<float> weapon2levels_melee = new System.Collections.Generic.List<float>();
        public System.Collections.Generic.List<float> weapon2levels_ranged_no_adjust = new System.Collections.Generic.List<float>();
        public System.Collections.Generic.List<float> weapon2levels_melee_no_adjust = new System.Collections.Generic.List<float>();
        /// <summary>
        /// The field initializers already create every list, so a freshly constructed instance can
        /// be written or read without calling reset first.
        /// </summary>
        public ConfLocationLevelDifficulty() {
        }
        /// <summary>
        /// Holds the same number that CLASS_ID returns, but CLASS_ID returns its own literal and
        /// does not read this field, so changing one leaves the other unchanged.
        /// </summary>
        public static uint STATIC_CLASS_ID = 39105058u;
        /// <summary>
        /// Returns a fixed identifier for this record type. It is the same value as
        /// STATIC_CLASS_ID, which makes it available without an instance.
        /// </summary>
        public uint CLASS_ID() {
            return 39105058u;
        }
        public string CLASS_NAME() {
            return "ConfLocationLevelDifficulty";
        }
        /// <summary>
        /// Restores the state a new instance has. Lists are emptied in place instead of being
        /// replaced, so their existing capacity is kept for the next read.
        /// </summary>
        public void reset() {
            // Base fields are reset first, matching the order in which readFields and copyFrom
            // handle the base part before this class's own fields.
            base.reset();
            // A list field may have been set to null from outside because the fields are public;
            // it is recreated before Clear so reset never dereferences null.
            if (items == null) {
                items = new System.Collections.Generic.List<ConfLocationLevelDifficultyItem>();
            }
            items.Clear();
            // Both ratios return to 0 so a failed or partial read later on cannot leave values
            // from an earlier load.
            armor_delta_ratio = 0f;
            weapon_delta_ratio = 0f;
            if (ehp2levels_ranged == null) {
                ehp2levels_ranged = new System.Collections.Generic.List<uint>();
            }
            ehp2levels_ranged.Clear();
            if (ehp2levels_melee == null) {
                ehp2levels_melee = new System.Collections.Generic.List<uint>();
            }
            ehp2levels_melee.Clear();
            if (ehp2levels_ranged_no_adjust == null) {
                ehp2levels_ranged_no_adjust = new System.Collections.Generic.List<uint>();
            }
            ehp2levels_ranged_no_adjust.Clear();
            if (ehp2levels_melee_no_adjust == null) {
                ehp2levels_melee_no_adjust = new System.Collections.Generic.List<uint>();
            }
            ehp2levels_melee_no_adjust.Clear();
            if (armor2levels_ranged == null) {
                armor2levels_ranged = new System.Collections.Generic.List<uint>();
            }
            armor2levels_ranged.Clear();
            if (armor2levels_melee == null) {
                armor2levels_melee = new System.Collections.Generic.List<uint>();
            }
            armor2levels_melee.Clear();
            if (weapon2levels_ranged == null) {
                weapon2levels_ranged = new System.Collections.Generic.List<float>();
            }
            weapon2levels_ranged.Clear();
            if (weapon2levels_melee == null) {
                weapon2levels_melee = new System.Collections.Generic.List<float>();
            }
            weapon2levels_melee.Clear();
            if (weapon2levels_ranged_no_adjust == null) {
                weapon2levels_ranged_no_adjust = new System.Collections.Generic.List<float>();
            }
            weapon2levels_ranged_no_adjust.Clear();
            if (weapon2levels_melee_no_adjust == null) {
                weapon2levels_melee_no_adjust = new System.Collections.Generic.List<float>();
            }
            weapon2levels_melee_no_adjust.Clear();
        }
        /// <summary>
        /// Wraps all fields in one outer array. The size passed to BeginArray comes from
        /// getFieldsCount, not from counting what writeFields actually emits.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            // An error from opening the outer array ends the call before any field is written.
            MetaIoError ret = writer.BeginArray(getFieldsCount());
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            // On a field error the outer array is left open, and the error is returned without
            // calling EndArray.
            ret = writeFields(writer);
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            // The result of EndArray becomes the result of the whole write.
            return writer.EndArray();
        }
        /// <summary>
        /// Emits the base fields, then this class's fields in declaration-independent fixed order:
        /// items, the two ratios, four ehp arrays, two armor arrays, then four weapon arrays.
        /// readFields must consume them in this exact sequence.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError ret = MetaIoError.SUCCESS;
            // The base class writes its fields first; any failure there stops the call before
            // anything of this class is written.
            if ((ret = base.writeFields(writer)) != MetaIoError.SUCCESS) {
                return ret;
            }
            // A null list is written as an empty array (size 0), so a null field and an empty list
            // produce identical output and both read back as an empty list.
            if ((ret = writer.BeginArray((items != null ? items.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            // Repeating the null check in the loop condition lets the same loop handle a null list
            // by simply running zero times.
            for (int i = 0; items != null && i < items.Count; ++i) {
                // Each item writes its own nested array through its write method, so the stream
                // holds one sub-array per element.
                if ((ret = items[i].write(writer)) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            // The ratios are bare floats with no array wrapper, written between the items array
            // and the first ehp array.
            if ((ret = writer.WriteFloat(armor_delta_ratio)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if ((ret = writer.WriteFloat(weapon_delta_ratio)) != MetaIoError.SUCCESS) {
                return ret;
            }
            // For example, ehp2levels_ranged = [10, 20, 30] produces BeginArray(3), WriteU32(10),
            // WriteU32(20), WriteU32(30), EndArray; an empty or null list produces BeginArray(0)
            // followed directly by EndArray.
            if ((ret = writer.BeginArray((ehp2levels_ranged != null ? ehp2levels_ranged.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            for (int i = 0; ehp2levels_ranged != null && i < ehp2levels_ranged.Count; ++i) {
                if ((ret = writer.WriteU32(ehp2levels_ranged[i])) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            if ((ret = writer.BeginArray((ehp2levels_melee != null ? ehp2levels_melee.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            for (int i = 0; ehp2levels_melee != null && i < ehp2levels_melee.Count; ++i) {
                if ((ret = writer.WriteU32(ehp2levels_melee[i])) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            // Same array pattern for the ranged no_adjust ehp values, written after both adjusted
            // ehp arrays.
            if ((ret = writer.BeginArray((ehp2levels_ranged_no_adjust != null ? ehp2levels_ranged_no_adjust.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            for (int i = 0; ehp2levels_ranged_no_adjust != null && i < ehp2levels_ranged_no_adjust.Count; ++i) {
                if ((ret = writer.WriteU32(ehp2levels_ranged_no_adjust[i])) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            if ((ret = writer.BeginArray((ehp2levels_melee_no_adjust != null ? ehp2levels_melee_no_adjust.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            for (int i = 0; ehp2levels_melee_no_adjust != null && i < ehp2levels_melee_no_adjust.Count; ++i) {
                if ((ret = writer.WriteU32(ehp2levels_melee_no_adjust[i])) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            // Armor arrays follow the four ehp arrays, still as unsigned 32-bit values.
            if ((ret = writer.BeginArray((armor2levels_ranged != null ? armor2levels_ranged.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            for (int i = 0; armor2levels_ranged != null && i < armor2levels_ranged.Count; ++i) {
                if ((ret = writer.WriteU32(armor2levels_ranged[i])) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            if ((ret = writer.BeginArray((armor2levels_melee != null ? armor2levels_melee.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            for (int i = 0; armor2levels_melee != null && i < armor2levels_melee.Count; ++i) {
                if ((ret = writer.WriteU32(armor2levels_melee[i])) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            // From here on the elements are floats. If a reader expected WriteU32 values here,
            // every value after this point would be read with the wrong type.
            if ((ret = writer.BeginArray((weapon2levels_ranged != null ? weapon2levels_ranged.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            for (int i = 0; weapon2levels_ranged != null && i < weapon2levels_ranged.Count; ++i) {
                if ((ret = writer.WriteFloat(weapon2levels_ranged[i])) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            if ((ret = writer.BeginArray((weapon2levels_melee != null ? weapon2levels_melee.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            for (int i = 0; weapon2levels_melee != null && i < weapon2levels_melee.Count; ++i) {
                if ((ret = writer.WriteFloat(weapon2levels_melee[i])) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            if ((ret = writer.BeginArray((weapon2levels_ranged_no_adjust != null ? weapon2levels_ranged_no_adjust.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            for (int i = 0; weapon2levels_ranged_no_adjust != null && i < weapon2levels_ranged_no_adjust.Count; ++i) {
                if ((ret = writer.WriteFloat(weapon2levels_ranged_no_adjust[i])) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            if ((ret = writer.BeginArray((weapon2levels_melee_no_adjust != null ? weapon2levels_melee_no_adjust.Count : 0))) != MetaIoError.SUCCESS) {
                return ret;
            }
            for (int i = 0; weapon2levels_melee_no_adjust != null && i < weapon2levels_melee_no_adjust.Count; ++i) {
                if ((ret = writer.WriteFloat(weapon2levels_melee_no_adjust[i])) != MetaIoError.SUCCESS) {
                    return ret;
                }
            }
            if ((ret = writer.EndArray()) != MetaIoError.SUCCESS) {
                return ret;
            }
            // Reaching this line means every step returned SUCCESS, so ret is SUCCESS.
            return ret;
        }
        /// <summary>
        /// Counterpart of write: expects one outer array and delegates its contents to readFields.
        /// The array size the reader reports is not compared with getFieldsCount here.
        /// </summary>
        public MetaIoError read(IDataReader reader) {
            MetaIoError ret = MetaIoError.SUCCESS;
            // Enters the outer array that write opened with BeginArray(getFieldsCount()).
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            ret = readFields(reader);
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            // EndArray is only attempted after every field was read successfully; any earlier
            // error returns with the reader still inside the array.
            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Rebuilds the object from the stream in the order writeFields uses. On any failure it
        /// returns at once, leaving the fields read so far filled in and the rest at their reset
        /// values.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError ret = MetaIoError.SUCCESS;
            // Clearing first is required because every list below is filled with Add; without
            // reset, reading into a reused instance would append to the old contents.
            reset();
            // Base fields are consumed first because writeFields emitted them first.
            if ((ret = base.readFields(reader)) != MetaIoError.SUCCESS) {
                return ret;
            }
            // Each failing step logs the field name and stage (BeginArray, element, EndArray)
            // together with the error code before returning it.
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.items.BeginArray\', " + ret);
                return ret;
            }
            // GetArraySize reports how many elements the current array holds, and that count
            // drives the loop below.
            int items_size = 0;
            if ((ret = reader.GetArraySize(ref items_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            // Capacity is only raised, never lowered, so a list that held more elements earlier
            // keeps its larger buffer; for a size of 0 or less nothing changes.
            if (items.Capacity < items_size) {
                items.Capacity = items_size;
            }
            // Counts the size down to zero, reading one element per pass. A size of 0 or a
            // negative size reads no elements.
            while (items_size > 0) {
                // A new item is created for each element, so items never share state with each
                // other.
                ConfLocationLevelDifficultyItem items_tmp = new ConfLocationLevelDifficultyItem();
                if ((ret = items_tmp.read(reader)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.items.[]\', " + ret);
                    return ret;
                }
                // An element is only added after it was read successfully; a failure part way
                // through leaves the elements read so far in the list.
                items.Add(items_tmp);
                --items_size;
            }
            // EndArray must follow the elements; it fails if the stream holds more or fewer values
            // than the reported size.
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.items.EndArray\', " + ret);
                return ret;
            }
            // The ratios are read directly into the fields through ref, in the same order they
            // were written.
            if ((ret = reader.ReadFloat(ref armor_delta_ratio)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.armor_delta_ratio\', " + ret);
                return ret;
            }
            if ((ret = reader.ReadFloat(ref weapon_delta_ratio)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon_delta_ratio\', " + ret);
                return ret;
            }
            // Same BeginArray, size, loop, EndArray pattern as items, now for unsigned 32-bit ehp
            // values.
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_ranged.BeginArray\', " + ret);
                return ret;
            }
            int ehp2levels_ranged_size = 0;
            if ((ret = reader.GetArraySize(ref ehp2levels_ranged_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if (ehp2levels_ranged.Capacity < ehp2levels_ranged_size) {
                ehp2levels_ranged.Capacity = ehp2levels_ranged_size;
            }
            while (ehp2levels_ranged_size > 0) {
                // The temporary starts at 0 and is only added to the list if ReadU32 succeeds.
                uint ehp2levels_ranged_tmp = 0;
                if ((ret = reader.ReadU32(ref ehp2levels_ranged_tmp)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_ranged.[]\', " + ret);
                    return ret;
                }
                ehp2levels_ranged.Add(ehp2levels_ranged_tmp);
                --ehp2levels_ranged_size;
            }
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_ranged.EndArray\', " + ret);
                return ret;
            }
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_melee.BeginArray\', " + ret);
                return ret;
            }
            int ehp2levels_melee_size = 0;
            if ((ret = reader.GetArraySize(ref ehp2levels_melee_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if (ehp2levels_melee.Capacity < ehp2levels_melee_size) {
                ehp2levels_melee.Capacity = ehp2levels_melee_size;
            }
            while (ehp2levels_melee_size > 0) {
                uint ehp2levels_melee_tmp = 0;
                if ((ret = reader.ReadU32(ref ehp2levels_melee_tmp)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_melee.[]\', " + ret);
                    return ret;
                }
                ehp2levels_melee.Add(ehp2levels_melee_tmp);
                --ehp2levels_melee_size;
            }
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_melee.EndArray\', " + ret);
                return ret;
            }
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_ranged_no_adjust.BeginArray\', " + ret);
                return ret;
            }
            int ehp2levels_ranged_no_adjust_size = 0;
            if ((ret = reader.GetArraySize(ref ehp2levels_ranged_no_adjust_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if (ehp2levels_ranged_no_adjust.Capacity < ehp2levels_ranged_no_adjust_size) {
                ehp2levels_ranged_no_adjust.Capacity = ehp2levels_ranged_no_adjust_size;
            }
            while (ehp2levels_ranged_no_adjust_size > 0) {
                uint ehp2levels_ranged_no_adjust_tmp = 0;
                if ((ret = reader.ReadU32(ref ehp2levels_ranged_no_adjust_tmp)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_ranged_no_adjust.[]\', " + ret);
                    return ret;
                }
                ehp2levels_ranged_no_adjust.Add(ehp2levels_ranged_no_adjust_tmp);
                --ehp2levels_ranged_no_adjust_size;
            }
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_ranged_no_adjust.EndArray\', " + ret);
                return ret;
            }
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_melee_no_adjust.BeginArray\', " + ret);
                return ret;
            }
            int ehp2levels_melee_no_adjust_size = 0;
            if ((ret = reader.GetArraySize(ref ehp2levels_melee_no_adjust_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if (ehp2levels_melee_no_adjust.Capacity < ehp2levels_melee_no_adjust_size) {
                ehp2levels_melee_no_adjust.Capacity = ehp2levels_melee_no_adjust_size;
            }
            while (ehp2levels_melee_no_adjust_size > 0) {
                uint ehp2levels_melee_no_adjust_tmp = 0;
                if ((ret = reader.ReadU32(ref ehp2levels_melee_no_adjust_tmp)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_melee_no_adjust.[]\', " + ret);
                    return ret;
                }
                ehp2levels_melee_no_adjust.Add(ehp2levels_melee_no_adjust_tmp);
                --ehp2levels_melee_no_adjust_size;
            }
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.ehp2levels_melee_no_adjust.EndArray\', " + ret);
                return ret;
            }
            // Armor arrays are read after all four ehp arrays, mirroring the write order.
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.armor2levels_ranged.BeginArray\', " + ret);
                return ret;
            }
            int armor2levels_ranged_size = 0;
            if ((ret = reader.GetArraySize(ref armor2levels_ranged_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if (armor2levels_ranged.Capacity < armor2levels_ranged_size) {
                armor2levels_ranged.Capacity = armor2levels_ranged_size;
            }
            while (armor2levels_ranged_size > 0) {
                uint armor2levels_ranged_tmp = 0;
                if ((ret = reader.ReadU32(ref armor2levels_ranged_tmp)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.armor2levels_ranged.[]\', " + ret);
                    return ret;
                }
                armor2levels_ranged.Add(armor2levels_ranged_tmp);
                --armor2levels_ranged_size;
            }
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.armor2levels_ranged.EndArray\', " + ret);
                return ret;
            }
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.armor2levels_melee.BeginArray\', " + ret);
                return ret;
            }
            int armor2levels_melee_size = 0;
            if ((ret = reader.GetArraySize(ref armor2levels_melee_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if (armor2levels_melee.Capacity < armor2levels_melee_size) {
                armor2levels_melee.Capacity = armor2levels_melee_size;
            }
            while (armor2levels_melee_size > 0) {
                uint armor2levels_melee_tmp = 0;
                if ((ret = reader.ReadU32(ref armor2levels_melee_tmp)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.armor2levels_melee.[]\', " + ret);
                    return ret;
                }
                armor2levels_melee.Add(armor2levels_melee_tmp);
                --armor2levels_melee_size;
            }
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.armor2levels_melee.EndArray\', " + ret);
                return ret;
            }
            // The weapon arrays read floats. From here on the reader must find float values, or
            // ReadFloat returns an error that ends the read.
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_ranged.BeginArray\', " + ret);
                return ret;
            }
            int weapon2levels_ranged_size = 0;
            if ((ret = reader.GetArraySize(ref weapon2levels_ranged_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if (weapon2levels_ranged.Capacity < weapon2levels_ranged_size) {
                weapon2levels_ranged.Capacity = weapon2levels_ranged_size;
            }
            while (weapon2levels_ranged_size > 0) {
                float weapon2levels_ranged_tmp = 0f;
                if ((ret = reader.ReadFloat(ref weapon2levels_ranged_tmp)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_ranged.[]\', " + ret);
                    return ret;
                }
                weapon2levels_ranged.Add(weapon2levels_ranged_tmp);
                --weapon2levels_ranged_size;
            }
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_ranged.EndArray\', " + ret);
                return ret;
            }
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_melee.BeginArray\', " + ret);
                return ret;
            }
            int weapon2levels_melee_size = 0;
            if ((ret = reader.GetArraySize(ref weapon2levels_melee_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if (weapon2levels_melee.Capacity < weapon2levels_melee_size) {
                weapon2levels_melee.Capacity = weapon2levels_melee_size;
            }
            while (weapon2levels_melee_size > 0) {
                float weapon2levels_melee_tmp = 0f;
                if ((ret = reader.ReadFloat(ref weapon2levels_melee_tmp)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_melee.[]\', " + ret);
                    return ret;
                }
                weapon2levels_melee.Add(weapon2levels_melee_tmp);
                --weapon2levels_melee_size;
            }
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_melee.EndArray\', " + ret);
                return ret;
            }
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_ranged_no_adjust.BeginArray\', " + ret);
                return ret;
            }
            int weapon2levels_ranged_no_adjust_size = 0;
            if ((ret = reader.GetArraySize(ref weapon2levels_ranged_no_adjust_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if (weapon2levels_ranged_no_adjust.Capacity < weapon2levels_ranged_no_adjust_size) {
                weapon2levels_ranged_no_adjust.Capacity = weapon2levels_ranged_no_adjust_size;
            }
            while (weapon2levels_ranged_no_adjust_size > 0) {
                float weapon2levels_ranged_no_adjust_tmp = 0f;
                if ((ret = reader.ReadFloat(ref weapon2levels_ranged_no_adjust_tmp)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_ranged_no_adjust.[]\', " + ret);
                    return ret;
                }
                weapon2levels_ranged_no_adjust.Add(weapon2levels_ranged_no_adjust_tmp);
                --weapon2levels_ranged_no_adjust_size;
            }
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_ranged_no_adjust.EndArray\', " + ret);
                return ret;
            }
            if ((ret = reader.BeginArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_melee_no_adjust.BeginArray\', " + ret);
                return ret;
            }
            int weapon2levels_melee_no_adjust_size = 0;
            if ((ret = reader.GetArraySize(ref weapon2levels_melee_no_adjust_size)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if (weapon2levels_melee_no_adjust.Capacity < weapon2levels_melee_no_adjust_size) {
                weapon2levels_melee_no_adjust.Capacity = weapon2levels_melee_no_adjust_size;
            }
            while (weapon2levels_melee_no_adjust_size > 0) {
                float weapon2levels_melee_no_adjust_tmp = 0f;
                if ((ret = reader.ReadFloat(ref weapon2levels_melee_no_adjust_tmp)) != MetaIoError.SUCCESS) {
                    MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_melee_no_adjust.[]\', " + ret);
                    return ret;
                }
                weapon2levels_melee_no_adjust.Add(weapon2levels_melee_no_adjust_tmp);
                --weapon2levels_melee_no_adjust_size;
            }
            if ((ret = reader.EndArray()) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfLocationLevelDifficulty.weapon2levels_melee_no_adjust.EndArray\', " + ret);
                return ret;
            }
            // Reaching this line means all fifteen steps after the base read returned SUCCESS.
            return ret;
        }
        /// <summary>
        /// write passes this number to BeginArray as the size of the outer array that writeFields
        /// fills, so adding or removing a serialized field means changing this value too.
        /// </summary>
        public int getFieldsCount() {
            return 15;
        }
        /// <summary>
        /// Makes this instance an independent copy of other. Items are cloned element by element
        /// and the numeric lists are copied value by value, so later changes to other do not show
        /// up here.
        /// </summary>
        public void copyFrom(ConfLocationLevelDifficulty other) {
            // reset empties every list first, so the Add calls below produce exactly other's
            // contents instead of appending to existing ones.
            this.reset();
            // Base fields are copied after reset, following the same base-first order as
            // readFields.
            base.copyFrom(other);
            // A null list in other is treated as empty, which leaves the matching list here empty.
            for (int i = 0; other.items != null && i < other.items.Count; ++i) {
                // A fresh item plus copyFrom gives a deep copy, so editing an item here leaves
                // other's item unchanged.
                ConfLocationLevelDifficultyItem items_tmp = new ConfLocationLevelDifficultyItem();
                items_tmp.copyFrom(other.items[i]);
                items.Add(items_tmp);
            }
            // Both ratios are plain floats and are copied directly.
            this.armor_delta_ratio = other.armor_delta_ratio;
            this.weapon_delta_ratio = other.weapon_delta_ratio;
            // Elements are uint or float values, so adding them one by one copies their values and
            // shares no list with other.
            for (int i = 0; other.ehp2levels_ranged != null && i < other.ehp2levels_ranged.Count; ++i) {
                ehp2levels_ranged.Add(other.ehp2levels_ranged[i]);
            }
            for (int i = 0; other.ehp2levels_melee != null && i < other.ehp2levels_melee.Count; ++i) {
                ehp2levels_melee.Add(other.ehp2levels_melee[i]);
            }
            for (int i = 0; other.ehp2levels_ranged_no_adjust != null && i < other.ehp2levels_ranged_no_adjust.Count; ++i) {
                ehp2levels_ranged_no_adjust.Add(other.ehp2levels_ranged_no_adjust[i]);
            }
            for (int i = 0; other.ehp2levels_melee_no_adjust != null && i < other.ehp2levels_melee_no_adjust.Count; ++i) {
                ehp2levels_melee_no_adjust.Add(other.ehp2levels_melee_no_adjust[i]);
            }
            for (int i = 0; other.armor2levels_ranged != null && i < other.armor2levels_ranged.Count; ++i) {
                armor2levels_ranged.Add(other.armor2levels_ranged[i]);
            }
            for (int i = 0; other.armor2levels_melee != null && i < other.armor2levels_melee.Count; ++i) {
                armor2levels_melee.Add(other.armor2levels_melee[i]);
            }
            for (int i = 0; other.weapon2levels_ranged != null && i < other.weapon2levels_ranged.Count; ++i) {
                weapon2levels_ranged.Add(other.weapon2levels_ranged[i]);
            }
            for (int i = 0; other.weapon2levels_melee != null && i < other.weapon2levels_melee.Count; ++i) {
                weapon2levels_melee.Add(other.weapon2levels_melee[i]);
            }
            for (int i = 0; other.weapon2levels_ranged_no_adjust != null && i < other.weapon2levels_ranged_no_adjust.Count; ++i) {
                weapon2levels_ranged_no_adjust.Add(other.weapon2levels_ranged_no_adjust[i]);
            }
            for (int i = 0; other.weapon2levels_melee_no_adjust != null && i < other.weapon2levels_melee_no_adjust.Count; ++i) {
                weapon2levels_melee_no_adjust.Add(other.weapon2levels_melee_no_adjust[i]);
            }
        }
    }
    /// <summary>
    /// Two-field record (a modifier kind and a float amount) that does not derive from ConfBase, so
    /// it has no base fields to write, read, reset or copy.
    /// </summary>
    public class ConfModifierRatingValue : IMetaStruct {
        /// <summary>
        /// Stored in the stream as a signed 32-bit integer through a cast, not by name, so the
        /// numeric values of EnumModifier members define the serialized form.
        /// </summary>
        public EnumModifier type;
        /// <summary>
        /// Float amount written after type.
        /// </summary>
        public float value;
        public ConfModifierRatingValue() {
        }
        public static uint STATIC_CLASS_ID = 173505056u;
        public uint CLASS_ID() {
            return 173505056u;
        }
        public string CLASS_NAME() {
            return "ConfModifierRatingValue";
        }
        /// <summary>
        /// Returns to EnumModifier.NONE and 0, the state that readFields starts from before each
        /// read.
        /// </summary>
        public void reset() {
            type = EnumModifier.NONE;
            value = 0f;
        }
        /// <summary>
        /// Same outer-array wrapper as the other records, sized by getFieldsCount, which is 2.
        /// </summary>
        public MetaIoError write(IDataWriter writer) {
            MetaIoError ret = writer.BeginArray(getFieldsCount());
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            ret = writeFields(writer);
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            return writer.EndArray();
        }
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError ret = MetaIoError.SUCCESS;
            // The enum is cast to int, so for example a member whose underlying value is 3 is
            // written as the integer 3.
            if ((ret = writer.WriteI32((int)type)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if ((ret = writer.WriteFloat(value)) != MetaIoError.SUCCESS) {
                return ret;
            }
            return ret;
        }
        public MetaIoError read(IDataReader reader) {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            ret = readFields(reader);
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Reads type and then value; if the type read fails, value stays at 0 from reset.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            // A local int is needed because an enum field cannot be passed by ref to ReadI32,
            // which takes an int.
            int type_int = 0;
            if ((ret = reader.ReadI32(ref type_int)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfModifierRatingValue.type\', " + ret);
                return ret;
            }
            // The cast accepts any integer, so a number with no matching EnumModifier member still
            // becomes a value of that enum type rather than an error.
            type = (EnumModifier)type_int;
            if ((ret = reader.ReadFloat(ref value)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfModifierRatingValue.value\', " + ret);
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Matches the two values writeFields emits: type and value.
        /// </summary>
        public int getFieldsCount() {
            return 2;
        }
        /// <summary>
        /// Both fields are value types, so assigning them directly gives a full copy; the preceding
        /// reset has no remaining effect once both fields are overwritten.
        /// </summary>
        public void copyFrom(ConfModifierRatingValue other) {
            this.reset();
            this.type = other.type;
            this.value = other.value;
        }
    }
    /// <summary>
    /// Pairs an unsigned level with a float multiplier; like ConfModifierRatingValue it has no base
    /// class and serializes as a two-element array.
    /// </summary>
    public class ConfRatingUpgradeMult : IMetaStruct {
        /// <summary>
        /// Written with WriteU32 as the first value of the record.
        /// </summary>
        public uint level;
        /// <summary>
        /// Float written second, right after level.
        /// </summary>
        public float mult;
        public ConfRatingUpgradeMult() {
        }
        public static uint STATIC_CLASS_ID = 127228358u;
        public uint CLASS_ID() {
            return 127228358u;
        }
        public string CLASS_NAME() {
            return "ConfRatingUpgradeMult";
        }
        /// <summary>
        /// Zeros both fields, which is also what a failed read leaves for any field not yet read.
        /// </summary>
        public void reset() {
            level = 0;
            mult = 0f;
        }
        public MetaIoError write(IDataWriter writer) {
            MetaIoError ret = writer.BeginArray(getFieldsCount());
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            ret = writeFields(writer);
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            return writer.EndArray();
        }
        /// <summary>
        /// Emits level and then mult, the order readFields expects.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError ret = MetaIoError.SUCCESS;
            if ((ret = writer.WriteU32(level)) != MetaIoError.SUCCESS) {
                return ret;
            }
            if ((ret = writer.WriteFloat(mult)) != MetaIoError.SUCCESS) {
                return ret;
            }
            return ret;
        }
        public MetaIoError read(IDataReader reader) {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            ret = readFields(reader);
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS) {
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Resets, then reads level and mult in the same order writeFields used; an error on level
        /// returns before mult is touched.
        /// </summary>
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError ret = MetaIoError.SUCCESS;
            reset();
            // Reads straight into the field through ref, so no temporary is needed here, unlike
            // the enum case.
            if ((ret = reader.ReadU32(ref level)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfRatingUpgradeMult.level\', " + ret);
                return ret;
            }
            if ((ret = reader.ReadFloat(ref mult)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read \'ConfRatingUpgradeMult.mult\', " + ret);
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Two serialized values, level and mult, which write uses as the size of the outer array.
        /// </summary>
        public int getFieldsCount() {
            return 2;
        }
        /// <summary>
        /// Both fields are value types, so the copy shares nothing with other.
        /// </summary>
        public void copyFrom(ConfRatingUpgradeMult other) {
            this.reset();
            this.level = other.level;
            this.mult = other.mult;
        }
    }
}
