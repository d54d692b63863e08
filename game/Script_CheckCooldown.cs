/*
 * Holds one float setting, cooldown, on top of the ScriptBase fields and moves it to and from
 * IDataWriter and IDataReader. write wraps writeFields in an array sized by getFieldsCount; read
 * unwraps that array and hands its contents to readFields. readFields resets the object, then
 * reads the base fields and cooldown in the same order writeFields wrote them.
 */
namespace game
{
	public class Script_CheckCooldown : ScriptBase, IMetaStruct
	{
		public Script_CheckCooldown()
		{
		}

		public static uint STATIC_CLASS_ID = 149254721u;
		public uint CLASS_ID()
		{
			return 149254721u;
		}

		public string CLASS_NAME()
		{
			return "Script_CheckCooldown";
		}

		public float cooldown;
		public void reset()
		{
			base.reset();
			cooldown = 0.0f;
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
			// Resetting first means a read that fails partway leaves cooldown at its reset value
			// of zero rather than a stale earlier value.
			reset();
			error = base.readFields(reader);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = reader.ReadFloat(ref cooldown);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_CheckCooldown.cooldown', " + error);
				return error;
			}
			return error;
		}

		/// <summary>
		/// Counts only the field declared here; the base fields written by base.writeFields are not
		/// included in this number.
		/// </summary>
		public int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom(Script_CheckCooldown other)
		{
			reset();
			base.copyFrom(other);
			cooldown = other.cooldown;
		}
	}
}
