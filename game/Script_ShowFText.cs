/*
 * Holds a string text and an EnumFTextStyle style after the ScriptBase fields and serializes them
 * through MetaConfig. The stream carries the base fields, then text, then style as a 32-bit
 * integer, and readFields reads them in the same order after a reset. style is declared before
 * text, but only writeFields and readFields decide the order.
 */
using MetaConfig;

namespace game
{
	public class Script_ShowFText : ScriptBase, IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 15105923U;

		public uint CLASS_ID()
		{
			return 15105923U;
		}

		public string CLASS_NAME()
		{
			return "Script_ShowFText";
		}

		public void reset()
		{
			base.reset();
			this.text = string.Empty;
			// INFO is the reset style, so a read that fails before style is set leaves INFO.
			this.style = EnumFTextStyle.INFO;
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
			if((metaIoError = writer.WriteString(this.text)) != MetaIoError.SUCCESS)
			{
				return metaIoError;
			}
			// The enum goes out as its underlying int value, which readFields casts back.
			if((metaIoError = writer.WriteI32((int)this.style)) != MetaIoError.SUCCESS)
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
			if((metaIoError2 = reader.ReadString(ref this.text)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_ShowFText.text\', " + metaIoError.ToString());
				return metaIoError;
			}
			// style is read through a local int because the ref argument must be an int variable.
			// The cast accepts any int, so a number with no named member is stored in style
			// unchanged.
			int i = 0;
			if((metaIoError2 = reader.ReadI32(ref i)) != MetaIoError.SUCCESS)
			{
				metaIoError = metaIoError2;
				MetaHelper.LogError("Failed read \'Script_ShowFText.style\', " + metaIoError.ToString());
				return metaIoError;
			}
			this.style = (EnumFTextStyle)i;
			return metaIoError;
		}

		public int getFieldsCount()
		{
			return 2;
		}

		public void copyFrom(Script_ShowFText other)
		{
			this.reset();
			base.copyFrom(other);
			// Strings are immutable, so sharing the reference is a full copy of text.
			this.text = other.text;
			this.style = other.style;
		}

		public EnumFTextStyle style;

		public string text = string.Empty;
	}
}
