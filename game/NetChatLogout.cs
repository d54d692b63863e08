/*
 * Defines a message type with no fields. It still goes through the same write, read and copy steps
 * as the other records: write emits an empty array, and read requires an array to open and close
 * even though it consumes nothing in between. reset and copyFrom have nothing to change. Errors
 * from the writer or reader are returned unchanged.
 */
using System;
#region RESOURCE 
#endregion 
namespace game {
    public class NetChatLogout: IMetaStruct {
        public static UInt32 STATIC_CLASS_ID = 65502024;
        public UInt32 CLASS_ID() { return 65502024; }
        public string CLASS_NAME() { return @"NetChatLogout";}

        #region RESOURCE 
        /// <summary>
        /// Empty because the type has no fields; readFields and copyFrom still call it to keep the
        /// same call shape as the other records.
        /// </summary>
        public void reset() { }
        public MetaIoError write(MetaIo.IDataWriter writer) {
            // getFieldsCount is 0, so the writer opens and closes an empty array.
            MetaIoError err = writer.BeginArray(getFieldsCount());
            if(err != MetaIoError.SUCCESS) return err;
            err = writeFields(writer);
            if(err != MetaIoError.SUCCESS) return err;
            return writer.EndArray();
        }
        public MetaIoError writeFields(MetaIo.IDataWriter writer) {
            MetaIoError err = MetaIoError.SUCCESS;

            return err;
        }
        public MetaIoError read(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            // The reader must still find an array here, so input that has no array wrapper fails
            // even though no fields are read.
            err = reader.BeginArray(); if(err != MetaIoError.SUCCESS) return err;
            err = readFields(reader); if(err != MetaIoError.SUCCESS) return err;
            err = reader.EndArray(); if(err != MetaIoError.SUCCESS) return err;
            return err;
        }
        public MetaIoError readFields(IDataReader reader) {
            MetaIoError err = MetaIoError.SUCCESS;
            reset();
            return err;
        }
        public int getFieldsCount() { return 0; }
        #endregion 
        public void copyFrom(NetChatLogout other) {
            reset();
        }

    }


}
