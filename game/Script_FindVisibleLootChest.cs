/*
 * Describes a script node holding an output variable name and a one-byte in-battle flag, with
 * matching serialization and copying. writeFields emits the base fields, then out_var, then
 * allow_in_battle as an unsigned byte, and readFields reads them back in that exact order after
 * calling reset. write and read add array framing whose length comes from getFieldsCount. Any step
 * that does not return SUCCESS ends the call with that error, and reads log the failing field
 * first; copyFrom resets, copies the base part, then copies both fields.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_FindVisibleLootChest : ScriptBase, IMetaStruct {
        
        /// <summary>
        /// Raw byte flag, zero after reset; the code does no range check, so any value from 0 to
        /// 255 is written and read back unchanged.
        /// </summary>
        public byte allow_in_battle;
        
        public ConfVarName out_var = new ConfVarName();
        
        public Script_FindVisibleLootChest() {
        }
        
        public static uint STATIC_CLASS_ID = 99000763;
        
        public uint CLASS_ID() {
            return 99000763;
        }
        
        public string CLASS_NAME() {
            return "Script_FindVisibleLootChest";
        }
        
        public void reset() {
            base.reset();
            // Allocate only if the field was nulled, so reset, readFields and copyFrom have an
            // instance to act on.
            if ((this.out_var == null)) {
                this.out_var = new ConfVarName();
            }
            this.out_var.reset();
            this.allow_in_battle = 0;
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
            // out_var is written before allow_in_battle, the reverse of declaration order;
            // readFields follows the same order, and changing one side without the other would
            // misalign every later field.
            if (((error = this.out_var.write(writer)) 
                        != game.MetaIoError.SUCCESS)) {
                return error;
            }
            if (((error = writer.WriteU8(this.allow_in_battle)) 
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
            if (((error = this.out_var.read(reader)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_FindVisibleLootChest.out_var\', " 
                                + (error + "")));
                return error;
            }
            // Because reset ran first, a failure on out_var above returns with this flag still
            // zero.
            if (((error = reader.ReadU8(ref this.allow_in_battle)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_FindVisibleLootChest.allow_in_battle\', " 
                                + (error + "")));
                return error;
            }
            return error;
        }
        
        public int getFieldsCount() {
            // Matches the two fields writeFields adds: out_var and allow_in_battle.
            return 2;
        }
        
        public void copyFrom(game.Script_FindVisibleLootChest other) {
            this.reset();
            base.copyFrom(other);
            this.out_var.copyFrom(other.out_var);
            this.allow_in_battle = other.allow_in_battle;
        }
    }
}
