/*
 * Serializes a record with six fields: a byte type, a nested room id, nick, pid, msg text and
 * time. write wraps them in a six-entry array and writes each in declared order; the room
 * delegates to its own write. read opens the array, resets every field and reads the fields back
 * in that same order. copyFrom copies each value, with the room going through its own copyFrom.
 * The first non-SUCCESS code ends the sequence, and read failures are logged with the field name.
 */
using System;
#region RESOURCE 
#endregion 
namespace game {
    public class NetChatMsg: IMetaStruct {
        public static UInt32 STATIC_CLASS_ID = 64638812;
        public UInt32 CLASS_ID() { return 64638812; }
        public string CLASS_NAME() { return @"NetChatMsg";}

        public Byte type;
        /// <summary>
        /// NetChatRoomId is a struct, so this field holds the room's values directly, and calls
        /// such as room.read update the stored copy in place.
        /// </summary>
        public NetChatRoomId room = default(NetChatRoomId);
        public string nick = string.Empty;
        public UInt32 pid;
        public string msg = string.Empty;
        public UInt32 time;
        #region RESOURCE 
        public void reset() {
            type = 0;
            // Replaces room with a new value and then calls its reset, so all of type, id and id2
            // are zero.
            room = new NetChatRoomId();
            room.reset();
            nick = string.Empty;
            pid = 0;
            msg = string.Empty;
            time = 0;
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

            if((err = writer.WriteU8(type)) != MetaIoError.SUCCESS) return err;
            // The nested room id is written through its own write and counts as one of the six
            // outer entries.
            if((err = room.write(writer)) != MetaIoError.SUCCESS) return err;
            if((err = writer.WriteString(nick)) != MetaIoError.SUCCESS) return err;
            if((err = writer.WriteU32(pid)) != MetaIoError.SUCCESS) return err;
            if((err = writer.WriteString(msg)) != MetaIoError.SUCCESS) return err;
            if((err = writer.WriteU32(time)) != MetaIoError.SUCCESS) return err;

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
            if((err = reader.ReadU8(ref type)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatMsg.type', " + err); return err; }
            // Because room is a field of this class, read fills the stored struct directly, with
            // no copy that would need to be assigned back.
            if((err = room.read(reader)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatMsg.room', " + err); return err; }
            if((err = reader.ReadString(ref nick)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatMsg.nick', " + err); return err; }
            if((err = reader.ReadU32(ref pid)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatMsg.pid', " + err); return err; }
            if((err = reader.ReadString(ref msg)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatMsg.msg', " + err); return err; }
            if((err = reader.ReadU32(ref time)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatMsg.time', " + err); return err; }
            return err;
        }
        /// <summary>
        /// Must equal the six entries writeFields emits, because write declares the array length
        /// from it.
        /// </summary>
        public int getFieldsCount() { return 6; }
        #endregion 
        public void copyFrom(NetChatMsg other) {
            reset();
            type = (Byte)other.type;
            // other.room is passed as a struct copy, so this room receives its values without
            // being linked to other's room.
            room.copyFrom(other.room);
            nick = (string)other.nick;
            pid = (UInt32)other.pid;
            msg = (string)other.msg;
            time = (UInt32)other.time;
        }

    }


}
