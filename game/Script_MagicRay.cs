/*
 * Describes a ray drawn between two targets, with a prefab name, and serializes it after the
 * ScriptBase fields. readFields and writeFields handle prefab, from and dest in that order. read
 * and write wrap them in an array whose size is getFieldsCount. copyFrom and readFields both begin
 * with reset, which puts new ConfTarget objects into from and dest.
 */
namespace game
{
    public class Script_MagicRay : ScriptBase, IMetaStruct
    {
        public static uint STATIC_CLASS_ID = 112052800;
        public ConfTarget dest;
        public ConfTarget from;
        public string prefab;

        /// <summary>
        /// Gives from and dest non-null objects, so writeFields works on a newly built instance.
        /// </summary>
        public Script_MagicRay()
        {
            this.prefab = string.Empty;
            this.from = new ConfTarget();
            this.dest = new ConfTarget();
        }

        public uint CLASS_ID()
        {
            return 112052800;
        }

        /// <summary>
        /// from and dest are the two new objects reset has just made, so the copy keeps no
        /// reference to other's targets.
        /// </summary>
        public void copyFrom(Script_MagicRay other)
        {
            this.reset();
            base.copyFrom(other);
            this.prefab = other.prefab;
            this.from.copyFrom(other.from);
            this.dest.copyFrom(other.dest);
        }

        public string CLASS_NAME()
        {
            return "Script_MagicRay";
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
        /// A failed read is logged with the field's name and returned. If from fails, dest stays as
        /// reset left it.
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
                MetaHelper.LogError("Failed read 'Script_MagicRay.prefab', " + eIOError);
                return eIOError;
            }
            if ((eIOError = this.from.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_MagicRay.from', " + eIOError);
                return eIOError;
            }
            if ((eIOError = this.dest.read(reader)) != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'Script_MagicRay.dest', " + eIOError);
                return eIOError;
            }
            return eIOError;
        }

        /// <summary>
        /// Replacing from and dest rather than resetting them in place leaves any earlier reference
        /// to them unchanged.
        /// </summary>
        public void reset()
        {
            base.reset();
            this.prefab = string.Empty;
            this.from = new ConfTarget();
            this.from.reset();
            this.dest = new ConfTarget();
            this.dest.reset();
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
        /// The stream carries no field names, so swapping from and dest here would swap them on the
        /// next read.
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
            return eIOError;
        }
    }
}
