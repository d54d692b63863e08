/*
 * Describes a script node that names an inventory value and an output variable, and moves them to
 * and from a reader or writer. write wraps writeFields in an array of length getFieldsCount;
 * writeFields emits the base fields, then value as a signed 32-bit integer, then out_var through
 * its own write. readFields resets the object and reads the same sequence back, logging the field
 * name with any failure before returning it. Both directions stop at the first result other than
 * SUCCESS, and copyFrom resets, copies the base part, then copies value and out_var.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_CountInventoryValue : ScriptBase, IMetaStruct {
        
        /// <summary>
        /// Reset default is EnumInventoryValue.RATING; on the wire it is the enum's integer value.
        /// </summary>
        public EnumInventoryValue value;
        
        /// <summary>
        /// Kept as one instance: reset and copyFrom change it in place, and reset only allocates a
        /// new one if the field was set to null.
        /// </summary>
        public ConfVarName out_var = new ConfVarName();
        
        public Script_CountInventoryValue() {
        }
        
        public static uint STATIC_CLASS_ID = 170447062;
        
        public uint CLASS_ID() {
            return 170447062;
        }
        
        public string CLASS_NAME() {
            return "Script_CountInventoryValue";
        }
        
        public void reset() {
            base.reset();
            this.value = EnumInventoryValue.RATING;
            if ((this.out_var == null)) {
                this.out_var = new ConfVarName();
            }
            this.out_var.reset();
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
            if (((error = writer.WriteI32(((int)(this.value)))) 
                        != game.MetaIoError.SUCCESS)) {
                return error;
            }
            if (((error = this.out_var.write(writer)) 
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
            // The enum goes through an int local because the reader fills an int by reference; the
            // cast below accepts any 32-bit value, including ones that name no member.
            int value_read = 0;
            if (((error = reader.ReadI32(ref value_read)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_CountInventoryValue.value\', " 
                                + (error + "")));
                return error;
            }
            this.value = ((game.EnumInventoryValue)(value_read));
            if (((error = this.out_var.read(reader)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_CountInventoryValue.out_var\', " 
                                + (error + "")));
                return error;
            }
            return error;
        }
        
        public int getFieldsCount() {
            // Counts value and out_var, the two fields writeFields adds after the base ones.
            return 2;
        }
        
        public void copyFrom(game.Script_CountInventoryValue other) {
            this.reset();
            base.copyFrom(other);
            this.value = other.value;
            this.out_var.copyFrom(other.out_var);
        }
    }
}
