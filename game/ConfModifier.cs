/*
 * Modifier record with a flat layout: writeFields emits the three values with no array of their
 * own, write and read wrap them in one array, and readFields expects them in the order written.
 */
namespace game
{
	/// <summary>
	/// One stat modifier: its type, value and lifetime (0 or less never expires). Written as
	/// [i32 type, float value, float ttl_sec].
	/// </summary>
	public class ConfModifier : IMetaStruct
	{
		public EnumModifier type;
		public float value;
		public float ttl_sec;

		public ConfModifier()
		{
		}

		/// <summary>
		/// AutogenBundle maps this id to the type; a repeated id would replace the earlier type in
		/// its map.
		/// </summary>
		public static uint STATIC_CLASS_ID = 146303422;
		public uint CLASS_ID() { return 146303422; }
		public string CLASS_NAME() { return "ConfModifier"; }

		public void reset()
		{
			type = EnumModifier.NONE;
			value = 0f;
			ttl_sec = 0f;
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err;
			if((err = writer.WriteI32((int)type)) != MetaIoError.SUCCESS) return err;
			if((err = writer.WriteFloat(value)) != MetaIoError.SUCCESS) return err;
			return writer.WriteFloat(ttl_sec);
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) return err;
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS) return err;
			return reader.EndArray();
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err;
			// Reset first, so a field whose read fails, and each field after it, keeps its default
			// of NONE or 0.
			reset();
			int _type = 0;
			if((err = reader.ReadI32(ref _type)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfModifier.type', " + err); return err; }
			// Cast as read, with no check that the int names an EnumModifier member.
			type = (EnumModifier)_type;
			if((err = reader.ReadFloat(ref value)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfModifier.value', " + err); return err; }
			if((err = reader.ReadFloat(ref ttl_sec)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfModifier.ttl_sec', " + err); return err; }
			// err is SUCCESS here, since the last read succeeded.
			return err;
		}

		public int getFieldsCount()
		{
			return 3;
		}

		/// <summary>
		/// No reset is needed, as all three fields are assigned.
		/// </summary>
		public void copyFrom(ConfModifier other)
		{
			type = other.type;
			value = other.value;
			ttl_sec = other.ttl_sec;
		}
	}
}
