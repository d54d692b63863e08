/*
 * Describes a script node with one minimum level, serialized after the ScriptBase fields. write
 * opens an array of length getFieldsCount (1), writeFields emits the base fields and then
 * min_level as an unsigned 32-bit integer, and EndArray closes it. read and readFields mirror this
 * after a reset, logging a failed min_level read by name. Every step returns the first result
 * other than SUCCESS, and copyFrom resets, copies the base part, then min_level.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_ShowAbilityToUpgrade : ScriptBase, IMetaStruct {
        
        /// <summary>
        /// Unsigned, so it holds 0 through 4294967295; reset sets it to 0.
        /// </summary>
        public uint min_level;
        
        public Script_ShowAbilityToUpgrade() {
        }
        
        public static uint STATIC_CLASS_ID = 86085938;
        
        public uint CLASS_ID() {
            return 86085938;
        }
        
        public string CLASS_NAME() {
            return "Script_ShowAbilityToUpgrade";
        }
        
        public void reset() {
            base.reset();
            this.min_level = 0;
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
            // Written last, so readFields must also read it last, after base.readFields.
            if (((error = writer.WriteU32(this.min_level)) 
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
            // Reset already zeroed the field, so a failed base read returns with min_level at 0; a
            // failure here is logged with the field name.
            if (((error = reader.ReadU32(ref this.min_level)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_ShowAbilityToUpgrade.min_level\', " 
                                + (error + "")));
                return error;
            }
            return error;
        }
        
        public int getFieldsCount() {
            // Only min_level; the base fields are not counted.
            return 1;
        }
        
        public void copyFrom(game.Script_ShowAbilityToUpgrade other) {
            // Reset comes first so no earlier state remains, then the base part and min_level are
            // copied over it.
            this.reset();
            base.copyFrom(other);
            this.min_level = other.min_level;
        }
    }
}
