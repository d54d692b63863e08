/*
 * Holds one translatable message: the source msg, its translation and a list of plural forms, all
 * strings. write frames three values in a counted array of getFieldsCount entries. writeFields
 * emits msg, then translation, then the plurals as a nested array, and readFields reads them back
 * in that order after reset. copyFrom copies the strings and rebuilds its own plurals list.
 */
using System.Collections.Generic;

namespace game
{
    public class ConfI18NMsg : IMetaStruct
    {
        public string msg = string.Empty;
        public string translation = string.Empty;
        public List<string> plurals = new List<string>();
        public static uint STATIC_CLASS_ID = 223189571;
        public uint CLASS_ID()
        {
            return 223189571;
        }
        public string CLASS_NAME()
        {
            return "ConfI18NMsg";
        }
        /// <summary>
        /// Strings return to empty, not null. The plurals list is cleared in place, or created if
        /// it is null.
        /// </summary>
        public void reset()
        {
            msg = string.Empty;
            translation = string.Empty;
            if (plurals == null)
            {
                plurals = new List<string>();
            }
            plurals.Clear();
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
        /// Wire order is msg, translation, then plurals. readFields depends on this exact order.
        /// </summary>
        public MetaIoError writeFields(IDataWriter writer)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            ret = writer.WriteString(this.msg);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            ret = writer.WriteString(this.translation);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }
            // A null plurals list is written as an empty array.
            ret = writer.BeginArray((this.plurals != null) ? this.plurals.Count : 0);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            for (int i = 0; this.plurals != null && i < this.plurals.Count; ++i)
            {
                ret = writer.WriteString(this.plurals[i]);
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
        /// reset first, so a failure leaves the strings read so far and empty values for the rest.
        /// </summary>
        public MetaIoError readFields(IDataReader reader)
        {
            MetaIoError ret = MetaIoError.SUCCESS;
            this.reset();

            ret = reader.ReadString(ref this.msg);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfI18NMsg.msg', " + ret);
                return ret;
            }

            ret = reader.ReadString(ref this.translation);
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfI18NMsg.translation', " + ret);
                return ret;
            }

            ret = reader.BeginArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfI18NMsg.plurals.BeginArray', " + ret);
                return ret;
            }

            int arraySize = 0;
            ret = reader.GetArraySize(ref arraySize);
            if (ret != MetaIoError.SUCCESS)
            {
                return ret;
            }

            // For example, a size of 2 raises the capacity once and reads two strings, appending
            // them in wire order. A size of zero or less leaves plurals empty.
            if (plurals.Capacity < arraySize)
            {
                plurals.Capacity = arraySize;
            }

            while (arraySize > 0)
            {
                // Each plural starts as an empty string before ReadString fills it through ref.
                string tmp_st = string.Empty;
                ret = reader.ReadString(ref tmp_st);
                if (ret != MetaIoError.SUCCESS)
                {
                    MetaHelper.LogError("Failed read 'ConfI18NMsg.plurals.[]', " + ret);
                    return ret;
                }

                this.plurals.Add(tmp_st);
                --arraySize;
            }

            ret = reader.EndArray();
            if (ret != MetaIoError.SUCCESS)
            {
                MetaHelper.LogError("Failed read 'ConfI18NMsg.plurals.EndArray', " + ret);
                return ret;
            }

            return ret;
        }
        /// <summary>
        /// msg, translation and the plurals array make three, since the array counts as one value
        /// however many forms it has.
        /// </summary>
        public int getFieldsCount()
        {
            return 3;
        }
        /// <summary>
        /// Strings are immutable, so copying the references is enough. The plurals go into this
        /// object's own list, so adding to one list leaves the other unchanged.
        /// </summary>
        public void copyFrom(ConfI18NMsg other)
        {
            this.reset();
            this.msg = other.msg;
            this.translation = other.translation;
            for (int i = 0; other.plurals != null && i < other.plurals.Count; ++i)
            {
                this.plurals.Add(other.plurals[i]);
            }
        }

    }
}
