/*
 * Script_EnableComponent stores a ConfTarget, two strings (path and name) and an unsigned enable
 * flag that defaults to 1, and serializes them after the ScriptBase fields. writeFields and
 * readFields handle target, path, name and enable in the same order, and readFields calls reset
 * first. write and read wrap the fields in an array whose size comes from getFieldsCount. copyFrom
 * resets before copying base and own state.
 */
namespace game
{
    public class Script_EnableComponent : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 189494673;

        public new uint CLASS_ID() { return 189494673; } 
        public new string CLASS_NAME() { return "Script_EnableComponent"; }

        public new void reset()
        {
            base.reset();
            // A default value followed by reset clears any target state left from an earlier read
            // or copy.
            target = default(ConfTarget);
            target.reset();
            path = string.Empty;
            name = string.Empty;
            enable = 1;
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
            if((err = ((IMetaStruct)target).write(writer)) != MetaIoError.SUCCESS) { return err; }
            // path is written before name. Since both are strings, swapping them here or in
            // readFields without the other would load each into the wrong field with no error.
            if((err = writer.WriteString(path)) != MetaIoError.SUCCESS) { return err; }
            if((err = writer.WriteString(name)) != MetaIoError.SUCCESS) { return err; }
            if((err = writer.WriteU32(enable)) != MetaIoError.SUCCESS) { return err; }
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
            reset();
            if((result = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return result;
            }
            // Each failure is logged with the field name and returned at once, so later fields
            // keep their reset values; for example, enable stays 1 if path fails.
            if((result = target.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EnableComponent.target', " + result);
                return result;
            }
            if((result = reader.ReadString(ref path)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EnableComponent.path', " + result);
                return result;
            }
            if((result = reader.ReadString(ref name)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EnableComponent.name', " + result);
                return result;
            }
            if((result = reader.ReadU32(ref enable)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EnableComponent.enable', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            // Counts target, path, name and enable only; base fields are excluded.
            return 4;
        }

        public void copyFrom(Script_EnableComponent other)
        {
            // reset runs first so the target copy starts from a cleared value.
            this.reset();
            base.copyFrom(other);
            this.target.copyFrom(other.target);
            this.path = other.path;
            this.name = other.name;
            this.enable = other.enable;
        }

        public ConfTarget target = default(ConfTarget);
        public string path = string.Empty;
        public string name = string.Empty;
        public uint enable = 1;
    }
}
