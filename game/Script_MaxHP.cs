/*
 * Declares no fields of its own, so every method only forwards to ScriptBase inside the MetaConfig
 * array framing. write opens an array sized by getFieldsCount, which is 0, and lets
 * base.writeFields fill it. read opens an array, resets, hands off to base.readFields and closes
 * the array.
 */
using MetaConfig;

namespace game
{
	public class Script_MaxHP : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 134587125U;

		public uint CLASS_ID()
		{
			return 134587125U;
		}

		public string CLASS_NAME()
		{
			return "Script_MaxHP";
		}

		public void reset()
		{
			base.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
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
			this.reset();
			MetaIoError metaIoError2;
			// A base failure is returned without a log line; otherwise the SUCCESS set above is
			// the result.
			if((metaIoError2 = base.readFields(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// Zero because the class has no fields of its own; the base fields are not part of
			// this count.
			return 0;
		}

		public void copyFrom(Script_MaxHP other)
		{
			// reset runs before base.copyFrom, the same order the classes with fields use.
			this.reset();
			base.copyFrom(other);
		}
	}
}
