/*
 * Serializes a record whose only field is a room id, with the same shape as the room-enter record.
 * write emits a one-entry array containing the room's own serialized form, read opens that array,
 * resets the room and reads it back, and copyFrom copies the room's values. Any non-SUCCESS result
 * stops the sequence and is returned, and a failed room read is logged.
 */
using System;
#region RESOURCE 
#endregion 
namespace game {
    public class NetChatRoomExit: IMetaStruct {
        public static UInt32 STATIC_CLASS_ID = 191515323;
        public UInt32 CLASS_ID() { return 191515323; }
        public string CLASS_NAME() { return @"NetChatRoomExit";}

        /// <summary>
        /// Stored by value because NetChatRoomId is a struct, so this instance owns its own copy of
        /// type, id and id2.
        /// </summary>
        public NetChatRoomId room = default(NetChatRoomId);
        #region RESOURCE 
        public void reset() {
            // Assigns a new room id and resets it, so every field of the room is zero after reset.
            room = new NetChatRoomId();
            room.reset();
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

            if((err = room.write(writer)) != MetaIoError.SUCCESS) return err;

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
            // room.read opens and closes the room's own nested array inside the one-entry outer
            // array opened by read.
            if((err = room.read(reader)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatRoomExit.room', " + err); return err; }
            return err;
        }
        public int getFieldsCount() { return 1; }
        #endregion 
        public void copyFrom(NetChatRoomExit other) {
            reset();
            // Copies the room's values after reset, so nothing from the previous room remains.
            room.copyFrom(other.room);
        }

    }


}
