/*
 * Holds a ConfTarget, an unsigned integer partially, and a float size_coeff on top of ScriptBase.
 * Writing emits the base fields and then target, partially and size_coeff inside one array.
 * Reading resets the object and consumes the same sequence. copyFrom resets the object, copies the
 * base part, hands the nested target to its own copyFrom, and assigns the two scalars. Any
 * non-zero MetaIoError stops processing and is returned.
 */
using MsgPack.Serialization;

namespace game
{
	public class Script_IsInView : ScriptBase , IMetaStruct
	{
		/// <summary>
		/// Serialized as a 32-bit unsigned value and cleared to 0 by reset.
		/// </summary>
		public uint partially;

		public ConfTarget target = default(ConfTarget);

		/// <summary>
		/// Starts at 1 both here and after reset, so a cleared object holds 1, not 0.
		/// </summary>
		public float size_coeff = 1f;

		public static uint STATIC_CLASS_ID = 20913130u;

		public uint CLASS_ID()
		{
			return 20913130u;
		}

		public string CLASS_NAME()
		{
			return "Script_IsInView";
		}

		public void reset()
		{
			base.reset();
            // target is first overwritten with its default value and then reset, so its starting
            // state is whatever ConfTarget.reset sets.
            Script_IsInView s_this = this;
			ConfTarget conftarget;
			conftarget = default(ConfTarget);
			s_this.target = conftarget;
			target.reset();
			partially = 0u;
			size_coeff = 1f;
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
			// The wire order is target, partially, size_coeff, which differs from the declaration
			// order; readFields uses this same order, and both must change together.
			if ((metaIoError = target.write(writer)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteU32(partially)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteFloat(size_coeff)) != 0)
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
			// If this read fails, partially and size_coeff are not read and keep their reset
			// values of 0 and 1.
			if ((metaIoError3 = target.read(reader)) != 0)
			{
				metaIoError = metaIoError3;
				MetaHelper.LogError("Failed read 'Script_IsInView.target', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError4;
			if ((metaIoError4 = reader.ReadU32(ref partially)) != 0)
			{
				metaIoError = metaIoError4;
				MetaHelper.LogError("Failed read 'Script_IsInView.partially', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError5;
			if ((metaIoError5 = reader.ReadFloat(ref size_coeff)) != 0)
			{
				metaIoError = metaIoError5;
				MetaHelper.LogError("Failed read 'Script_IsInView.size_coeff', " + metaIoError);
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// The 3 counts target, partially and size_coeff; the inherited fields are not
			// included.
			return 3;
		}

		public void copyFrom(Script_IsInView other)
		{
			reset();
			base.copyFrom(other);
			target.copyFrom(other.target);
			partially = other.partially;
			size_coeff = other.size_coeff;
		}
	}
}
