/*
 * Adds a single ConfTarget field, target, to ScriptBase. That field is written after the base
 * fields inside one array, using its own write method. Reading resets the object and then reads
 * the base fields and target in the same order. copyFrom resets the object, copies the base part,
 * and copies target through ConfTarget.copyFrom. A non-zero MetaIoError from any step is returned
 * immediately.
 */
using MsgPack.Serialization;

namespace game
{
	public class Script_UnitSetTarget : ScriptBase , IMetaStruct
	{
		public ConfTarget target = default(ConfTarget);

		public static uint STATIC_CLASS_ID = 195134546u;

		public uint CLASS_ID()
		{
			return 195134546u;
		}

		public string CLASS_NAME()
		{
			return "Script_UnitSetTarget";
		}

		public void reset()
		{
			base.reset();
            // target is assigned its default value and then reset, so it takes the starting state
            // defined by ConfTarget.reset.
            Script_UnitSetTarget s_this = this;
			ConfTarget conftarget;
			conftarget = default(ConfTarget);
			s_this.target = conftarget;
			target.reset();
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
			// The target comes right after the inherited fields, matching the order in which
			// readFields reads it.
			if ((metaIoError = target.write(writer)) != 0)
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
			// Only this failure is logged, with the qualified field name; a failure in
			// base.readFields returns without a log entry from this class.
			if ((metaIoError3 = target.read(reader)) != 0)
			{
				metaIoError = metaIoError3;
				MetaHelper.LogError("Failed read 'Script_UnitSetTarget.target', " + metaIoError);
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// The 1 is target alone, and write passes it to BeginArray.
			return 1;
		}

		public void copyFrom(Script_UnitSetTarget other)
		{
			reset();
			base.copyFrom(other);
			// Delegating to ConfTarget.copyFrom keeps this object's own target and lets that type
			// copy its contents.
			target.copyFrom(other.target);
		}
	}
}
