/*
 * Same members and stream order as Script_RimColorSet, with its own class id, class name and log
 * text: ScriptBase fields, then target, color and power. write and read wrap writeFields and
 * readFields in an array, and those two must keep the same member order. readFields and copyFrom
 * start with reset, so power is 0 and target and color hold their reset state until filled.
 */
using MetaConfig;

namespace game
{
	public class Script_RimColorSetTemp : ScriptBase, IMetaStruct
	{
		/// <summary>
		/// CLASS_ID returns this number as a separate literal, so the two must be edited together.
		/// </summary>
		public static uint STATIC_CLASS_ID = 31857989U;

		public uint CLASS_ID()
		{
			return 31857989U;
		}

		public string CLASS_NAME()
		{
			return "Script_RimColorSetTemp";
		}

		public void reset()
		{
			base.reset();
			this.target = default(ConfTarget);
			this.target.reset();
			this.color = default(ConfColor);
			this.color.reset();
			this.power = 0f;
		}

		public MetaIoError write(IDataWriter writer)
		{
			// BeginArray is given 3, counting target, color and power, while base.writeFields also
			// writes into this array.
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
			if((metaIoError = writer.WriteFloat(this.power)) != MetaIoError.SUCCESS)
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
			// After reset, a failure at color leaves power at 0 while target keeps what was read.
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
				MetaHelper.LogError("Failed read \'Script_RimColorSetTemp.target\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = this.color.read(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_RimColorSetTemp.color\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = reader.ReadFloat(ref this.power)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				// Each failure on one of this class's own members logs the member's name with the
				// error before returning it.
				MetaHelper.LogError("Failed read \'Script_RimColorSetTemp.power\', " + metaIoError.ToString());
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			return 3;
		}

		public void copyFrom(Script_RimColorSetTemp other)
		{
			this.reset();
			base.copyFrom(other);
			// The base part is copied before the members, after reset has cleared everything.
			this.target.copyFrom(other.target);
			this.color.copyFrom(other.color);
			this.power = other.power;
		}

		public float power;

		public ConfTarget target;

		public ConfColor color;
	}
}
