/*
 * Has the same members and stream order as Script_OutlineColorSet, differing by its class id,
 * class name and log text: ScriptBase fields, then target, color and width. write and read frame
 * those in an array and defer to writeFields and readFields, which must keep the same member
 * order. readFields and copyFrom reset first, so width is 0 and target and color stay in their
 * reset state until filled.
 */
using MetaConfig;

namespace game
{
	public class Script_OutlineColorSetTemp : ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Must equal the literal that CLASS_ID returns, since nothing links the two.
		/// </summary>
		public static uint STATIC_CLASS_ID = 51102983U;

		public uint CLASS_ID()
		{
			return 51102983U;
		}

		public string CLASS_NAME()
		{
			return "Script_OutlineColorSetTemp";
		}

		public void reset()
		{
			base.reset();
			this.target = default(ConfTarget);
			this.target.reset();
			this.color = default(ConfColor);
			this.color.reset();
			this.width = 0f;
		}

		public MetaIoError write(IDataWriter writer)
		{
			// The size passed is 3 from getFieldsCount, while base.writeFields also writes into
			// this array.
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
			if((metaIoError = writer.WriteFloat(this.width)) != MetaIoError.SUCCESS)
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
			// Resetting before reading means a failed target read returns with color and width
			// still at their reset values.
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
				MetaHelper.LogError("Failed read \'Script_OutlineColorSetTemp.target\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = this.color.read(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_OutlineColorSetTemp.color\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = reader.ReadFloat(ref this.width)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				// The message names the member, so a log shows how far the read got before it
				// failed.
				MetaHelper.LogError("Failed read \'Script_OutlineColorSetTemp.width\', " + metaIoError.ToString());
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			return 3;
		}

		public void copyFrom(Script_OutlineColorSetTemp other)
		{
			this.reset();
			base.copyFrom(other);
			// Members are copied through their own copyFrom after base.copyFrom, once reset has
			// cleared them.
			this.target.copyFrom(other.target);
			this.color.copyFrom(other.color);
			this.width = other.width;
		}

		public float width;

		public ConfTarget target;

		public ConfColor color;
	}
}
