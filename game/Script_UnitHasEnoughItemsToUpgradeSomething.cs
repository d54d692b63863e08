/*
 * Describes a script node with a single minimum level, serialized after the ScriptBase fields.
 * write opens an array whose length is getFieldsCount (1), writeFields adds min_level as an
 * unsigned 32-bit integer after the base fields, and EndArray closes it. read and readFields
 * mirror this after a reset and log a failed min_level read by name. Each step returns the first
 * result other than SUCCESS, and copyFrom resets, copies the base part, then min_level.
 */
using System.Runtime.CompilerServices;

namespace game {
    public class Script_UnitHasEnoughItemsToUpgradeSomething : ScriptBase, IMetaStruct {
        
        /// <summary>
        /// Zero after reset; being unsigned it holds 0 through 4294967295.
        /// </summary>
        public uint min_level;
        
        public Script_UnitHasEnoughItemsToUpgradeSomething() {
        }
        
        /// <summary>
        /// Class identifier, repeated as a literal in CLASS_ID rather than read from here, so both
        /// need to change together.
        /// </summary>
        public static uint STATIC_CLASS_ID = 52643828;
        
        public uint CLASS_ID() {
            return 52643828;
        }
        
        public string CLASS_NAME() {
            return "Script_UnitHasEnoughItemsToUpgradeSomething";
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
            // The only field this class adds; it must stay after the base fields to match
            // readFields.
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
            // Reset runs before any read, so a failed read leaves min_level at zero instead of an
            // older value.
            this.reset();
            if (((error = base.readFields(reader)) 
                        != game.MetaIoError.SUCCESS)) {
                return error;
            }
            if (((error = reader.ReadU32(ref this.min_level)) 
                        != game.MetaIoError.SUCCESS)) {
                game.MetaHelper.LogError(("Failed read \'Script_UnitHasEnoughItemsToUpgradeSomething.min_level\', " 
                                + (error + "")));
                return error;
            }
            return error;
        }
        
        public int getFieldsCount() {
            // Counts min_level only.
            return 1;
        }
        
        public void copyFrom(game.Script_UnitHasEnoughItemsToUpgradeSomething other) {
            this.reset();
            base.copyFrom(other);
            this.min_level = other.min_level;
        }
    }
}
