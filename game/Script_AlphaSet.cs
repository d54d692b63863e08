/*
 * Stores one float, value, after the ScriptBase fields and moves it through a MetaConfig
 * IDataWriter and IDataReader. write and read only frame the data as an array, while writeFields
 * and readFields handle the base fields first and value second, so the two sides must keep that
 * order. readFields and copyFrom both start from reset, which puts value back to 0.
 */
using MetaConfig;

namespace game
{
	public class Script_AlphaSet : ScriptBase, IMetaStruct
	{
		/// <summary>
		/// CLASS_ID returns this same number as a literal instead of reading the field, so both
		/// must be changed together.
		/// </summary>
		public static uint STATIC_CLASS_ID = 40943193U;

		public uint CLASS_ID()
		{
			return 40943193U;
		}

		public string CLASS_NAME()
		{
			return "Script_AlphaSet";
		}

		public void reset()
		{
			base.reset();
			this.value = 0f;
		}

		public MetaIoError write(IDataWriter writer)
		{
			// getFieldsCount gives 1 here, counting only value and not the fields base.writeFields
			// puts into the same array.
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
			this.reset();
			MetaIoError metaIoError2;
			if((metaIoError2 = base.readFields(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				return metaIoError;
			}
			if((metaIoError2 = reader.ReadFloat(ref this.value)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				// Only this class's own field is logged on failure; a base.readFields error is
				// returned without a log line.
				MetaHelper.LogError("Failed read \'Script_AlphaSet.value\', " + metaIoError.ToString());
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom(Script_AlphaSet other)
		{
			this.reset();
			base.copyFrom(other);
			this.value = other.value;
		}

		public float value;
	}
}
