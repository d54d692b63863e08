/*
 * Serializes a record holding a signed 32-bit code and an unsigned 32-bit arg. write wraps the two
 * values in a two-entry array, and read expects that array, resets both fields to zero and fills
 * them in the same order. copyFrom copies both values from another instance. Any non-SUCCESS
 * result stops the sequence and is returned, and read failures are logged with the field name.
 */
using System;
#region RESOURCE 
#endregion 
namespace game {
    public class NetChatEvent: IMetaStruct {
        public static UInt32 STATIC_CLASS_ID = 159966189;
        public UInt32 CLASS_ID() { return 159966189; }
        public string CLASS_NAME() { return @"NetChatEvent";}

        public Int32 code;
        public UInt32 arg;
        #region RESOURCE 
        public void reset() {
            code = 0;
            arg = 0;
        }
        public MetaIoError write(MetaIo.IDataWriter writer) {
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if(err != MetaIoError.SUCCESS) return err;
            err = writeFields(writer);
            if(err != MetaIoError.SUCCESS) return err;
            return writer.EndArray();
        }
        public MetaIoError writeFields(MetaIo.IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;

            // code is written first and arg second; readFields reads them in this order, so the
            // two sequences must change together.
            if((err = writer.WriteI32(code)) != MetaIoError.SUCCESS) return err;
            // arg uses the unsigned 32-bit writer, so it covers 0 to 4294967295, and it has no
            // negative values, unlike code.
            if((err = writer.WriteU32(arg)) != MetaIoError.SUCCESS) return err;

            return err;
        }
        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            err = reader.BeginArray(); if(err != MetaIoError.SUCCESS) return err;
            err = readFields(reader); if(err != MetaIoError.SUCCESS) return err;
            err = reader.EndArray(); if(err != MetaIoError.SUCCESS) return err;
            return err;
        }
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            // Resetting first means a failure while reading arg leaves arg at zero rather than at
            // a stale value.
            reset();
            if((err = reader.ReadI32(ref code)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatEvent.code', " + err); return err; }
            if((err = reader.ReadU32(ref arg)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatEvent.arg', " + err); return err; }
            return err;
        }
        /// <summary>
        /// Equals the two entries writeFields emits and is used as the declared array length in
        /// write.
        /// </summary>
        public int getFieldsCount() { return 2; }
        #endregion 
        public void copyFrom(NetChatEvent other) {
            reset();
            code = (Int32)other.code;
            arg = (UInt32)other.arg;
        }

    }


}
