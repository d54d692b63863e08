/*
 * Script_CheckVar serializes a variable name, a float value and a comparison operator on top of
 * the ScriptBase fields. writeFields emits the base fields, then name, value and op. readFields
 * calls reset and then reads them back in that same order. The field declarations below follow a
 * different order, which does not affect the stream. The operator travels as a 32-bit integer.
 */
using System;

namespace game
{
    public class Script_CheckVar : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 78151088;

        public new uint CLASS_ID() { return 78151088; } 
        public new string CLASS_NAME() { return "Script_CheckVar"; }

        public new void reset()
        {
            base.reset();
            if(name == null)
            {
                name = new ConfVarName();
            }
            name.reset();
            value = 0;
            // EQ is the default operator after reset, alongside a value of 0 and a reset, non-null
            // ConfVarName.
            op = EnumCompareOp.EQ;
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
            if((err = ((IMetaStruct)name).write(writer)) != MetaIoError.SUCCESS) { return err; }
            if((err = writer.WriteFloat(value)) != MetaIoError.SUCCESS) { return err; }
            // The enum is written as its underlying integer, so renumbering EnumCompareOp members
            // changes what stored data means.
            if((err = writer.WriteI32((int)op)) != MetaIoError.SUCCESS) { return err; }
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
            // Clearing first keeps fields that a failed read never reaches at their defaults.
            reset();
            if((result = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return result;
            }
            if((result = ((IMetaStruct)name).read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_CheckVar.name', " + result);
                return result;
            }
            if((result = reader.ReadFloat(ref value)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_CheckVar.value', " + result);
                return result;
            }
            {
                // op is read through an Int32 temporary because a ref argument must match the
                // reader's parameter type exactly. The cast that follows accepts any integer, so a
                // stored number that matches no EnumCompareOp member still becomes an op value.
                Int32 tmp = 0;
                if((result = reader.ReadI32(ref tmp)) != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'Script_CheckVar.op', " + result);
                    return result;
                }
                op = ((EnumCompareOp)tmp);
            }
            return result;
        }

        public int getFieldsCount()
        {
            return 3;
        }

        public void copyFrom(Script_CheckVar other)
        {
            // reset runs before base.copyFrom so that name is non-null when copyFrom is called on
            // it.
            this.reset();
            base.copyFrom(other);
            this.name.copyFrom(other.name);
            this.value = other.value;
            this.op = other.op;
        }

        public float value = 0.0f;
        public EnumCompareOp op;
        public ConfVarName name = new ConfVarName();
    }
}
