/*
 * Serializes a chat room snapshot made of a room id and a list of chat messages. write emits a
 * two-entry array: the room's own serialized form, then a nested array with one entry per message.
 * read opens the outer array, resets the state, reads the room, reads the message count and then
 * reads each message into a new instance. copyFrom rebuilds the history from another instance with
 * new message objects. Every step stops on the first non-SUCCESS code and returns it.
 */
using System;
using System.Collections.Generic;
#region RESOURCE 
#endregion 
namespace game {
    public class NetChatRoomInfo: IMetaStruct {
        public static UInt32 STATIC_CLASS_ID = 82509794;
        public UInt32 CLASS_ID() { return 82509794; }
        public string CLASS_NAME() { return @"NetChatRoomInfo";}

        public NetChatRoomId room = default(NetChatRoomId);
        /// <summary>
        /// Starts as an empty list, so a new instance can be written or read without calling reset
        /// first.
        /// </summary>
        public List<NetChatMsg> history = new List<NetChatMsg>();
        #region RESOURCE 
        public void reset() {
            room = new NetChatRoomId();
            room.reset();
            // The history list is created only when null and is otherwise cleared in place, so the
            // same list object is reused.
            if(history == null)
                history = new List<NetChatMsg>();
            history.Clear();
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
            // A null history is written as a zero-length array, so it reads back as an empty list.
            if((err = writer.BeginArray(history != null ? history.Count: 0)) != MetaIoError.SUCCESS) return err;
            for(int history_index = 0; history != null && history_index < history.Count; ++history_index) {
                if((err = history[history_index].write(writer)) != MetaIoError.SUCCESS) return err;
            }
            if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;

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
            if((err = room.read(reader)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatRoomInfo.room', " + err); return err; }
            if((err = reader.BeginArray()) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatRoomInfo.history.BeginArray', " + err); return err; }
            {
                int meta_list_count = 0;
                err = reader.GetArraySize(ref meta_list_count);
                if(err != MetaIoError.SUCCESS) return err;
                // Capacity is only raised. A count of 20 on an empty list sets capacity to 20
                // before the twenty Adds, while a smaller count leaves capacity unchanged.
                if(history.Capacity < meta_list_count)
                    history.Capacity = meta_list_count;
                for(; meta_list_count > 0; --meta_list_count) {
                    // Each message is read into a new NetChatMsg, so every history entry is a
                    // separate object.
                    NetChatMsg meta_element = new NetChatMsg();
                    if((err = meta_element.read(reader)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatRoomInfo.history.[]', " + err); return err; }
                    history.Add(meta_element);
                }
            }
            if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatRoomInfo.history.EndArray', " + err); return err; }
            return err;
        }
        public int getFieldsCount() { return 2; }
        #endregion 
        public void copyFrom(NetChatRoomInfo other) {
            reset();
            room.copyFrom(other.room);
            // Each source message is copied into a new NetChatMsg through copyFrom, so the two
            // histories hold separate objects, and later edits to one instance's messages do not
            // appear in the other.
            for(int meta_history_index = 0; other.history != null && meta_history_index < other.history.Count; ++meta_history_index) {
                NetChatMsg meta_element = new NetChatMsg();
                meta_element.copyFrom(other.history[meta_history_index]);
                history.Add(meta_element);
            }
        }

    }


}
