
/*
 * Holds two game records that use the same scheme as the other records. write wraps writeFields in
 * an array of getFieldsCount entries, and read wraps readFields, which resets the object and reads
 * the fields back in the written order. DataGoldLogState holds two uint counters and a list of
 * DataGoldLog entries, each written, read and copied through its own methods. DataClientBilling is
 * a flat record of numbers and strings whose last three fields may be missing from the input, in
 * which case reading stops with SUCCESS and leaves them at their reset values.
 */
namespace game {

    public class DataGoldLogState : IMetaStruct
    {
        public uint next_id; // int
        public uint last_saved_id; // int
        /// <summary>
        /// Starts empty. reset recreates the list if it was set to null, so readFields and copyFrom
        /// can add to it directly.
        /// </summary>
        public System.Collections.Generic.List<DataGoldLog> items = new System.Collections.Generic.List<DataGoldLog>();

        public static uint STATIC_CLASS_ID = 39421663;
        public uint CLASS_ID()
        {
            return 39421663;
        }
        public string CLASS_NAME()
        {
            return "DataGoldLogState";
        }

        public void reset()
        {
            next_id = 0;
            last_saved_id = 0;
            if (items == null) { items = new System.Collections.Generic.List<DataGoldLog>(); }
            items.Clear();
        }
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) { return err; }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) { return err; }
            return writer.EndArray();
        }

        /// <summary>
        /// The order next_id, last_saved_id, items must match readFields. A null items list is
        /// written as an empty array.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if ((err = writer.WriteU32(next_id)) != MetaIoError.SUCCESS) { return err; }
            if ((err = writer.WriteU32(last_saved_id)) != MetaIoError.SUCCESS) { return err; }
            if ((err = writer.BeginArray(items != null ? items.Count : 0)) != MetaIoError.SUCCESS) { return err; }
            for (var i_items = 0; items != null && i_items < items.Count; ++i_items)
            {
                if ((err = items[i_items].write(writer)) != MetaIoError.SUCCESS) { return err; }
            }
            if ((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }
            return err;
        }
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) { return err; }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            // Resetting first means a failed read leaves the fields read so far set and the rest
            // at 0 or empty. All three fields are required, so every failure is logged and
            // returned.
            reset();
            if ((err = reader.ReadU32(ref next_id)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataGoldLogState.next_id', {err}");
                return err;
            }
            if ((err = reader.ReadU32(ref last_saved_id)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataGoldLogState.last_saved_id', {err}");
                return err;
            }
            if ((err = reader.BeginArray()) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataGoldLogState.items.BeginArray', {err}");
                return err;
            }
            int items_array_size = 0;
            if ((err = reader.GetArraySize(ref items_array_size)) != MetaIoError.SUCCESS) { return err; }
            // Capacity only grows, and the loop reads exactly the reported number of DataGoldLog
            // entries, adding each one only after its own read succeeds.
            if (items.Capacity < items_array_size) { items.Capacity = items_array_size; }
            while (items_array_size > 0)
            {
                DataGoldLog items_tmp = new DataGoldLog();
                if ((err = items_tmp.read(reader)) != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError($"Failed read 'DataGoldLogState.items.[]', {err}");
                    return err;
                }
                items.Add(items_tmp);

                --items_array_size;
            }
            if ((err = reader.EndArray()) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataGoldLogState.items.EndArray', {err}");
                return err;
            }
            return err;
        }
        /// <summary>
        /// Counts the two counters plus the items array, and write uses it as the outer array
        /// length.
        /// </summary>
        public int getFieldsCount() { return 3; }

        /// <summary>
        /// Builds its own list of new DataGoldLog objects filled through copyFrom. A null
        /// other.items leaves items empty.
        /// </summary>
        public void copyFrom(DataGoldLogState other)
        {
            reset();
            next_id = other.next_id;
            last_saved_id = other.last_saved_id;
            for (var i_items = 0; other.items != null && i_items < other.items.Count; ++i_items)
            {
                DataGoldLog items_tmp = new DataGoldLog();
                items_tmp.copyFrom(other.items[i_items]);
                items.Add(items_tmp);
            }
        }
    }
    /// <summary>
    /// Value type with no field initializers, so a default instance holds null strings until reset
    /// sets them to string.Empty.
    /// </summary>
    public struct DataClientBilling : IMetaStruct
    {
        public uint id; // primary_id
        public uint player_id; // int
        public string order_id;
        public string sku;
        public uint gold; // optional, int
        public uint status; // optional, int
        public string receipt;

        public static uint STATIC_CLASS_ID = 242920049;
        public uint CLASS_ID()
        {
            return 242920049;
        }
        public string CLASS_NAME()
        {
            return "DataClientBilling";
        }

        public void reset()
        {
            id = 0;
            player_id = 0;
            order_id = string.Empty;
            sku = string.Empty;
            gold = 0;
            status = 0;
            receipt = string.Empty;
        }
        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if (err != MetaIoError.SUCCESS) { return err; }
            err = writeFields(writer);
            if (err != MetaIoError.SUCCESS) { return err; }
            return writer.EndArray();
        }

        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            // Writes the seven values in a fixed order that readFields mirrors. gold, status and
            // receipt come last, and readFields treats them as optional.
            if ((err = writer.WriteU32(id)) != MetaIoError.SUCCESS) { return err; }
            if ((err = writer.WriteU32(player_id)) != MetaIoError.SUCCESS) { return err; }
            if ((err = writer.WriteString(order_id)) != MetaIoError.SUCCESS) { return err; }
            if ((err = writer.WriteString(sku)) != MetaIoError.SUCCESS) { return err; }
            if ((err = writer.WriteU32(gold)) != MetaIoError.SUCCESS) { return err; }
            if ((err = writer.WriteU32(status)) != MetaIoError.SUCCESS) { return err; }
            if ((err = writer.WriteString(receipt)) != MetaIoError.SUCCESS) { return err; }
            return err;
        }
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            err = readFields(reader);
            if (err != MetaIoError.SUCCESS) { return err; }
            err = reader.EndArray();
            if (err != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            if ((err = reader.ReadU32(ref id)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataClientBilling.id', {err}");
                return err;
            }
            if ((err = reader.ReadU32(ref player_id)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataClientBilling.player_id', {err}");
                return err;
            }
            if ((err = reader.ReadString(ref order_id)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataClientBilling.order_id', {err}");
                return err;
            }
            if ((err = reader.ReadString(ref sku)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError($"Failed read 'DataClientBilling.sku', {err}");
                return err;
            }
            // Once an optional field reports DATA_MISSING, the fields after it are not read. For
            // example, input holding only id, player_id, order_id and sku reads those four, then
            // gold returns DATA_MISSING and the call succeeds with gold 0, status 0 and receipt
            // empty.
            if ((err = reader.ReadU32(ref gold)) != MetaIoError.SUCCESS)
            {
                if (err == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn($"Missing optional field'DataClientBilling.gold'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError($"Failed read 'DataClientBilling.gold', {err}");
                return err;
            }
            if ((err = reader.ReadU32(ref status)) != MetaIoError.SUCCESS)
            {
                if (err == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn($"Missing optional field'DataClientBilling.status'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError($"Failed read 'DataClientBilling.status', {err}");
                return err;
            }
            if ((err = reader.ReadString(ref receipt)) != MetaIoError.SUCCESS)
            {
                if (err == MetaIoError.DATA_MISSING)
                {
                    MetaHelper.LogWarn($"Missing optional field'DataClientBilling.receipt'");
                    return MetaIoError.SUCCESS;
                }
                MetaHelper.LogError($"Failed read 'DataClientBilling.receipt', {err}");
                return err;
            }
            return err;
        }
        /// <summary>
        /// write passes 7 as the array length, matching the seven values that writeFields emits.
        /// </summary>
        public int getFieldsCount() { return 7; }

        /// <summary>
        /// Strings are immutable, so copying their references gives an independent copy.
        /// </summary>
        public void copyFrom(DataClientBilling other)
        {
            reset();
            id = other.id;
            player_id = other.player_id;
            order_id = other.order_id;
            sku = other.sku;
            gold = other.gold;
            status = other.status;
            receipt = other.receipt;
        }
        /// <summary>
        /// Exposes id as the record key.
        /// </summary>
        public uint getPrimaryId() { return id; }
    }
}
