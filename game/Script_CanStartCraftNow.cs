/*
 * Holds a script node that adds no data of its own to ScriptBase, so its serialization only frames
 * the base fields. write opens an array sized by getFieldsCount, delegates to writeFields, then
 * closes it, and read mirrors that with BeginArray, readFields and EndArray. Every step returns
 * the first result other than SUCCESS without going on. readFields and copyFrom both call reset
 * first, so nothing from an earlier state outlives a read or copy.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_CanStartCraftNow : ScriptBase, IMetaStruct {
        
        public Script_CanStartCraftNow() {
        }
        
        /// <summary>
        /// Class identifier; CLASS_ID returns the same number as a literal instead of reading this
        /// field, so the two have to be kept equal by hand.
        /// </summary>
        public static uint STATIC_CLASS_ID = 193782470;
        
        public uint CLASS_ID() {
            return 193782470;
        }
        
        public string CLASS_NAME() {
            return "Script_CanStartCraftNow";
        }
        
        public void reset() {
            base.reset();
        }
        
        public game.MetaIoError write(game.IDataWriter writer) {
            // The declared length is this class's own field count, zero here; whatever
            // base.writeFields emits is not added to it.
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
            return error;
        }
        
        public int getFieldsCount() {
            return 0;
        }
        
        public void copyFrom(game.Script_CanStartCraftNow other) {
            this.reset();
            base.copyFrom(other);
        }
    }
}
