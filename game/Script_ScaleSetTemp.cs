/*
 * Same single float member and stream layout as Script_ScaleSet, with its own class id, class name
 * and log text. writeFields writes the ScriptBase fields and then value; readFields resets, then
 * reads the base fields and value in that order; write and read frame either one in an array.
 * copyFrom goes reset, base part, then value.
 */
using MetaConfig;

namespace game
{
	public class Script_ScaleSetTemp : ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Kept equal by hand to the literal returned by CLASS_ID.
		/// </summary>
		public static uint STATIC_CLASS_ID = 123158861U;

		public uint CLASS_ID()
		{
			return 123158861U;
		}

		public string CLASS_NAME()
		{
			return "Script_ScaleSetTemp";
		}

		public void reset()
		{
			base.reset();
			this.value = 0f;
		}

		public MetaIoError write(IDataWriter writer)
		{
			// getFieldsCount gives 1 here, which leaves out the base fields written inside the
			// same array.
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
			// Resetting first means a read that fails at value leaves value at 0.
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
				MetaHelper.LogError("Failed read \'Script_ScaleSetTemp.value\', " + metaIoError.ToString());
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom(Script_ScaleSetTemp other)
		{
			this.reset();
			base.copyFrom(other);
			// A float assignment copies the value outright.
			this.value = other.value;
		}

		public float value;
	}
}
