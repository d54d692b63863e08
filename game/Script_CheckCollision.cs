/*
 * Script_CheckCollision holds a collider path, a ConfTarget and a ConfVarName position variable,
 * and moves them through the IMetaStruct array format. write opens an array sized by
 * getFieldsCount. writeFields emits the ScriptBase fields and then collider_path, target and
 * pos_var in that order. readFields calls reset and then consumes them in the same order, so the
 * two sequences must change together. copyFrom also resets first, then copies base state before
 * its own fields.
 */
namespace game
{
    public class Script_CheckCollision : ScriptBase, IMetaStruct
    {
        /// <summary>
        /// CLASS_ID returns this same literal instead of reading the field, so both must be edited
        /// together to keep the identifiers equal.
        /// </summary>
        public static uint STATIC_CLASS_ID = 87015062;

        /// <summary>
        /// Declared with new, so it hides rather than overrides: a call through a ScriptBase
        /// reference reaches the base version.
        /// </summary>
        public new uint CLASS_ID() { return 87015062; } 
        public new string CLASS_NAME() { return "Script_CheckCollision"; }

        public new void reset()
        {
            base.reset();
            collider_path = string.Empty;
            target = default(ConfTarget);
            target.reset();
            // Recreates pos_var if it was set to null, so writeFields, readFields and copyFrom,
            // which dereference it without checking, find an instance after reset.
            if(pos_var == null)
            {
                pos_var = new ConfVarName();
            }
            pos_var.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError res;
            if((res = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS)
            {
                return res;
            }
            if((res = writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return res;
            }
            return writer.EndArray();
        }

        public new MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError err = MetaIoError.SUCCESS;
            if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }
            if((err = writer.WriteString(collider_path)) != MetaIoError.SUCCESS) { return err; }
            if((err = ((IMetaStruct)target).write(writer)) != MetaIoError.SUCCESS) { return err; }
            if((err = ((IMetaStruct)pos_var).write(writer)) != MetaIoError.SUCCESS) { return err; }
            return err;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            result = reader.BeginArray();
            if(result != MetaIoError.SUCCESS)
            {
                return result;
            }

            result = readFields(reader);
            if(result != MetaIoError.SUCCESS)
            {
                return result;
            }

            result = reader.EndArray();
            if(result != MetaIoError.SUCCESS)
            {
                return result;
            }

            return result;
        }

        public new MetaIoError readFields(IDataReader reader)
        {
            MetaIoError result = MetaIoError.SUCCESS;
            // Resetting first means a failed read leaves defaults in the fields not yet read,
            // instead of values from an earlier load.
            reset();
            if((result = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return result;
            }
            if((result = reader.ReadString(ref collider_path)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_CheckCollision.collider_path', " + result);
                return result;
            }
            if((result = target.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_CheckCollision.target', " + result);
                return result;
            }
            if((result = ((IMetaStruct)pos_var).read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_CheckCollision.pos_var', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            // Counts only the three fields declared here; whatever base.writeFields emits is not
            // part of this number.
            return 3;
        }

        public void copyFrom(Script_CheckCollision other)
        {
            this.reset();
            base.copyFrom(other);
            this.collider_path = other.collider_path;
            this.target.copyFrom(other.target);
            this.pos_var.copyFrom(other.pos_var);
        }

        public string collider_path = string.Empty;
        public ConfTarget target = default(ConfTarget);
        public ConfVarName pos_var = new ConfVarName();
    }
}
