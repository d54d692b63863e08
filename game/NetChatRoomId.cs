/*
 * Defines a value type made of a byte type and two unsigned 32-bit numbers, id and id2, that the
 * chat records embed as a room identifier. write emits the three fields as a three-entry array,
 * read opens that array, resets the fields and reads them in the same order, and copyFrom copies
 * the three values. The first non-SUCCESS code stops the sequence and is returned, and read
 * failures are logged with the field name.
 */
using System;
#region RESOURCE 
#endregion 
namespace game {
    /// <summary>
    /// As a struct it has no shared references, so assigning it copies type, id and id2 outright,
    /// and a default instance already has all three at zero.
    /// </summary>
    public struct NetChatRoomId: IMetaStruct {
        public static UInt32 STATIC_CLASS_ID = 38768057;
        public UInt32 CLASS_ID() { return 38768057; }
        public string CLASS_NAME() { return @"NetChatRoomId";}

        public Byte type;
        public UInt32 id;
        public UInt32 id2;
        #region RESOURCE 
        public void reset() {
            type = 0;
            id = 0;
            id2 = 0;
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

            // Field order is type, id, id2; readFields reads in the same order, so reordering one
            // side without the other would shift the values.
            if((err = writer.WriteU8(type)) != MetaIoError.SUCCESS) return err;
            if((err = writer.WriteU32(id)) != MetaIoError.SUCCESS) return err;
            if((err = writer.WriteU32(id2)) != MetaIoError.SUCCESS) return err;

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
            // Clearing first means a failure partway through, for example on id2, leaves the
            // unread fields at zero rather than at old values.
            reset();
            if((err = reader.ReadU8(ref type)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatRoomId.type', " + err); return err; }
            if((err = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatRoomId.id', " + err); return err; }
            if((err = reader.ReadU32(ref id2)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatRoomId.id2', " + err); return err; }
            return err;
        }
        /// <summary>
        /// Must equal the three entries writeFields emits, because write declares the array length
        /// from it.
        /// </summary>
        public int getFieldsCount() { return 3; }
        #endregion 
        /// <summary>
        /// other arrives as a copy, so this method only reads it and changes nothing in the
        /// caller's room id.
        /// </summary>
        public void copyFrom(NetChatRoomId other) {
            reset();
            type = (Byte)other.type;
            id = (UInt32)other.id;
            id2 = (UInt32)other.id2;
        }

    }


}
