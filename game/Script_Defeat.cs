/*
 * Script_Defeat adds no fields of its own, so its serialized form is only the ScriptBase fields
 * wrapped in an array. write opens the array with getFieldsCount and writeFields delegates to
 * base.writeFields. read and readFields mirror that, resetting before reading, and copyFrom
 * likewise only resets and copies base state.
 */
namespace game
{
    public class Script_Defeat : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 212098108;

        /// <summary>
        /// Returns the literal rather than STATIC_CLASS_ID, so a change to one must be matched in
        /// the other.
        /// </summary>
        public new uint CLASS_ID() { return 212098108; } 
        public new string CLASS_NAME() { return "Script_Defeat"; }

        public new void reset()
        {
            base.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError res;
            if((res = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS)
            {
                return res;
            }
            if((res = writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return res;
            }
            return writer.EndArray();
        }

        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if(result != MetaIoError.SUCCESS)
            {
                return result;
            }

            result = readFields(reader);
            if(result != MetaIoError.SUCCESS)
            {
                return result;
            }

            result = reader.EndArray();
            if(result != MetaIoError.SUCCESS)
            {
                return result;
            }

            return result;
        }

        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // Resetting before the base read means a partial read leaves default base state rather
            // than leftovers.
            reset();
            if((result = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            // Zero, because everything writeFields emits comes from base.writeFields, which this
            // count does not include.
            return 0;
        }

        public void copyFrom(Script_Defeat other)
        {
            this.reset();
            base.copyFrom(other);
        }
    }
}
