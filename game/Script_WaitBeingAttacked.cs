/*
 * Handles a configuration node that holds only ScriptBase state. write and read wrap the inherited
 * fields in an array, and copyFrom resets the object and then copies through the base class. The
 * first non-zero MetaIoError at any step is returned, and the steps after it are skipped.
 */
using MsgPack.Serialization;

namespace game
{
	public class Script_WaitBeingAttacked : ScriptBase , IMetaStruct
	{
		public static uint STATIC_CLASS_ID = 249805294u;

		public uint CLASS_ID()
		{
			// Repeats STATIC_CLASS_ID as a literal, so a change to either one must be matched in
			// the other.
			return 249805294u;
		}

		public string CLASS_NAME()
		{
			return "Script_WaitBeingAttacked";
		}

		public void reset()
		{
			base.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
			// The header is given the own-field count of 0, while the inherited fields are still
			// emitted inside the array by writeFields.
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
			// The reset before the base read prevents leftover values from surviving into the
			// newly read object.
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

		public void copyFrom(Script_WaitBeingAttacked other)
		{
			reset();
			base.copyFrom(other);
		}
	}
}
