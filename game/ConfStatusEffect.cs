/*
 * Configures one status effect: its kind and effect enums, a display text held in two forms, a
 * priority, a nested ConfUnitFlags record, an immunity time and a list of text strings. The
 * status_text property chooses between the two text forms when read. write, writeFields and
 * readFields carry the seven members as a counted array in a fixed order. flags is written and
 * read through its own write and read, so it nests as an inner record. reset restores every
 * default, and both readFields and copyFrom start from it.
 */
using System.Collections.Generic;

namespace game
{
    public class ConfStatusEffect : IMetaStruct
    {
        public EnumStatusEffectKind kind;
        public EnumStatusEffect effect;
        /// <summary>
        /// Raw text form. status_text uses it whenever it is non-empty.
        /// </summary>
        public string _status_text = string.Empty;
        /// <summary>
        /// -1 is both the initial value and the value reset restores.
        /// </summary>
        public int prio = -1;
        public ConfUnitFlags flags = new ConfUnitFlags();
        public float immunity_time;
        /// <summary>
        /// List text form. status_text uses it only when _status_text is empty.
        /// </summary>
        public List<string> __status_text = new List<string>();
        public static uint STATIC_CLASS_ID = 195126326;
        /// <summary>
        /// The getter passes _status_text to MetaHelper.L_T when it has any characters, and
        /// otherwise passes the __status_text list to MetaHelper.L_FromList. The setter only stores
        /// into _status_text, so setting an empty string makes later reads fall back to the list.
        /// </summary>
        public string status_text
        {
            set { _status_text = value; }
            get { return _status_text.Length != 0 ? MetaHelper.L_T(_status_text) : MetaHelper.L_FromList(__status_text); }
        }
        public uint CLASS_ID()
        {
            return 195126326;
        }
        public string CLASS_NAME()
        {
            return "ConfStatusEffect";
        }
        /// <summary>
        /// Reuses the existing flags object and list, resetting or clearing them in place, and
        /// creates them only if they are null. This ensures readFields always has a flags object to
        /// read into.
        /// </summary>
        public void reset()
        {
            kind = EnumStatusEffectKind.STATUS_EFFECT;
            effect = EnumStatusEffect.NONE;
            _status_text = string.Empty;
            prio = -1;
            if (flags == null)
            {
                flags = new ConfUnitFlags();
            }
            flags.reset();
            immunity_time = 0f;
            if (__status_text == null)
            {
                __status_text = new List<string>();
            }
            __status_text.Clear();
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
        /// Wire order is kind, effect, _status_text, prio, flags, immunity_time, __status_text.
        /// readFields follows the same order, and getFieldsCount counts these seven.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.WriteI32((int)this.kind);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteI32((int)this.effect);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteString(this._status_text);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteI32(this.prio);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            // flags writes its own counted array, so it sits in this record as one nested value.
            ret = this.flags.write(writer);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteFloat(this.immunity_time);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            // A null list is written as an empty array, so it reads back as an empty list.
            ret = writer.BeginArray((this.__status_text != null) ? this.__status_text.Count : 0);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            for (int i = 0; this.__status_text != null && i < this.__status_text.Count; ++i)
            {
                ret = writer.WriteString(this.__status_text[i]);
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
        /// reset first, so a failure leaves the members read so far and defaults for the rest,
        /// including prio at -1.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            this.reset();

            int tmp_i32 = 0;
            ret = reader.ReadI32(ref tmp_i32);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffect.kind', " + ret);
                return ret;
            }
            this.kind = ((EnumStatusEffectKind)(tmp_i32));
            tmp_i32 = 0;
            // Neither enum cast checks its range, so any int read is stored as it is.
            ret = reader.ReadI32(ref tmp_i32);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffect.effect', " + ret);
                return ret;
            }
            this.effect = ((EnumStatusEffect)(tmp_i32));
            ret = reader.ReadString(ref this._status_text);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffect._status_text', " + ret);
                return ret;
            }

            ret = reader.ReadI32(ref this.prio);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffect.prio', " + ret);
                return ret;
            }

            // Reads into the existing flags object, which reset has just cleared. flags.read
            // expects the nested array framing written by flags.write.
            ret = this.flags.read(reader);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffect.flags', " + ret);
                return ret;
            }

            ret = reader.ReadFloat(ref this.immunity_time);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffect.immunity_time', " + ret);
                return ret;
            }

            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffect.__status_text.BeginArray', " + ret);
                return ret;
            }

            int arraySize = 0;
            ret = reader.GetArraySize(ref arraySize);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            // For example, a size of 3 raises the capacity once and appends three strings in wire
            // order. Zero or a negative size leaves the list empty.
            if (__status_text.Capacity < arraySize)
            {
                __status_text.Capacity = arraySize;
            }

            while (arraySize > 0)
            {
                string tmp_st = string.Empty;
                ret = reader.ReadString(ref tmp_st);
                if (ret != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfStatusEffect.__status_text.[]', " + ret);
                    return ret;
                }

                this.__status_text.Add(tmp_st);
                --arraySize;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfStatusEffect.__status_text.EndArray', " + ret);
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// Seven values: kind, effect, _status_text, prio, flags, immunity_time and the
        /// __status_text array. Each nested structure counts as one.
        /// </summary>
        public int getFieldsCount()
        {
            return 7;
        }
        /// <summary>
        /// flags is copied into this object's own instance through copyFrom rather than by taking
        /// other's reference. The text list is rebuilt in this object's own list, so the two
        /// effects share no list.
        /// </summary>
        public void copyFrom(ConfStatusEffect other)
        {
            this.reset();
            this.kind = other.kind;
            this.effect = other.effect;
            this._status_text = other._status_text;
            this.prio = other.prio;
            this.flags.copyFrom(other.flags);
            this.immunity_time = other.immunity_time;
            for (int i = 0; other.__status_text != null && i < other.__status_text.Count; ++i)
            {
                this.__status_text.Add(other.__status_text[i]);
            }
        }

    }
}
