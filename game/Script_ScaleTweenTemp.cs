/*
 * Holds two floats, mult and time_sec, after the ScriptBase fields and serializes them with
 * MetaConfig. The stream carries the base fields, then mult, then time_sec. readFields must read
 * them in that exact order, because both are plain floats and swapping the calls would exchange
 * them with no error. readFields and copyFrom reset first, so both floats read 0 until set.
 */
using MetaConfig;

namespace game
{
	public class Script_ScaleTweenTemp : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 32325244U;

		public uint CLASS_ID()
		{
			return 32325244U;
		}

		public string CLASS_NAME()
		{
			return "Script_ScaleTweenTemp";
		}

		public void reset()
		{
			base.reset();
			this.mult = 0f;
			// Both floats start at 0, the same as a new object, because neither has an
			// initializer.
			this.time_sec = 0f;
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
			// mult comes before time_sec, and readFields mirrors this order.
			if((metaIoError = writer.WriteFloat(this.mult)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if((metaIoError = writer.WriteFloat(this.time_sec)) != MetaIoError.SUCCESS)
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
			// After reset, if mult fails to read, time_sec is never read and stays 0.
			this.reset();
			MetaIoError metaIoError2;
			if((metaIoError2 = base.readFields(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				return metaIoError;
			}
			if((metaIoError2 = reader.ReadFloat(ref this.mult)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_ScaleTweenTemp.mult\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = reader.ReadFloat(ref this.time_sec)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_ScaleTweenTemp.time_sec\', " + metaIoError.ToString());
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// Two, for mult and time_sec; the base fields are outside this count.
			return 2;
		}

		public void copyFrom(Script_ScaleTweenTemp other)
		{
			this.reset();
			base.copyFrom(other);
			// These are plain float assignments, so the copy holds no link to other.
			this.mult = other.mult;
			this.time_sec = other.time_sec;
		}

		public float mult;

		public float time_sec;
	}
}
