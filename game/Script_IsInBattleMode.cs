/*
 * Defines a configuration node that carries only the state of ScriptBase. write and read frame the
 * inherited fields in an array, and copyFrom resets the object before delegating to the base
 * class. Any non-zero MetaIoError aborts the sequence and is passed back unchanged.
 */
using MsgPack.Serialization;

namespace game
{
	public class Script_IsInBattleMode : ScriptBase , IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 226084227u;

		public uint CLASS_ID()
		{
			// This is the same value as STATIC_CLASS_ID, written again as a literal, so the two
			// must agree.
			return 226084227u;
		}

		public string CLASS_NAME()
		{
			return "Script_IsInBattleMode";
		}

		public void reset()
		{
			base.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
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
			// EndArray's status is the return value; a failure at BeginArray or in writeFields
			// returns earlier, before EndArray is called.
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
			// Resetting here, rather than only in read, also covers callers that call readFields
			// directly.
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

		public void copyFrom(Script_IsInBattleMode other)
		{
			reset();
			base.copyFrom(other);
		}
	}
}
