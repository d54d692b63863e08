/*
 * Holds a per-effect adjustment record with an effect enum, two floats and a one-byte value. It is
 * serialized as a counted array of four values in the order effect, reduction, immune,
 * immunity_time. readFields reads them back in the same order after reset, and copyFrom copies all
 * four after reset.
 */
namespace game
{
    public class ConfStatusEffectTweak : IMetaStruct
    {
        public EnumStatusEffect effect;
        /// <summary>
        /// For both floats, -1f is the initial value and the value reset restores.
        /// </summary>
        public float reduction = -1f;
        /// <summary>
        /// Travels on the wire as a single unsigned byte, so only 0 to 255 fit.
        /// </summary>
        public byte immune;
        public float immunity_time = -1f;
        public static uint STATIC_CLASS_ID = 7176344;
        public uint CLASS_ID()
        {
            return 7176344;
        }
        public string CLASS_NAME()
        {
            return "ConfStatusEffectTweak";
        }
        /// <summary>
        /// Matches the field initializers, so a reset object equals a newly built one. readFields
        /// relies on this for any value it fails to reach.
        /// </summary>
        public void reset()
        {
            effect = EnumStatusEffect.NONE;
            reduction = -1f;
            immune = 0;
            immunity_time = -1f;
        }

        public MetaIoError write(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.BeginArray(this.getFieldsCount());
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = this.writeFields(writer);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = writer.EndArray();
            return ret;
        }
        /// <summary>
        /// Writes effect as an int, then reduction, immune and immunity_time. readFields must keep
        /// the same order.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.WriteI32((int)this.effect);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteFloat(this.reduction);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteU8(this.immune);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteFloat(this.immunity_time);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            return ret;
        }
        public MetaIoError read(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = this.readFields(reader);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// reset first, so a failure keeps the values read so far and the defaults after them. The
        /// enum cast does no range check.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            this.reset();

            int tmp_i32 = 0;
            ret = reader.ReadI32(ref tmp_i32);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffectTweak.effect', " + ret);
                return ret;
            }
            this.effect = ((EnumStatusEffect)(tmp_i32));
            ret = reader.ReadFloat(ref this.reduction);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffectTweak.reduction', " + ret);
                return ret;
            }

            ret = reader.ReadU8(ref this.immune);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffectTweak.immune', " + ret);
                return ret;
            }

            ret = reader.ReadFloat(ref this.immunity_time);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffectTweak.immunity_time', " + ret);
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// One count per field: effect, reduction, immune and immunity_time.
        /// </summary>
        public int getFieldsCount()
        {
            return 4;
        }
        /// <summary>
        /// All four fields are value types, so the copy is fully independent of other.
        /// </summary>
        public void copyFrom(ConfStatusEffectTweak other)
        {
            this.reset();
            this.effect = other.effect;
            this.reduction = other.reduction;
            this.immune = other.immune;
            this.immunity_time = other.immunity_time;
        }

    }
}
