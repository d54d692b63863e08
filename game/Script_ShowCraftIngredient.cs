/*
 * Describes a script node carrying a single byte flag, serialized after the ScriptBase fields.
 * write frames writeFields in an array sized by getFieldsCount (1), and writeFields emits the base
 * fields then is_ability_upgrade as an unsigned byte. readFields resets the object, reads the base
 * fields and then the byte, logging the field name on failure. Each step stops at the first result
 * other than SUCCESS, and copyFrom resets before copying the base part and the flag.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_ShowCraftIngredient : ScriptBase, IMetaStruct {
        
        /// <summary>
        /// Stored as a raw byte, zero after reset; nothing limits it to 0 or 1, so any byte value
        /// round-trips.
        /// </summary>
        public byte is_ability_upgrade;
        
        public Script_ShowCraftIngredient() {
        }
        
        public static uint STATIC_CLASS_ID = 10583921;
        
        public uint CLASS_ID() {
            return 10583921;
        }
        
        public string CLASS_NAME() {
            return "Script_ShowCraftIngredient";
        }
        
        public void reset() {
            base.reset();
            this.is_ability_upgrade = 0;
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
            // The flag follows the base fields; readFields reads it in the same position.
            if (((error = writer.WriteU8(this.is_ability_upgrade)) 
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
            // Read by reference straight into the field; if base.readFields failed above, the flag
            // stays at the zero set by reset.
            if (((error = reader.ReadU8(ref this.is_ability_upgrade)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_ShowCraftIngredient.is_ability_upgrade\', " 
                                + (error + "")));
                return error;
            }
            return error;
        }
        
        public int getFieldsCount() {
            // Counts the flag alone.
            return 1;
        }
        
        public void copyFrom(game.Script_ShowCraftIngredient other) {
            this.reset();
            base.copyFrom(other);
            // A plain byte copy; no further state is shared with other.
            this.is_ability_upgrade = other.is_ability_upgrade;
        }
    }
}
