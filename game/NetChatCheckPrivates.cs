/*
 * Serializes a record holding one byte, mode. write emits a one-entry array holding that byte,
 * read consumes the same shape after reset sets mode to zero, and copyFrom copies the byte from
 * another instance. Any non-SUCCESS code from the writer or reader is returned at once, and a
 * failed read is also logged with the field name.
 */
using System;
#region RESOURCE 
#endregion 
namespace game {
    public class NetChatCheckPrivates: IMetaStruct {
        public static UInt32 STATIC_CLASS_ID = 96158093;
        public UInt32 CLASS_ID() { return 96158093; }
        public string CLASS_NAME() { return @"NetChatCheckPrivates";}

        public Byte mode;
        #region RESOURCE 
        public void reset() {
            mode = 0;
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

            // Written with WriteU8 and read back with ReadU8, so both sides must agree that this
            // field is a single unsigned byte.
            if((err = writer.WriteU8(mode)) != MetaIoError.SUCCESS) return err;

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
            reset();
            if((err = reader.ReadU8(ref mode)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatCheckPrivates.mode', " + err); return err; }
            return err;
        }
        /// <summary>
        /// Must stay 1, the number of entries writeFields emits, because write declares the array
        /// length from it.
        /// </summary>
        public int getFieldsCount() { return 1; }
        #endregion 
        public void copyFrom(NetChatCheckPrivates other) {
            reset();
            mode = (Byte)other.mode;
        }

    }


}
