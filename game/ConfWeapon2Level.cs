/*
 * Holds a float dps value for a level and serializes it as a two-element array through the meta
 * reader and writer. write brackets writeFields with BeginArray(getFieldsCount()) and EndArray,
 * and read brackets readFields the same way. level is a U32 and dps is a float, and both sides
 * must handle them in that order. Any non-SUCCESS result ends the call and is returned unchanged.
 */
namespace game
{
    public class ConfWeapon2Level : IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 99893864u;


        public uint level;

        public float dps;

        // --- interface ---
        public uint CLASS_ID()
        {
            return 99893864u;
        }

        public string CLASS_NAME()
        {
            return "ConfWeapon2Level";
        }


        public void reset()
        {
            level = 0;
            dps = 0;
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
            if (MetaIoError.SUCCESS != (err = writer.WriteU32(level)))
                return err;
            // dps is written with WriteFloat, so readFields must use ReadFloat at the same
            // position.
            if (MetaIoError.SUCCESS != (err = writer.WriteFloat(dps)))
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
            // reset runs before reading, so if the dps read fails, dps is 0 while level holds the
            // value already read.
            reset();
            if (MetaIoError.SUCCESS != (err = reader.ReadU32(ref level)))
            {
                MetaHelper.LogError("Failed read 'ConfWeapon2Level.level', " + err);
                return err;
            }
            if (MetaIoError.SUCCESS != (err = reader.ReadFloat(ref dps)))
            {
                MetaHelper.LogError("Failed read 'ConfWeapon2Level.dps', " + err);
                return err;
            }
            return err;
        }


        /// <summary>
        /// Two, matching the two values writeFields writes.
        /// </summary>
        public int getFieldsCount()
        {
            return 2;
        }


        /// <summary>
        /// Only value fields are copied, so after the call this object is independent of other.
        /// </summary>
        public void copyFrom(ConfWeapon2Level other)
        {
            reset();
            level = other.level;
            dps = other.dps;
        }
    }
}
