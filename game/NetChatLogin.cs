/*
 * Serializes a record holding an unsigned 32-bit pid and a string nick. write emits them as a
 * two-entry array, pid first. read opens that array, resets both fields, reads them in the same
 * order and then closes it. copyFrom copies both values from another instance. Every step stops on
 * the first non-SUCCESS code and returns it, and read failures are logged with the failing field's
 * name.
 */
using System;
#region RESOURCE 
#endregion 
namespace game {
    public class NetChatLogin: IMetaStruct {
        public static UInt32 STATIC_CLASS_ID = 137241178;
        public UInt32 CLASS_ID() { return 137241178; }
        public string CLASS_NAME() { return @"NetChatLogin";}

        public UInt32 pid;
        /// <summary>
        /// Starts as an empty string rather than null, so a new instance has a non-null nick before
        /// reset or read is called.
        /// </summary>
        public string nick = string.Empty;
        #region RESOURCE 
        public void reset() {
            pid = 0;
            // Restores the empty-string default so nick is non-null after reset, matching the
            // field initializer.
            nick = string.Empty;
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

            if((err = writer.WriteU32(pid)) != MetaIoError.SUCCESS) return err;
            // The string goes out through WriteString after pid, and readFields reads pid and then
            // nick, so the order must be preserved on both sides.
            if((err = writer.WriteString(nick)) != MetaIoError.SUCCESS) return err;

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
            if((err = reader.ReadU32(ref pid)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatLogin.pid', " + err); return err; }
            // nick is passed by ref, so ReadString replaces the empty value that reset just set.
            if((err = reader.ReadString(ref nick)) != MetaIoError.SUCCESS) { MetaIo.MetaHelper.LogError("Failed read 'NetChatLogin.nick', " + err); return err; }
            return err;
        }
        public int getFieldsCount() { return 2; }
        #endregion 
        public void copyFrom(NetChatLogin other) {
            reset();
            pid = (UInt32)other.pid;
            // Assigning the string reference shares it with other, which is enough because strings
            // are immutable.
            nick = (string)other.nick;
        }

    }


}
