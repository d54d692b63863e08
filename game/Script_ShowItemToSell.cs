/*
 * Holds a script node that adds no fields to ScriptBase, so serializing it only frames the base
 * data. write opens an array sized by getFieldsCount, runs writeFields, and closes it, while read
 * mirrors that with BeginArray, readFields and EndArray. Every step passes back the first result
 * other than SUCCESS. readFields and copyFrom call reset before the base work, so no earlier state
 * remains.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_ShowItemToSell : ScriptBase, IMetaStruct {
        
        public Script_ShowItemToSell() {
        }
        
        /// <summary>
        /// Class identifier, duplicated as a literal in CLASS_ID; the two must be changed together.
        /// </summary>
        public static uint STATIC_CLASS_ID = 178823309;
        
        public uint CLASS_ID() {
            return 178823309;
        }
        
        public string CLASS_NAME() {
            return "Script_ShowItemToSell";
        }
        
        public void reset() {
            base.reset();
        }
        
        public game.MetaIoError write(game.IDataWriter writer) {
            // The array length is zero because this class declares no fields; any base fields are
            // written inside the array without being counted.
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
            // Zero, matching writeFields, which adds nothing after the base fields.
            return 0;
        }
        
        public void copyFrom(game.Script_ShowItemToSell other) {
            this.reset();
            base.copyFrom(other);
        }
    }
}
