/*
 * Describes a script node that selects a potion cost by type and index and names the output
 * variable, serialized as an array framed by getFieldsCount. writeFields emits the base fields,
 * type as a signed 32-bit integer, index as an unsigned 32-bit integer and out_var. readFields,
 * after reset, reads the same three in the same order, logging the field name of any failure. Each
 * step returns at the first result other than SUCCESS. copyFrom resets, copies the base part, then
 * copies type and index and delegates out_var to ConfVarName.copyFrom.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_GetPotionCost : ScriptBase, IMetaStruct {
        
        /// <summary>
        /// Reset default is EnumPotionCost.BREW; stored as the enum's integer value.
        /// </summary>
        public EnumPotionCost type;
        
        /// <summary>
        /// Unsigned, so it round-trips 0 through 4294967295; zero after reset.
        /// </summary>
        public uint index;
        
        public ConfVarName out_var = new ConfVarName();
        
        public Script_GetPotionCost() {
        }
        
        public static uint STATIC_CLASS_ID = 89193922;
        
        public uint CLASS_ID() {
            return 89193922;
        }
        
        public string CLASS_NAME() {
            return "Script_GetPotionCost";
        }
        
        public void reset() {
            base.reset();
            this.type = EnumPotionCost.BREW;
            this.index = 0;
            // Allocate only when nulled, so the out_var.reset call below and later reads have an
            // instance.
            if ((this.out_var == null)) {
                this.out_var = new ConfVarName();
            }
            this.out_var.reset();
        }
        
        public game.MetaIoError write(game.IDataWriter writer) {
            // With three own fields the writer opens an array of length 3 before writeFields emits
            // the base fields, type, index and out_var.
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
            if (((error = writer.WriteI32(((int)(this.type)))) 
                        != game.MetaIoError.SUCCESS)) {
                return error;
            }
            if (((error = writer.WriteU32(this.index)) 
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
            // Read into an int and then cast, since the reader fills an int by reference; the cast
            // does not check that the value names an EnumPotionCost member.
            int type_read = 0;
            if (((error = reader.ReadI32(ref type_read)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_GetPotionCost.type\', " 
                                + (error + "")));
                return error;
            }
            this.type = ((game.EnumPotionCost)(type_read));
            // If this read fails, type has already been set while index and out_var keep their
            // reset values, and that partly filled state is left in place.
            if (((error = reader.ReadU32(ref this.index)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_GetPotionCost.index\', " 
                                + (error + "")));
                return error;
            }
            if (((error = this.out_var.read(reader)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_GetPotionCost.out_var\', " 
                                + (error + "")));
                return error;
            }
            return error;
        }
        
        public int getFieldsCount() {
            // Counts type, index and out_var.
            return 3;
        }
        
        public void copyFrom(game.Script_GetPotionCost other) {
            this.reset();
            base.copyFrom(other);
            this.type = other.type;
            this.index = other.index;
            this.out_var.copyFrom(other.out_var);
        }
    }
}
