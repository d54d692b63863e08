/*
 * Describes a script node that pairs an object name with a one-byte show flag, serialized after
 * the ScriptBase fields. writeFields emits the base fields, then obj through WriteString, then
 * show as an unsigned byte, and readFields reads them back in that order after reset, logging the
 * failing field name. write and read wrap this in an array sized by getFieldsCount (2), and each
 * step returns the first result other than SUCCESS. copyFrom resets, copies the base part, then
 * both fields.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_ShowObject : ScriptBase, IMetaStruct {
        
        /// <summary>
        /// Starts as string.Empty and reset restores it, so a fresh or reset object does not hold
        /// null here.
        /// </summary>
        public string obj = string.Empty;
        
        /// <summary>
        /// Raw byte, zero after reset; no range is enforced, so any of 0 to 255 round-trips.
        /// </summary>
        public byte show;
        
        public Script_ShowObject() {
        }
        
        public static uint STATIC_CLASS_ID = 18601536;
        
        public uint CLASS_ID() {
            return 18601536;
        }
        
        public string CLASS_NAME() {
            return "Script_ShowObject";
        }
        
        public void reset() {
            base.reset();
            this.obj = string.Empty;
            this.show = 0;
        }
        
        public game.MetaIoError write(game.IDataWriter writer) {
            game.MetaIoError error = writer.BeginArray(this.getFieldsCount());
            if ((error != game.MetaIoError.SUCCESS)) {
                return error;
            }
            error = this.writeFields(writer);
            if ((error != game.MetaIoError.SUCCESS)) {
                return error;
            }
            return writer.EndArray();
        }
        
        public game.MetaIoError writeFields(game.IDataWriter writer) {
            game.MetaIoError error = game.MetaIoError.SUCCESS;
            if (((error = base.writeFields(writer)) 
                        != game.MetaIoError.SUCCESS)) {
                return error;
            }
            // obj precedes show on the wire; readFields depends on this order.
            if (((error = writer.WriteString(this.obj)) 
                        != game.MetaIoError.SUCCESS)) {
                return error;
            }
            if (((error = writer.WriteU8(this.show)) 
                        != game.MetaIoError.SUCCESS)) {
                return error;
            }
            return error;
        }
        
        public game.MetaIoError read(game.IDataReader reader) {
            game.MetaIoError error = game.MetaIoError.SUCCESS;
            error = reader.BeginArray();
            if ((error != game.MetaIoError.SUCCESS)) {
                return error;
            }
            error = this.readFields(reader);
            if ((error != game.MetaIoError.SUCCESS)) {
                return error;
            }
            error = reader.EndArray();
            if ((error != game.MetaIoError.SUCCESS)) {
                return error;
            }
            return error;
        }
        
        public game.MetaIoError readFields(game.IDataReader reader) {
            game.MetaIoError error = game.MetaIoError.SUCCESS;
            this.reset();
            if (((error = base.readFields(reader)) 
                        != game.MetaIoError.SUCCESS)) {
                return error;
            }
            // Read by reference straight into obj; a failure here leaves show at the zero from
            // reset.
            if (((error = reader.ReadString(ref this.obj)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_ShowObject.obj\', " 
                                + (error + "")));
                return error;
            }
            if (((error = reader.ReadU8(ref this.show)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_ShowObject.show\', " 
                                + (error + "")));
                return error;
            }
            return error;
        }
        
        public int getFieldsCount() {
            // Counts obj and show.
            return 2;
        }
        
        public void copyFrom(game.Script_ShowObject other) {
            this.reset();
            base.copyFrom(other);
            // Shares other's string reference; C# strings are immutable, so neither object can
            // change the other's text through it.
            this.obj = other.obj;
            this.show = other.show;
        }
    }
}
