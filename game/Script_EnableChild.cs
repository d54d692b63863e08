/*
 * Script_EnableChild stores a ConfTarget, a path string and two unsigned flags, enable and
 * recurse, and serializes them after the ScriptBase fields. writeFields emits target, path, enable
 * and recurse in that order. readFields calls reset and then reads them back in the same order.
 * The field declarations are ordered differently, which the stream ignores. Defaults are enable 1
 * and recurse 0, set both by the initializers and by reset.
 */
namespace game
{
    public class Script_EnableChild : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 185798918;

        public new uint CLASS_ID() { return 185798918; } 
        public new string CLASS_NAME() { return "Script_EnableChild"; }

        public new void reset()
        {
            base.reset();
            // target is replaced by a default value and then reset, so no state from a previous
            // load or copy remains.
            target = default(ConfTarget);
            target.reset();
            path = string.Empty;
            enable = 1;
            recurse = 0;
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
            if((err = writer.WriteString(path)) != MetaIoError.SUCCESS) { return err; }
            // Both flags are written as full 32-bit unsigned values, so any stored number, not
            // just 0 or 1, round-trips unchanged.
            if((err = writer.WriteU32(enable)) != MetaIoError.SUCCESS) { return err; }
            if((err = writer.WriteU32(recurse)) != MetaIoError.SUCCESS) { return err; }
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
            // reset puts enable back to 1 before reading, so a read that fails before reaching
            // enable leaves it at 1 rather than the earlier value.
            reset();
            if((result = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return result;
            }
            if((result = target.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EnableChild.target', " + result);
                return result;
            }
            if((result = reader.ReadString(ref path)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EnableChild.path', " + result);
                return result;
            }
            if((result = reader.ReadU32(ref enable)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EnableChild.enable', " + result);
                return result;
            }
            if((result = reader.ReadU32(ref recurse)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_EnableChild.recurse', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            // Four own fields: target, path, enable and recurse; base fields are not counted.
            return 4;
        }

        public void copyFrom(Script_EnableChild other)
        {
            // Resetting first gives a fresh target before copyFrom is called on it. The path
            // string is shared by reference, which is harmless because strings are immutable.
            this.reset();
            base.copyFrom(other);
            this.target.copyFrom(other.target);
            this.path = other.path;
            this.enable = other.enable;
            this.recurse = other.recurse;
        }

        public uint recurse = 0;
        public ConfTarget target = default(ConfTarget);
        public string path = string.Empty;
        public uint enable = 1;
    }
}
