/*
 * Keeps three float settings, cooldown, chance and min_distance, alongside the ScriptBase fields
 * and serializes them through IDataWriter and IDataReader. write and read each frame the data as
 * one array around writeFields or readFields. Those two methods handle the base fields first and
 * then the three floats in the same fixed order. readFields and copyFrom both begin with reset, so
 * the three floats start at zero before being filled.
 */
namespace game
{
	public class Script_FireCircleCheck : ScriptBase, IMetaStruct
	{
		public Script_FireCircleCheck()
		{
		}

		public static uint STATIC_CLASS_ID = 260291087u;
		public uint CLASS_ID()
		{
			return 260291087u;
		}

		public string CLASS_NAME()
		{
			return "Script_FireCircleCheck";
		}

		/// <summary>
		/// All three default to 0.0f after reset; nothing here limits their range, so any float
		/// read from the stream is kept.
		/// </summary>
		public float cooldown;
		public float chance;
		public float min_distance;
		public void reset()
		{
			base.reset();
			cooldown = 0.0f;
			chance = 0.0f;
			min_distance = 0.0f;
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
			error = writer.WriteFloat(cooldown);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(chance);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(min_distance);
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
			reset();
			error = base.readFields(reader);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = reader.ReadFloat(ref cooldown);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_FireCircleCheck.cooldown', " + error);
				return error;
			}
			error = reader.ReadFloat(ref chance);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_FireCircleCheck.chance', " + error);
				return error;
			}
			// An error here returns after logging, with cooldown and chance already set and
			// min_distance left at its reset value of zero.
			error = reader.ReadFloat(ref min_distance);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_FireCircleCheck.min_distance', " + error);
				return error;
			}
			return error;
		}

		public int getFieldsCount()
		{
			// Counts only cooldown, chance and min_distance; base fields are excluded.
			return 3;
		}

		public void copyFrom(Script_FireCircleCheck other)
		{
			// All copied fields are floats, so the result holds independent values.
			reset();
			base.copyFrom(other);
			cooldown = other.cooldown;
			chance = other.chance;
			min_distance = other.min_distance;
		}
	}
}
