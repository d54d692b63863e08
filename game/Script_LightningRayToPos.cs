/*
 * Describes a ray from a target to a position: a prefab name, a source target, a destination
 * position and a float multiplier. The fields are serialized after the ScriptBase fields in the
 * order prefab, from, dest, dist_tiling_multiplier. read and write wrap them in an array sized by
 * getFieldsCount. copyFrom and readFields start from reset, which puts new ConfTarget and
 * ConfPosition objects into from and dest.
 */
namespace game
{
    public class Script_LightningRayToPos : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 21557507;
        public ConfPosition dest;
        public float dist_tiling_multiplier;
        public ConfTarget from;
        public string prefab;

        public Script_LightningRayToPos()
        {
            this.prefab = string.Empty;
            this.from = new ConfTarget();
            this.dest = new ConfPosition();
        }

        public uint CLASS_ID()
        {
            return 21557507;
        }

        /// <summary>
        /// from and dest are copied into the objects reset has just created, so this instance never
        /// shares those two objects with other.
        /// </summary>
        public void copyFrom(Script_LightningRayToPos other)
        {
            this.reset();
            base.copyFrom(other);
            this.prefab = other.prefab;
            this.from.copyFrom(other.from);
            this.dest.copyFrom(other.dest);
            this.dist_tiling_multiplier = other.dist_tiling_multiplier;
        }

        public string CLASS_NAME()
        {
            return "Script_LightningRayToPos";
        }

        /// <summary>
        /// Counts only this class's four own fields; write uses it as the array size.
        /// </summary>
        public int getFieldsCount()
        {
            return 4;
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
        /// Reading stops at the first failing field, logs it and returns its code. Fields not yet
        /// reached keep their reset values, such as dist_tiling_multiplier at 0.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            this.reset();
            if ((eIOError = base.readFields(reader)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = reader.ReadString(ref this.prefab)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_LightningRayToPos.prefab', " + eIOError);
                return eIOError;
            }
            if ((eIOError = this.from.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_LightningRayToPos.from', " + eIOError);
                return eIOError;
            }
            if ((eIOError = this.dest.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_LightningRayToPos.dest', " + eIOError);
                return eIOError;
            }
            if ((eIOError = reader.ReadFloat(ref this.dist_tiling_multiplier)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_LightningRayToPos.dist_tiling_multiplier', " + eIOError);
                return eIOError;
            }
            return eIOError;
        }

        /// <summary>
        /// New from and dest objects mean that any reference to the old ones taken before reset,
        /// readFields or copyFrom still shows the old data.
        /// </summary>
        public void reset()
        {
            base.reset();
            this.prefab = string.Empty;
            this.from = new ConfTarget();
            this.from.reset();
            this.dest = new ConfPosition();
            this.dest.reset();
            this.dist_tiling_multiplier = 0f;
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
        /// The order must stay in step with readFields, with the float last, after the nested
        /// writes of from and dest.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError eIOError = MetaIoError.SUCCESS;
            if ((eIOError = base.writeFields(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteString(this.prefab)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.from.write(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = this.dest.write(writer)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            if ((eIOError = writer.WriteFloat(this.dist_tiling_multiplier)) != MetaIoError.SUCCESS)
            {
                return eIOError;
            }
            return eIOError;
        }
    }
}
