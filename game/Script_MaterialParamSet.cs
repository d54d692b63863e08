/*
 * Holds a ConfTarget, a string name, a float value and an int idx after the ScriptBase fields,
 * serialized through MetaConfig. writeFields writes the base fields, then target, name, value and
 * idx in that order. readFields must read them in the same order, because values are taken back by
 * call order and no field name is passed to the reader. The field initializers and reset both give
 * name an empty string and idx -1, so a new object and a reset one agree.
 */
using MetaConfig;

namespace game
{
	public class Script_MaterialParamSet : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 251778039U;

		public uint CLASS_ID()
		{
			return 251778039U;
		}

		public string CLASS_NAME()
		{
			return "Script_MaterialParamSet";
		}

		public void reset()
		{
			base.reset();
			this.target = default(ConfTarget);
			this.target.reset();
			this.name = string.Empty;
			this.value = 0f;
			// -1 is the same default as the initializer on idx, so a read that fails before idx
			// leaves it at -1.
			this.idx = -1;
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
			if((metaIoError = writer.WriteString(this.name)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			if((metaIoError = writer.WriteFloat(this.value)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			// idx is written as a signed 32-bit value, so the -1 default survives a write and read
			// unchanged.
			if((metaIoError = writer.WriteI32(this.idx)) != MetaIoError.SUCCESS)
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
			if((metaIoError2 = this.target.read(reader)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_MaterialParamSet.target\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = reader.ReadString(ref this.name)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				// On failure here, target has already been replaced, while value and idx keep
				// their reset values.
				MetaHelper.LogError("Failed read \'Script_MaterialParamSet.name\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = reader.ReadFloat(ref this.value)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_MaterialParamSet.value\', " + metaIoError.ToString());
				return metaIoError;
			}
			if((metaIoError2 = reader.ReadI32(ref this.idx)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_MaterialParamSet.idx\', " + metaIoError.ToString());
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// Four counts target, name, value and idx; the base fields written first are not part
			// of it.
			return 4;
		}

		public void copyFrom(Script_MaterialParamSet other)
		{
			this.reset();
			base.copyFrom(other);
			this.target.copyFrom(other.target);
			// Strings are immutable in C#, so sharing other's reference is a full copy of name.
			this.name = other.name;
			this.value = other.value;
			this.idx = other.idx;
		}

		public ConfTarget target;

		public string name = string.Empty;

		public float value;

		public int idx = -1;
	}
}
