/*
 * Collects ConfStatusEffect records into one ConfBase-derived config. writeFields emits ConfBase's
 * values, then the effects as a nested array in which each effect writes its own counted array.
 * readFields reads the base values back, takes the array size from the reader and builds one new
 * ConfStatusEffect for each slot. copyFrom clones every effect through its own copyFrom, so the
 * two containers share no effect objects.
 */
using System.Collections.Generic;

namespace game
{
    public class ConfStatusEffects : ConfBase, IMetaStruct
    {
        public List<ConfStatusEffect> effects = new List<ConfStatusEffect>();
        public static uint STATIC_CLASS_ID = 68156406;
        public uint CLASS_ID()
        {
            return 68156406;
        }
        public string CLASS_NAME()
        {
            return "ConfStatusEffects";
        }
        /// <summary>
        /// Hides ConfBase.reset through new, so a call made through a ConfBase reference does not
        /// clear effects. An existing list is cleared in place.
        /// </summary>
        new public void reset()
        {
            base.reset();
            if (effects == null)
            {
                effects = new List<ConfStatusEffect>();
            }
            effects.Clear();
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
        new public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = base.writeFields(writer);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            // A null effects list is written as an empty array, so it reads back as an empty list.
            ret = writer.BeginArray((this.effects != null) ? this.effects.Count : 0);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            // Each effect writes its own framed array. The loop stops at the first effect that
            // fails.
            for (int i = 0; this.effects != null && i < this.effects.Count; ++i)
            {
                ret = this.effects[i].write(writer);
                if (ret != MetaIoError.SUCCESS)
                {
                    return ret;
                }

            }

            ret = writer.EndArray();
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
        /// reset runs before base.readFields, so both the base values and the effects are filled
        /// from a cleared state.
        /// </summary>
        new public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            this.reset();
            ret = base.readFields(reader);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffects.effects.BeginArray', " + ret);
                return ret;
            }

            int arraySize = 0;
            ret = reader.GetArraySize(ref arraySize);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            // For example, a size of 3 raises the capacity once and reads three effects in wire
            // order. If the second one fails, only the first stays in the list.
            if (effects.Capacity < arraySize)
            {
                effects.Capacity = arraySize;
            }

            while (arraySize > 0)
            {
                // Each slot gets a new effect read by ConfStatusEffect.read, which expects that
                // effect's own array framing.
                ConfStatusEffect tmp_st = new ConfStatusEffect();
                ret = tmp_st.read(reader);
                if (ret != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfStatusEffects.effects.[]', " + ret);
                    return ret;
                }

                this.effects.Add(tmp_st);
                --arraySize;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffects.effects.EndArray', " + ret);
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// Counts ConfBase's values plus the effects array as a single value, so it must change
        /// with any field added here or in ConfBase.
        /// </summary>
        public int getFieldsCount()
        {
            return 3;
        }
        /// <summary>
        /// Deep copy: each effect is a new ConfStatusEffect filled through its copyFrom. A null
        /// source list leaves this list empty.
        /// </summary>
        public void copyFrom(ConfStatusEffects other)
        {
            this.reset();
            base.copyFrom(other);
            for (int i = 0; other.effects != null && i < other.effects.Count; ++i)
            {
                ConfStatusEffect tmp = new ConfStatusEffect();
                tmp.copyFrom(other.effects[i]);
                this.effects.Add(tmp);
            }
        }

    }
}
