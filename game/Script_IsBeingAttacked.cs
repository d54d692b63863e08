/*
 * Extends ScriptBase with one byte-sized field, by_my_target. writeFields emits the base fields
 * first and then that byte as an unsigned 8-bit value. readFields resets the object and reads the
 * same two parts in the same order. copyFrom resets, copies the base part, and then assigns the
 * byte. The first non-zero MetaIoError ends any read or write and is returned.
 */
using MsgPack.Serialization;

namespace game
{
	public class Script_IsBeingAttacked : ScriptBase , IMetaStruct
	{
		/// <summary>
		/// Serialized with WriteU8 and ReadU8, and set back to 0 by reset.
		/// </summary>
		public byte by_my_target;

		public static uint STATIC_CLASS_ID = 266122138u;

		public uint CLASS_ID()
		{
			return 266122138u;
		}

		public string CLASS_NAME()
		{
			return "Script_IsBeingAttacked";
		}

		public void reset()
		{
			base.reset();
			by_my_target = 0;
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
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = base.writeFields(writer)) != 0)
			{
				return metaIoError;
			}
			// This comes after the base fields; readFields reads it at the same position, so the
			// two orders must match.
			if ((metaIoError = writer.WriteU8(by_my_target)) != 0)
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
			reset();
			MetaIoError metaIoError2;
			if ((metaIoError2 = base.readFields(reader)) != 0)
			{
				metaIoError = metaIoError2;
				return metaIoError;
			}
			MetaIoError metaIoError3;
			// A failure here is logged with the qualified field name before it is returned,
			// whereas a failure in base.readFields returns without a log entry from this class.
			if ((metaIoError3 = reader.ReadU8(ref by_my_target)) != 0)
			{
				metaIoError = metaIoError3;
				MetaHelper.LogError("Failed read 'Script_IsBeingAttacked.by_my_target', " + metaIoError);
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// The count of 1 is this class's own field and is the count passed to BeginArray in
			// write.
			return 1;
		}

		public void copyFrom(Script_IsBeingAttacked other)
		{
			reset();
			base.copyFrom(other);
			by_my_target = other.by_my_target;
		}
	}
}
