/*
 * Adds to ScriptBase two floats, radius and sector, plus a nested ConfTarget and ConfPosition.
 * writeFields emits base fields, radius, sector, target and pos in that order. readFields resets
 * the object and reads the same sequence, logging the name of the first field that fails. copyFrom
 * resets the object, copies the base part, assigns the floats, and delegates the nested values to
 * their own copyFrom. Every step returns the first non-zero MetaIoError it meets.
 */
using MsgPack.Serialization;

namespace game
{
	public class Script_TargetLocatedInHitArea : ScriptBase , IMetaStruct
	{
		/// <summary>
		/// Written and read as a float, and 0 after reset.
		/// </summary>
		public float radius;

		/// <summary>
		/// Also a plain float set to 0 by reset; it is serialized directly after radius.
		/// </summary>
		public float sector;

		public ConfTarget target = default(ConfTarget);

		public ConfPosition pos = default(ConfPosition);

		public static uint STATIC_CLASS_ID = 138066919u;

		public uint CLASS_ID()
		{
			return 138066919u;
		}

		public string CLASS_NAME()
		{
			return "Script_TargetLocatedInHitArea";
		}

		public void reset()
		{
			base.reset();
			radius = 0.0f;
			sector = 0.0f;
            // Both nested values are replaced by their defaults and then reset, target before pos,
            // so each starts from its own type's reset state.
            Script_TargetLocatedInHitArea s_this = this;
			ConfTarget conftarget;
			conftarget = default(ConfTarget);
			s_this.target = conftarget;
			target.reset();
            Script_TargetLocatedInHitArea s_this2 = this;
			ConfPosition confposition;
			confposition = default(ConfPosition);
			s_this2.pos = confposition;
			pos.reset();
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
			// The order radius, sector, target, pos must match readFields exactly, or each value
			// would be read into the wrong field.
			if ((metaIoError = writer.WriteFloat(radius)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteFloat(sector)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = target.write(writer)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = pos.write(writer)) != 0)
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
			// Reads stop at the first failure; for example, if sector fails, radius keeps the
			// value just read, while target and pos keep their reset state because they are never
			// read.
			if ((metaIoError3 = reader.ReadFloat(ref radius)) != 0)
			{
				metaIoError = metaIoError3;
				MetaHelper.LogError("Failed read 'Script_TargetLocatedInHitArea.radius', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError4;
			if ((metaIoError4 = reader.ReadFloat(ref sector)) != 0)
			{
				metaIoError = metaIoError4;
				MetaHelper.LogError("Failed read 'Script_TargetLocatedInHitArea.sector', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError5;
			if ((metaIoError5 = target.read(reader)) != 0)
			{
				metaIoError = metaIoError5;
				MetaHelper.LogError("Failed read 'Script_TargetLocatedInHitArea.target', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError6;
			if ((metaIoError6 = pos.read(reader)) != 0)
			{
				metaIoError = metaIoError6;
				MetaHelper.LogError("Failed read 'Script_TargetLocatedInHitArea.pos', " + metaIoError);
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// The 4 is radius, sector, target and pos; the inherited fields are not counted.
			return 4;
		}

		public void copyFrom(Script_TargetLocatedInHitArea other)
		{
			reset();
			base.copyFrom(other);
			radius = other.radius;
			sector = other.sector;
			// Nested values go through their own copyFrom, while radius and sector are plain
			// assignments.
			target.copyFrom(other.target);
			pos.copyFrom(other.pos);
		}
	}
}
