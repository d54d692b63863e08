/*
 * Holds a pair of signed 32-bit coordinates, x then y, and writes them as a two-element array.
 * read expects the same order and resets both values to zero before filling them.
 */
using msgpack;

namespace game
{
    public class ConfPoint : IMetaStruct
    {
        public int x = 0;
        public int y = 0;

        public ConfPoint()
        {
        }

        public static uint STATIC_CLASS_ID = 230648249;
        public uint CLASS_ID()
        {
            return 230648249;
        }
        public string CLASS_NAME()
        {
            return "ConfPoint";
        }
        public void reset()
        {
            this.x = 0;
            this.y = 0;
        }

        /// <summary>
        /// Frames x and y in one array of getFieldsCount elements. The count of 2 has to match the
        /// two WriteI32 calls in writeFields.
        /// </summary>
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
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            {
                // write 'x'
                result = writer.WriteI32(this.x);
                if (result != MetaIoError.SUCCESS) return result;
            }
            {
                // write 'y'
                result = writer.WriteI32(this.y);
                if (result != MetaIoError.SUCCESS) return result;
            }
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
            // Because reset runs first, a failure on y after x has read 5 leaves the point at (5,
            // 0) and returns the error.
            this.reset();
            {
                // read 'x'
                result = reader.ReadI32(ref this.x);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPoint.x', " + result);
                    return result;
                }
            }
            {
                // read 'y'
                result = reader.ReadI32(ref this.y);
                if (result != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfPoint.y', " + result);
                    return result;
                }
            }
            return result;
        }
        /// <summary>
        /// Must stay equal to the number of values writeFields emits, or the array header written
        /// by write will not match its contents.
        /// </summary>
        public int getFieldsCount() { return 2; }

        /// <summary>
        /// Copies both coordinates. The reset before them is overwritten at once and does not
        /// change the outcome.
        /// </summary>
        public void copyFrom(ConfPoint other)
        {
            reset();
            this.x = other.x;
            this.y = other.y;
        }
    }
};
