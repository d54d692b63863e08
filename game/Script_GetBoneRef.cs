/*
 * Names a bone on a target unit plus a variable name, and serializes them after the ScriptBase
 * fields. readFields and writeFields handle unit, bone and var in that order. read and write wrap
 * them in an array sized by getFieldsCount. reset treats the two nested objects differently: unit
 * is replaced by a new ConfTarget, while var is kept and reset in place.
 */
namespace game
{
    public class Script_GetBoneRef : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 191064759;
        public ConfTarget unit;
        public string bone;
        public ConfVarName var;

        public Script_GetBoneRef()
        {
            this.unit = new ConfTarget();
            this.bone = string.Empty;
            this.var = new ConfVarName();
        }

        public uint CLASS_ID()
        {
            return 191064759;
        }

        /// <summary>
        /// reset keeps the existing var object, so var.copyFrom overwrites that same instance and
        /// anything holding this.var sees the copied name. unit receives the copy in a new object.
        /// </summary>
        public void copyFrom(Script_GetBoneRef other)
        {
            this.reset();
            base.copyFrom(other);
            this.unit.copyFrom(other.unit);
            this.bone = other.bone;
            this.var.copyFrom(other.var);
        }

        public string CLASS_NAME()
        {
            return "Script_GetBoneRef";
        }

        public int getFieldsCount()
        {
            return 3;
        }

        public MetaIoError read(IDataReader reader)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            if ((eIOError = reader.BeginArray()) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = reader.EndArray()) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            return eIOError;
        }

        /// <summary>
        /// A failure leaves every field after the failing one at its reset value. For example, a
        /// bad bone string leaves var reset while unit is already filled.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            this.reset();
            if ((eIOError = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.unit.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_GetBoneRef.unit', " + eIOError);
                return eIOError;
            }
            if ((eIOError = reader.ReadString(ref this.bone)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_GetBoneRef.bone', " + eIOError);
                return eIOError;
            }
            if ((eIOError = this.var.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_GetBoneRef.var', " + eIOError);
                return eIOError;
            }
            return eIOError;
        }

        /// <summary>
        /// var is created only when null, so reset also restores a missing var before readFields or
        /// copyFrom call into it. unit is never reused.
        /// </summary>
        public void reset()
        {
            base.reset();
            this.unit = new ConfTarget();
            this.unit.reset();
            this.bone = string.Empty;
            if (this.var == null)
            {
                this.var = new ConfVarName();
            }
            this.var.reset();
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            if ((eIOError = writer.BeginArray(this.getFieldsCount())) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            return writer.EndArray();
        }

        /// <summary>
        /// this.unit and this.var are called directly, so both must be non-null, which the
        /// constructor and reset ensure.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            if ((eIOError = base.writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.unit.write(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteString(this.bone)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.var.write(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            return eIOError;
        }
    }
}
