/*
 * Holds one item record of 33 values and moves it to and from an IDataWriter or IDataReader as a
 * single array. The values are counts and levels, two signed extras, three socket slots with
 * levels, five affix slots each with an id, a level and a float value, and four trailing values.
 * write and read wrap writeFields and readFields in BeginArray and EndArray, and those two methods
 * share one fixed order that is the layout. readFields starts from reset, where amount defaults to
 * 1 rather than 0. Only the first four values are required; from level on, a DATA_MISSING result
 * ends the read successfully.
 */
namespace game
{
    /// <summary>
    /// A value type holding 33 fields, so each pass by value, including copyFrom's parameter,
    /// copies all of them. Mutating members change only the instance they run on.
    /// </summary>
    public struct DataItem : IMetaStruct
    {
        public uint player_id;
        public uint id;
        /// <summary>
        /// Defaults to 1 in reset; this is the only field whose default is not zero.
        /// </summary>
        public uint amount;
        public uint list;
        public uint level;
        public uint loot_level;
        /// <summary>
        /// extra_1 and extra_2 are the only signed integers here and use WriteI32 and ReadI32.
        /// </summary>
        public int extra_1;
        public int extra_2;
        /// <summary>
        /// Three socket slots. Their socketN_level bytes are serialised after all three socket ids,
        /// not beside each one.
        /// </summary>
        public uint socket1;
        public uint socket2;
        public uint socket3;
        public byte socket1_level;
        public byte socket2_level;
        public byte socket3_level;
        /// <summary>
        /// Affixes are five parallel slots split into three groups: ids, then levels, then float
        /// values. Each group is serialised in full before the next begins.
        /// </summary>
        public uint affix1;
        public uint affix2;
        public uint affix3;
        public uint affix4;
        public uint affix5;
        public byte affix1_level;
        public byte affix2_level;
        public byte affix3_level;
        public byte affix4_level;
        public byte affix5_level;
        /// <summary>
        /// Float values use WriteFloat and ReadFloat; reset sets them to 0.0f.
        /// </summary>
        public float affix1_value;
        public float affix2_value;
        public float affix3_value;
        public float affix4_value;
        public float affix5_value;
        /// <summary>
        /// No method in this struct combines craft_start_stamp and craft_duration; they are only
        /// reset, copied and serialised.
        /// </summary>
        public uint craft_start_stamp;
        public uint craft_duration;
        public uint pending_socket;
        /// <summary>
        /// Last value in the layout, so it is the first one left at 0 when an input array is one
        /// value short.
        /// </summary>
        public uint proto_id;

        /// <summary>
        /// Same number as CLASS_ID's literal; CLASS_ID does not read this field, so the two agree
        /// only while both literals match.
        /// </summary>
        public static uint STATIC_CLASS_ID = 263721017u;

        public uint CLASS_ID()
        {
            return 263721017u;
        }

        public string CLASS_NAME()
        {
            return "DataItem";
        }

        public void reset() {
            player_id = 0u;
            id = 0u;
            // amount resets to 1. A read that fails before reaching amount leaves it at 1. A read
            // that gets past it replaces the value, because amount is required.
            amount = 1u;
            list = 0u;
            level = 0u;
            loot_level = 0u;
            extra_1 = 0;
            extra_2 = 0;
            socket1 = 0u;
            socket2 = 0u;
            socket3 = 0u;
            socket1_level = (byte)0;
            socket2_level = (byte)0;
            socket3_level = (byte)0;
            affix1 = 0u;
            affix2 = 0u;
            affix3 = 0u;
            affix4 = 0u;
            affix5 = 0u;
            affix1_level = (byte)0;
            affix2_level = (byte)0;
            affix3_level = (byte)0;
            affix4_level = (byte)0;
            affix5_level = (byte)0;
            affix1_value = 0.0f;
            affix2_value = 0.0f;
            affix3_value = 0.0f;
            affix4_value = 0.0f;
            affix5_value = 0.0f;
            craft_start_stamp = 0u;
            craft_duration = 0u;
            pending_socket = 0u;
            proto_id = 0u;
        }

        public MetaIoError write(IDataWriter writer) {
            MetaIoError result;
            // The header count is getFieldsCount, 33, which matches the number of write calls in
            // writeFields.
            result = writer.BeginArray(getFieldsCount());
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }
            
            // A failure here returns before EndArray, leaving the array open in the writer.
            result = writeFields(writer);
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }

            // Reached only after the header and all 33 values were written.
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer) {
            MetaIoError result = MetaIoError.SUCCESS;
            // Writes in this order: player_id, id, amount, list, level, loot_level, extra_1,
            // extra_2, the socket ids, the socket levels, the affix ids, the affix levels, the
            // affix values, then craft_start_stamp, craft_duration, pending_socket and proto_id.
            // readFields reads the same order. The first non-SUCCESS code is returned immediately,
            // and values already passed to the writer are not undone here.
            if ((result = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(id)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(amount)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(list)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(level)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(loot_level)) != MetaIoError.SUCCESS) {
                return result;
            }
            // The signed extras go out through WriteI32, matching ReadI32 in readFields.
            if ((result = writer.WriteI32(extra_1)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteI32(extra_2)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(socket1)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(socket2)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(socket3)) != MetaIoError.SUCCESS) {
                return result;
            }
            // Socket levels are single bytes through WriteU8, written only after all three socket
            // ids.
            if ((result = writer.WriteU8(socket1_level)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU8(socket2_level)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU8(socket3_level)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(affix1)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(affix2)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(affix3)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(affix4)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(affix5)) != MetaIoError.SUCCESS) {
                return result;
            }
            // Affix levels follow all five affix ids, as bytes.
            if ((result = writer.WriteU8(affix1_level)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU8(affix2_level)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU8(affix3_level)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU8(affix4_level)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU8(affix5_level)) != MetaIoError.SUCCESS) {
                return result;
            }
            // Affix values follow all five affix levels, as floats through WriteFloat.
            if ((result = writer.WriteFloat(affix1_value)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteFloat(affix2_value)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteFloat(affix3_value)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteFloat(affix4_value)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteFloat(affix5_value)) != MetaIoError.SUCCESS) {
                return result;
            }
            // The four trailing unsigned values close the layout.
            if ((result = writer.WriteU32(craft_start_stamp)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(craft_duration)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(pending_socket)) != MetaIoError.SUCCESS) {
                return result;
            }
            if ((result = writer.WriteU32(proto_id)) != MetaIoError.SUCCESS) {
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

            // Also runs after an input that ended early in the optional fields, because readFields
            // reports that case as SUCCESS.
            result = reader.EndArray();
            if (result != MetaIoError.SUCCESS)
            {
                return result;
            }

            return result;
        }

        public MetaIoError readFields(IDataReader reader) {
            // Resets first, so every field the sequence does not reach holds its default, 0 or
            // amount's 1, instead of data from an earlier read.
            reset();
            MetaIoError result = MetaIoError.SUCCESS;
            // player_id, id, amount and list are required: any error, DATA_MISSING included, is
            // logged and returned as a failure.
            if ((result = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataItem.player_id', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataItem.id', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref amount)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataItem.amount', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref list)) != MetaIoError.SUCCESS) {
                MetaHelper.LogError("Failed read 'DataItem.list', " + result);
                return result;
            }
            // Every field from level onward is optional. A DATA_MISSING result logs a warning and
            // returns SUCCESS right away, so this field and every later one keep their reset
            // values. For example, with an array of six values, player_id through loot_level are
            // filled, extra_1 then reports DATA_MISSING, and extra_1 through proto_id stay 0. Any
            // other error is logged and returned as a failure.
            if ((result = reader.ReadU32(ref level)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.level', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref loot_level)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.loot_level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.loot_level', " + result);
                return result;
            }
            // The signed extras are read with ReadI32, with the same optional handling as level.
            if ((result = reader.ReadI32(ref extra_1)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.extra_1'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.extra_1', " + result);
                return result;
            }
            if ((result = reader.ReadI32(ref extra_2)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.extra_2'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.extra_2', " + result);
                return result;
            }
            // Socket ids are optional. A missing socket1 leaves all three sockets, their levels
            // and every later field at 0.
            if ((result = reader.ReadU32(ref socket1)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.socket1'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.socket1', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref socket2)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.socket2'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.socket2', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref socket3)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.socket3'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.socket3', " + result);
                return result;
            }
            // Socket levels are read as bytes through ReadU8, in the position the writer gave
            // them: after all three socket ids.
            if ((result = reader.ReadU8(ref socket1_level)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.socket1_level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.socket1_level', " + result);
                return result;
            }
            if ((result = reader.ReadU8(ref socket2_level)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.socket2_level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.socket2_level', " + result);
                return result;
            }
            if ((result = reader.ReadU8(ref socket3_level)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.socket3_level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.socket3_level', " + result);
                return result;
            }
            // Affix ids are optional. If the input ends partway through them, the remaining affix
            // ids and all affix levels and values stay 0.
            if ((result = reader.ReadU32(ref affix1)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix1'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix1', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref affix2)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix2'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix2', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref affix3)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix3'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix3', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref affix4)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix4'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix4', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref affix5)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix5'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix5', " + result);
                return result;
            }
            // Affix levels are read as bytes after all five ids, matching the writer's grouping.
            if ((result = reader.ReadU8(ref affix1_level)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix1_level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix1_level', " + result);
                return result;
            }
            if ((result = reader.ReadU8(ref affix2_level)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix2_level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix2_level', " + result);
                return result;
            }
            if ((result = reader.ReadU8(ref affix3_level)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix3_level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix3_level', " + result);
                return result;
            }
            if ((result = reader.ReadU8(ref affix4_level)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix4_level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix4_level', " + result);
                return result;
            }
            if ((result = reader.ReadU8(ref affix5_level)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix5_level'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix5_level', " + result);
                return result;
            }
            // Affix values are read as floats through ReadFloat. A missing one leaves it and the
            // later ones at 0.0f.
            if ((result = reader.ReadFloat(ref affix1_value)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix1_value'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix1_value', " + result);
                return result;
            }
            if ((result = reader.ReadFloat(ref affix2_value)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix2_value'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix2_value', " + result);
                return result;
            }
            if ((result = reader.ReadFloat(ref affix3_value)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix3_value'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix3_value', " + result);
                return result;
            }
            if ((result = reader.ReadFloat(ref affix4_value)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix4_value'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix4_value', " + result);
                return result;
            }
            if ((result = reader.ReadFloat(ref affix5_value)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.affix5_value'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.affix5_value', " + result);
                return result;
            }
            // The four trailing values are the first to be absent from a shorter array, and each
            // absent one stays 0.
            if ((result = reader.ReadU32(ref craft_start_stamp)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.craft_start_stamp'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.craft_start_stamp', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref craft_duration)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.craft_duration'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.craft_duration', " + result);
                return result;
            }
            if ((result = reader.ReadU32(ref pending_socket)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.pending_socket'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.pending_socket', " + result);
                return result;
            }
            // proto_id is the last value, so an input holding exactly 32 values ends here with a
            // warning and SUCCESS.
            if ((result = reader.ReadU32(ref proto_id)) != MetaIoError.SUCCESS) {
                if (result == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn("Missing optional field" + "'DataItem.proto_id'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError("Failed read 'DataItem.proto_id', " + result);
                return result;
            }

            // Reached only when all 33 values were read, so result is SUCCESS here.
            return result;
        }

        public int getFieldsCount() {
            // 33 values: 8 leading, 3 socket ids, 3 socket levels, 5 affix ids, 5 affix levels, 5
            // affix values and 4 trailing.
            return 33;
        }

        public void copyFrom(DataItem other) {
            // The reset has no lasting effect, because all 33 fields are then assigned from other,
            // so amount takes other's value rather than the default 1.
            reset();
            player_id = other.player_id;
            id = other.id;
            amount = other.amount;
            list = other.list;
            level = other.level;
            loot_level = other.loot_level;
            extra_1 = other.extra_1;
            extra_2 = other.extra_2;
            socket1 = other.socket1;
            socket2 = other.socket2;
            socket3 = other.socket3;
            socket1_level = other.socket1_level;
            socket2_level = other.socket2_level;
            socket3_level = other.socket3_level;
            affix1 = other.affix1;
            affix2 = other.affix2;
            affix3 = other.affix3;
            affix4 = other.affix4;
            affix5 = other.affix5;
            affix1_level = other.affix1_level;
            affix2_level = other.affix2_level;
            affix3_level = other.affix3_level;
            affix4_level = other.affix4_level;
            affix5_level = other.affix5_level;
            affix1_value = other.affix1_value;
            affix2_value = other.affix2_value;
            affix3_value = other.affix3_value;
            affix4_value = other.affix4_value;
            affix5_value = other.affix5_value;
            craft_start_stamp = other.craft_start_stamp;
            craft_duration = other.craft_duration;
            pending_socket = other.pending_socket;
            proto_id = other.proto_id;
        }

        public uint getPrimaryId()
        {
            // The key is id, not player_id or proto_id.
            return id;
        }
    }
}
