/*
 * Adds one ConfTarget field, target, to ScriptBase. That field is serialized through its own write
 * and read methods after the base fields, inside one array. Reading resets the object first.
 * Copying resets, copies the base part, and then lets ConfTarget copy itself. The first non-zero
 * MetaIoError ends the operation and is returned.
 */
using MsgPack.Serialization;

namespace game
{
	public class Script_TargetIsValid : ScriptBase , IMetaStruct
	{
		public ConfTarget target = default(ConfTarget);

		public static uint STATIC_CLASS_ID = 120647261u;

		public uint CLASS_ID()
		{
			return 120647261u;
		}

		public string CLASS_NAME()
		{
			return "Script_TargetIsValid";
		}

		public void reset()
		{
			base.reset();
            // target is replaced with its default value and then reset, giving it ConfTarget's own
            // starting state.
            Script_TargetIsValid s_this = this;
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
			// The nested target is written after the inherited fields; readFields reads it in the
			// same position.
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
			// A failure reading target is logged with the field name; a base-class failure above
			// returns without logging here.
			if ((metaIoError3 = target.read(reader)) != 0)
			{
				metaIoError = metaIoError3;
				MetaHelper.LogError("Failed read 'Script_TargetIsValid.target', " + metaIoError);
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// The 1 is target alone and becomes the BeginArray count in write.
			return 1;
		}

		public void copyFrom(Script_TargetIsValid other)
		{
			reset();
			base.copyFrom(other);
			// target is copied by its own copyFrom rather than by assignment, so ConfTarget
			// decides how its contents are copied.
			target.copyFrom(other.target);
		}
	}
}
