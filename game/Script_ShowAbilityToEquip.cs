/*
 * Describes a script node with a named limit variable and a numeric limit, serialized after the
 * ScriptBase fields. writeFields emits the base fields, then limit_var through its own write, then
 * limit_val as an unsigned 32-bit integer. readFields resets the object and reads them back in
 * that order, logging the failing field before returning the error. write and read frame this in
 * an array whose length is getFieldsCount, and every step stops at the first result other than
 * SUCCESS. copyFrom resets, copies the base part, and copies both fields.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_ShowAbilityToEquip : ScriptBase, IMetaStruct {
        
        /// <summary>
        /// One instance kept unless the field is set to null; reset, readFields and copyFrom all
        /// modify it in place.
        /// </summary>
        public ConfVarName limit_var = new ConfVarName();
        
        /// <summary>
        /// Unsigned 32-bit value, zero after reset, written straight after limit_var.
        /// </summary>
        public uint limit_val;
        
        public Script_ShowAbilityToEquip() {
        }
        
        public static uint STATIC_CLASS_ID = 147271682;
        
        public uint CLASS_ID() {
            return 147271682;
        }
        
        public string CLASS_NAME() {
            return "Script_ShowAbilityToEquip";
        }
        
        public void reset() {
            base.reset();
            if ((this.limit_var == null)) {
                this.limit_var = new ConfVarName();
            }
            this.limit_var.reset();
            this.limit_val = 0;
        }
        
        public game.MetaIoError write(game.IDataWriter writer) {
            // Array length 2 is this class's own field count; the base fields are written inside
            // the array without being counted.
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
            if (((error = this.limit_var.write(writer)) 
                        != game.MetaIoError.SUCCESS)) {
                return error;
            }
            // limit_val follows limit_var on the wire, matching the read order in readFields.
            if (((error = writer.WriteU32(this.limit_val)) 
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
            if (((error = this.limit_var.read(reader)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_ShowAbilityToEquip.limit_var\', " 
                                + (error + "")));
                return error;
            }
            // Reached only after limit_var was read successfully; an earlier failure leaves this
            // at the zero set by reset.
            if (((error = reader.ReadU32(ref this.limit_val)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_ShowAbilityToEquip.limit_val\', " 
                                + (error + "")));
                return error;
            }
            return error;
        }
        
        public int getFieldsCount() {
            // Counts limit_var and limit_val, the fields added after the base ones.
            return 2;
        }
        
        public void copyFrom(game.Script_ShowAbilityToEquip other) {
            this.reset();
            base.copyFrom(other);
            this.limit_var.copyFrom(other.limit_var);
            this.limit_val = other.limit_val;
        }
    }
}
