/*
 * Stores three settings, two floats and a uint, after the ScriptBase fields and serializes them
 * through the IDataWriter and IDataReader interfaces. write opens an array of getFieldsCount
 * entries, delegates to writeFields and closes it; read mirrors this with readFields. Both field
 * methods handle the base part first and then threshold, threshold_rel and is_percent in that
 * fixed order, so the two lists must change together.
 */
namespace game
{
	public class Script_DamageSentinel : ScriptBase, IMetaStruct
	{
		public Script_DamageSentinel()
		{
		}

		public static uint STATIC_CLASS_ID = 243798823u;
		public uint CLASS_ID()
		{
			return 243798823u;
		}

		public string CLASS_NAME()
		{
			return "Script_DamageSentinel";
		}

		public float threshold;
		public float threshold_rel;
		/// <summary>
		/// Kept as a 32-bit unsigned value rather than bool and written with WriteU32; reset puts
		/// it at 0.
		/// </summary>
		public uint is_percent;
		public void reset()
		{
			base.reset();
			threshold = 0.0f;
			threshold_rel = 0.0f;
			is_percent = 0u;
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}

			error = writeFields(writer);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}

			error = writer.EndArray();
			return error;
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;

			error = base.writeFields(writer);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(threshold);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(threshold_rel);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteU32(is_percent);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}

			error = readFields(reader);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}

			error = reader.EndArray();
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			return error;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			// Clearing to zeros before reading means any field left unread after an early error
			// return holds its reset value, not a previous one.
			reset();
			error = base.readFields(reader);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = reader.ReadFloat(ref threshold);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageSentinel.threshold', " + error);
				return error;
			}
			error = reader.ReadFloat(ref threshold_rel);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageSentinel.threshold_rel', " + error);
				return error;
			}
			error = reader.ReadU32(ref is_percent);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageSentinel.is_percent', " + error);
				return error;
			}
			return error;
		}

		public int getFieldsCount()
		{
			// The three fields declared in this class; the base part is not counted.
			return 3;
		}

		public void copyFrom(Script_DamageSentinel other)
		{
			// Resets first, then copies the base state and the three values; all three are value
			// types, so nothing in them is shared with other afterwards.
			reset();
			base.copyFrom(other);
			threshold = other.threshold;
			threshold_rel = other.threshold_rel;
			is_percent = other.is_percent;
		}
	}
}
