/*
 * Script_SetVar holds a ConfTarget, a ConfVarName, a float value and a string, and serializes them
 * after the ScriptBase fields. writeFields emits target, name, value and str in that order.
 * readFields calls reset and then reads them in the same order. write and read wrap the whole
 * record in an array sized by getFieldsCount. copyFrom resets first, so target and name are fresh
 * and non-null before their own copyFrom calls.
 */
namespace game
{
    public class Script_SetVar : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 120131575;

        public new uint CLASS_ID() { return 120131575; } 
        public new string CLASS_NAME() { return "Script_SetVar"; }

        public new void reset()
        {
            base.reset();
            target = default(ConfTarget);
            target.reset();
            // name is recreated if null because writeFields, readFields and copyFrom all
            // dereference it without checking.
            if(name == null)
            {
                name = new ConfVarName();
            }
            name.reset();
            // Both value and str are cleared. The record carries a number and a string side by
            // side, and nothing here makes one depend on the other.
            value = 0;
            str = string.Empty;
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
            if((err = ((IMetaStruct)name).write(writer)) != MetaIoError.SUCCESS) { return err; }
            // value goes out as a float, so the stored number has float precision; for example,
            // 0.1 round-trips as the float nearest 0.1, not an exact decimal.
            if((err = writer.WriteFloat(value)) != MetaIoError.SUCCESS) { return err; }
            if((err = writer.WriteString(str)) != MetaIoError.SUCCESS) { return err; }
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
            // Resetting before reading means fields after a failed one stay at 0, empty or reset,
            // rather than holding earlier values.
            reset();
            if((result = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return result;
            }
            if((result = target.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SetVar.target', " + result);
                return result;
            }
            if((result = ((IMetaStruct)name).read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SetVar.name', " + result);
                return result;
            }
            if((result = reader.ReadFloat(ref value)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SetVar.value', " + result);
                return result;
            }
            if((result = reader.ReadString(ref str)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_SetVar.str', " + result);
                return result;
            }
            return result;
        }

        public int getFieldsCount()
        {
            // Four own fields: target, name, value and str; base fields are not counted.
            return 4;
        }

        public void copyFrom(Script_SetVar other)
        {
            this.reset();
            base.copyFrom(other);
            // target and name are copied into the existing instances through their own copyFrom,
            // while value and str are assigned directly.
            this.target.copyFrom(other.target);
            this.name.copyFrom(other.name);
            this.value = other.value;
            this.str = other.str;
        }

        public float value = 0.0f;
        public ConfTarget target = default(ConfTarget);
        public ConfVarName name = new ConfVarName();
        public string str = string.Empty;
    }
}
