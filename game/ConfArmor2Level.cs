/*
 * Holds an armor value for a level and moves it through the meta reader and writer as one
 * two-element array. write opens an array sized by getFieldsCount, emits level then armor through
 * writeFields, and closes it. read mirrors that sequence, so readFields must consume the values in
 * the same order. Each step stops at the first non-SUCCESS result and returns it to the caller.
 */
namespace game
{
    public class ConfArmor2Level : IMetaStruct
    {
        /// <summary>
        /// Holds the same number that CLASS_ID returns, so the id can be read without an instance.
        /// </summary>
        public static uint STATIC_CLASS_ID = 196543226u;


        public uint level;

        public uint armor;

        // --- interface ---
        public uint CLASS_ID()
        {
            return 196543226u;
        }

        public string CLASS_NAME()
        {
            return "ConfArmor2Level";
        }


        public void reset()
        {
            level = 0;
            armor = 0;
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
            if (MetaIoError.SUCCESS != (err = writer.WriteU32(armor)))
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
            // Because fields are cleared first, a read that fails on armor leaves armor at 0 while
            // level keeps the value already read.
            reset();
            if (MetaIoError.SUCCESS != (err = reader.ReadU32(ref level)))
            {
                MetaHelper.LogError("Failed read 'ConfArmor2Level.level', " + err);
                return err;
            }
            if (MetaIoError.SUCCESS != (err = reader.ReadU32(ref armor)))
            {
                MetaHelper.LogError("Failed read 'ConfArmor2Level.armor', " + err);
                return err;
            }
            return err;
        }


        /// <summary>
        /// Must equal the number of values writeFields emits, since write passes it as the array
        /// length.
        /// </summary>
        public int getFieldsCount()
        {
            return 2;
        }


        /// <summary>
        /// Both fields are plain values, so after the call this object shares nothing with other; a
        /// null other throws when its fields are read.
        /// </summary>
        public void copyFrom(ConfArmor2Level other)
        {
            reset();
            level = other.level;
            armor = other.armor;
        }
    }
}
