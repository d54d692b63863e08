/*
 * Script_ShowBoss adds one byte, show_title, to the ScriptBase fields and serializes it as an
 * unsigned 8-bit value after them. write and read wrap the record in an array sized by
 * getFieldsCount. readFields resets before reading, so show_title falls back to 1 if its read
 * fails. copyFrom resets, copies base state and then copies the byte.
 */
namespace game
{
    public class Script_ShowBoss : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 94052433;

        /// <summary>
        /// Returns the literal, not STATIC_CLASS_ID, so both values must be changed together.
        /// </summary>
        public new uint CLASS_ID() { return 94052433; } 
        public new string CLASS_NAME() { return "Script_ShowBoss"; }

        public new void reset()
        {
            base.reset();
            // 1 is the default, matching the field initializer, so a fresh instance and a reset
            // instance agree.
            show_title = 1;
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
            // Written as U8, so the full byte range 0 to 255 is stored, not only 0 and 1.
            if((err = writer.WriteU8(show_title)) != MetaIoError.SUCCESS) { return err; }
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
            reset();
            if((result = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return result;
            }
            if((result = reader.ReadU8(ref show_title)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_ShowBoss.show_title', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            // One own field; base fields are excluded from the count.
            return 1;
        }

        public void copyFrom(Script_ShowBoss other)
        {
            this.reset();
            base.copyFrom(other);
            this.show_title = other.show_title;
        }

        public byte show_title = 1;
    }
}
