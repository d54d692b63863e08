/*
 * Describes a script node with a target and a minimum level, serialized after the ScriptBase
 * fields. writeFields emits the base fields, then target through its own write, then min_level as
 * an unsigned 32-bit integer, and readFields reads them back in the same order after reset. write
 * and read frame this in an array of length getFieldsCount (2). Every step stops at the first
 * result other than SUCCESS, and read failures are logged with the field name. copyFrom resets,
 * copies the base part, then target and min_level.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_UnitHasAbilityToUpgrade : ScriptBase, IMetaStruct {
        
        public uint min_level;
        
        /// <summary>
        /// Written before min_level even though declared after it.
        /// </summary>
        public ConfTarget target = default(ConfTarget);
        
        public Script_UnitHasAbilityToUpgrade() {
        }
        
        public static uint STATIC_CLASS_ID = 124285;
        
        public uint CLASS_ID() {
            return 124285;
        }
        
        public string CLASS_NAME() {
            return "Script_UnitHasAbilityToUpgrade";
        }
        
        public void reset() {
            base.reset();
            // A new ConfTarget is built on every reset, so readFields and copyFrom never act on
            // the instance that was there before.
            this.target = new ConfTarget();
            this.target.reset();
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
            if (((error = this.target.write(writer)) 
                        != game.MetaIoError.SUCCESS)) {
                return error;
            }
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
            // target is read before min_level to match writeFields; a failure here leaves
            // min_level at zero from reset.
            if (((error = this.target.read(reader)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_UnitHasAbilityToUpgrade.target\', " 
                                + (error + "")));
                return error;
            }
            if (((error = reader.ReadU32(ref this.min_level)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_UnitHasAbilityToUpgrade.min_level\', " 
                                + (error + "")));
                return error;
            }
            return error;
        }
        
        public int getFieldsCount() {
            // Counts target and min_level.
            return 2;
        }
        
        public void copyFrom(game.Script_UnitHasAbilityToUpgrade other) {
            this.reset();
            base.copyFrom(other);
            // Copies into the ConfTarget that reset just created rather than assigning
            // other.target.
            this.target.copyFrom(other.target);
            this.min_level = other.min_level;
        }
    }
}
