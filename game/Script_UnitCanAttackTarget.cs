/*
 * Adds to ScriptBase two floats, radius and radius_min, and an unsigned integer, check_sector. All
 * three are written after the base fields inside one array, in declaration order. readFields
 * resets the object and reads them back in that order, logging the field that fails. copyFrom
 * resets the object, copies the base part, and assigns the three values. Any non-zero MetaIoError
 * stops processing and is returned.
 */
using MsgPack.Serialization;

namespace game
{
	public class Script_UnitCanAttackTarget : ScriptBase , IMetaStruct
	{
		public float radius;

		public float radius_min;

		/// <summary>
		/// Stored and serialized as a 32-bit unsigned value, and 0 after reset.
		/// </summary>
		public uint check_sector;

		public static uint STATIC_CLASS_ID = 149004821u;

		public uint CLASS_ID()
		{
			return 149004821u;
		}

		public string CLASS_NAME()
		{
			return "Script_UnitCanAttackTarget";
		}

		public void reset()
		{
			base.reset();
			// All three own fields return to zero, unlike classes in this group whose float fields
			// reset to 1.
			radius = 0.0f;
			radius_min = 0.0f;
			check_sector = 0u;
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
			// The wire order is radius, radius_min, check_sector; readFields depends on exactly
			// this order.
			if ((metaIoError = writer.WriteFloat(radius)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteFloat(radius_min)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteU32(check_sector)) != 0)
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
			// A failure here leaves radius_min and check_sector unread at 0. A failure on
			// radius_min leaves radius holding the value already read.
			if ((metaIoError3 = reader.ReadFloat(ref radius)) != 0)
			{
				metaIoError = metaIoError3;
				MetaHelper.LogError("Failed read 'Script_UnitCanAttackTarget.radius', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError4;
			if ((metaIoError4 = reader.ReadFloat(ref radius_min)) != 0)
			{
				metaIoError = metaIoError4;
				MetaHelper.LogError("Failed read 'Script_UnitCanAttackTarget.radius_min', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError5;
			if ((metaIoError5 = reader.ReadU32(ref check_sector)) != 0)
			{
				metaIoError = metaIoError5;
				MetaHelper.LogError("Failed read 'Script_UnitCanAttackTarget.check_sector', " + metaIoError);
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// The 3 counts radius, radius_min and check_sector only.
			return 3;
		}

		public void copyFrom(Script_UnitCanAttackTarget other)
		{
			reset();
			base.copyFrom(other);
			// All three are value types, so plain assignment gives this object its own copy.
			radius = other.radius;
			radius_min = other.radius_min;
			check_sector = other.check_sector;
		}
	}
}
