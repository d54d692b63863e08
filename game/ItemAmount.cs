/*
 * Pairs an unsigned proto_id with an unsigned amount and serializes them as a two-element array,
 * proto_id first. As a struct it is copied on assignment, so read and copyFrom change only the
 * instance they are called on, and calling them on a copy, such as one returned by a List indexer,
 * loses the change.
 */
using msgpack;

namespace game
{
    public struct ItemAmount : IMetaStruct
    {
        public uint proto_id;
        /// <summary>
        /// A default-constructed struct has amount 0, while reset sets it to 1, so the two starting
        /// states differ.
        /// </summary>
        public uint amount;

        public static uint STATIC_CLASS_ID = 114262504;
        public uint CLASS_ID()
        {
            return 114262504;
        }
        public string CLASS_NAME()
        {
            return "ItemAmount";
        }
        public void reset()
        {
            this.proto_id = 0;
            this.amount = 1;
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = writer.BeginArray(this.getFieldsCount());
            if (result != MetaIoError.SUCCESS) return result;
            result = this.writeFields(writer);
            if (result != MetaIoError.SUCCESS) return result;
            result = writer.EndArray();
            if (result != MetaIoError.SUCCESS) return result;
            return result;
        }
        /// <summary>
        /// Writes the two values with no per-field blocks. The order proto_id, then amount, must
        /// match readFields.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = writer.WriteU32(this.proto_id);
            if (result != MetaIoError.SUCCESS) return result;
            result = writer.WriteU32(this.amount);
            if (result != MetaIoError.SUCCESS) return result;
            return result;
        }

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
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // reset sets amount to 1, so if proto_id fails to read, the method returns the error
            // while amount still holds 1.
            this.reset();
            result = reader.ReadU32(ref this.proto_id);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ItemAmount.proto_id', " + result);
                return result;
            }
            result = reader.ReadU32(ref this.amount);
            if (result != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ItemAmount.amount', " + result);
                return result;
            }
            return result;
        }
        public int getFieldsCount() { return 2; }

        /// <summary>
        /// other arrives as a copy, so changes to the caller's value after the call cannot reach
        /// this instance. Both fields are overwritten after reset.
        /// </summary>
        public void copyFrom(ItemAmount other)
        {
            reset();
            this.proto_id = other.proto_id;
            this.amount = other.amount;
        }
    }
};
