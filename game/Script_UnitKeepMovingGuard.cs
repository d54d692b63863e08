/*
 * Carries only the state of ScriptBase. write and read place the inherited fields inside one
 * array, and copyFrom resets the object before the base copy. The first non-zero MetaIoError at
 * any step ends the operation and is returned as-is.
 */
using MsgPack.Serialization;

namespace game
{
	public class Script_UnitKeepMovingGuard : ScriptBase , IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 212879438u;

		public uint CLASS_ID()
		{
			// Returns the STATIC_CLASS_ID value as a separate literal; the two must stay equal.
			return 212879438u;
		}

		public string CLASS_NAME()
		{
			return "Script_UnitKeepMovingGuard";
		}

		public void reset()
		{
			base.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
			// BeginArray gets the own-field count of 0, then writeFields adds the base fields,
			// then EndArray closes the array; an error at any stage returns immediately.
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != 0)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != 0)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = base.writeFields(writer)) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != 0)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != 0)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			// Clearing first means fields not yet read keep their reset values if the base read
			// fails.
			reset();
			MetaIoError metaIoError2;
			if ((metaIoError2 = base.readFields(reader)) != 0)
			{
				metaIoError = metaIoError2;
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			return 0;
		}

		public void copyFrom(Script_UnitKeepMovingGuard other)
		{
			reset();
			base.copyFrom(other);
		}
	}
}
