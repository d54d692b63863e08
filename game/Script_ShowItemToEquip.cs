/*
 * Describes a script node that names one output variable and serializes it after the ScriptBase
 * fields. write opens an array of length getFieldsCount (1), writeFields emits the base fields
 * then out_var through ConfVarName.write, and the array is closed. read and readFields do the
 * reverse after a reset, logging a failed out_var read by name. Each step returns the first result
 * other than SUCCESS, and copyFrom resets, copies the base part, then delegates out_var to
 * ConfVarName.copyFrom.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_ShowItemToEquip : ScriptBase, IMetaStruct {
        
        /// <summary>
        /// Reused in place by reset, readFields and copyFrom; it is only replaced when found null.
        /// </summary>
        public ConfVarName out_var = new ConfVarName();
        
        public Script_ShowItemToEquip() {
        }
        
        public static uint STATIC_CLASS_ID = 257886172;
        
        public uint CLASS_ID() {
            return 257886172;
        }
        
        public string CLASS_NAME() {
            return "Script_ShowItemToEquip";
        }
        
        public void reset() {
            base.reset();
            // Guards against the field having been set to null, so the calls below and in
            // readFields and copyFrom have an instance.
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
            // ConfVarName writes itself, so its encoding is decided there; this method only fixes
            // that it comes after the base fields.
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
            if (((error = this.out_var.read(reader)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_ShowItemToEquip.out_var\', " 
                                + (error + "")));
                return error;
            }
            return error;
        }
        
        public int getFieldsCount() {
            // Only out_var is counted.
            return 1;
        }
        
        public void copyFrom(game.Script_ShowItemToEquip other) {
            this.reset();
            base.copyFrom(other);
            // Copies into the existing out_var instead of assigning other's instance.
            this.out_var.copyFrom(other.out_var);
        }
    }
}
