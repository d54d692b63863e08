/*
 * Carries a ConfTarget and a ConfColor after the ScriptBase fields and serializes them through
 * MetaConfig. writeFields emits the base fields, then target, then color, and each member writes
 * itself through its own write; readFields reads them back in that same order after a reset.
 * copyFrom resets, copies the base part, then hands each member to its own copyFrom.
 */
using MetaConfig;

namespace game
{
	public class Script_ColorSetTemp : ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Kept equal to the literal in CLASS_ID by hand; the method does not read this field.
		/// </summary>
		public static uint STATIC_CLASS_ID = 190361905U;

		public uint CLASS_ID()
		{
			return 190361905U;
		}

		public string CLASS_NAME()
		{
			return "Script_ColorSetTemp";
		}

		public void reset()
		{
			base.reset();
			// Taking default and then calling reset puts each member into its own reset state, so
			// a failed read or a copy starts from known values.
			this.target = default(ConfTarget);
			this.target.reset();
			this.color = default(ConfColor);
			this.color.reset();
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
			if((metaIoError = this.target.write(writer)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if((metaIoError = this.color.write(writer)) != MetaIoError.SUCCESS)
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
			// Because reset runs first, a failure while reading target returns before color is
			// read, and color keeps its reset value.
			this.reset();
			MetaIoError metaIoError2;
			if((metaIoError2 = base.readFields(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				return metaIoError;
			}
			if((metaIoError2 = this.target.read(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_ColorSetTemp.target\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = this.color.read(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_ColorSetTemp.color\', " + metaIoError.ToString());
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// Two, for target and color; the base fields are not counted.
			return 2;
		}

		public void copyFrom(Script_ColorSetTemp other)
		{
			this.reset();
			base.copyFrom(other);
			this.target.copyFrom(other.target);
			this.color.copyFrom(other.color);
		}

		public ConfTarget target;

		public ConfColor color;
	}
}
