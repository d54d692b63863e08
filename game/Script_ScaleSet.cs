/*
 * Stores one float, value, after the ScriptBase fields and serializes it through MetaConfig.
 * writeFields writes the base fields and then value, and readFields resets and reads them back in
 * that order. write and read add the array framing around them, and copyFrom resets, copies the
 * base part, then copies value.
 */
using MetaConfig;

namespace game
{
	public class Script_ScaleSet : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 147724367U;

		public uint CLASS_ID()
		{
			return 147724367U;
		}

		public string CLASS_NAME()
		{
			return "Script_ScaleSet";
		}

		public void reset()
		{
			base.reset();
			// 0 matches a new object, since value has no initializer.
			this.value = 0f;
		}

		public MetaIoError write(IDataWriter writer)
		{
			// The array size is 1 from getFieldsCount, for value alone.
			MetaIoError metaIoError = writer.BeginArray(this.getFieldsCount());
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = this.writeFields(writer);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if((metaIoError = base.writeFields(writer)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if((metaIoError = writer.WriteFloat(this.value)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = this.readFields(reader);
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			return metaIoError;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			// reset runs first, so a failed read of value leaves it at 0 rather than at an older
			// value.
			this.reset();
			MetaIoError metaIoError2;
			if((metaIoError2 = base.readFields(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				// A base failure is returned without a log line; only a failure on value is
				// logged.
				return metaIoError;
			}
			if((metaIoError2 = reader.ReadFloat(ref this.value)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_ScaleSet.value\', " + metaIoError.ToString());
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom(Script_ScaleSet other)
		{
			this.reset();
			base.copyFrom(other);
			this.value = other.value;
		}

		public float value;
	}
}
