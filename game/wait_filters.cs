/*
 * Serializes three wait-type script records. Two are keyed on a tag with unsigned counts, and one
 * of those also carries a one-byte value. The third holds a ConfVarName. Each writes the
 * ScriptBase fields and then its own fields in declaration order into one array, and readFields
 * resets the record before reading them back in that order. The first non-SUCCESS result ends the
 * walk and is returned, and reads also log the failing field's name. copyFrom resets the record
 * and then assigns each field from the other one.
 */
namespace game
{
	public class Script_WaitForUnitsGone : ScriptBase, IMetaStruct
	{
		public uint tag;
		/// <summary>
		/// is_boss is a byte and travels as one unsigned 8-bit element between tag and count, so
		/// only 0 to 255 round-trips through WriteU8 and ReadU8.
		/// </summary>
		public byte is_boss;
		public uint count;

		public Script_WaitForUnitsGone(){}
		public static uint STATIC_CLASS_ID=0xb66d37;

		public uint CLASS_ID()
		{
			return 0xb66d37;
		}
		public string CLASS_NAME()
		{
			return "Script_WaitForUnitsGone";
		}

		public void reset()
		{
			base.reset();
			tag=0;
			// All three values default to 0, which is also what a failed read leaves in every
			// field after the one that failed.
			is_boss=0;
			count=0;
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// The header count from getFieldsCount is three for this record, the number of its own
			// elements after the base fields.
			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS){ return err; }
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS){ return err; }
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteU32(tag)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteU8(is_boss)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteU32(count)) != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS){ return err; }
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS){ return err; }
			if((err = reader.ReadU32(ref tag)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_WaitForUnitsGone.tag', "+err);
				return err;
			}
			if((err = reader.ReadU8(ref is_boss)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_WaitForUnitsGone.is_boss', "+err);
				return err;
			}
			// count is read last. If this read fails, tag and is_boss keep the values just read
			// while count stays 0 from reset.
			if((err = reader.ReadU32(ref count)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_WaitForUnitsGone.count', "+err);
				return err;
			}
			return err;
		}

		public int getFieldsCount()
		{
			return 3;
		}

		public void copyFrom(Script_WaitForUnitsGone other)
		{
			reset();
			base.copyFrom(other);
			tag = other.tag;
			is_boss = other.is_boss;
			count = other.count;
		}
	}

	/// <summary>
	/// Same tag-and-count layout as Script_WaitForUnitsGone, except the one-byte value is replaced
	/// by a second U32, count_disabled, written last.
	/// </summary>
	public class Script_WaitForUnitsAlive : ScriptBase, IMetaStruct
	{
		public uint tag;
		public uint count;
		public uint count_disabled;

		public Script_WaitForUnitsAlive(){}
		public static uint STATIC_CLASS_ID=0xe526461;

		public uint CLASS_ID()
		{
			return 0xe526461;
		}
		public string CLASS_NAME()
		{
			return "Script_WaitForUnitsAlive";
		}

		public void reset()
		{
			base.reset();
			tag=0;
			count=0;
			count_disabled=0;
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS){ return err; }
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS){ return err; }
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS){ return err; }
			// All three fields travel as unsigned 32-bit elements in the order tag, count,
			// count_disabled, the same order readFields expects.
			if((err = writer.WriteU32(tag)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteU32(count)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteU32(count_disabled)) != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS){ return err; }
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Resetting first means any field not reached after a failure reads back as 0 instead
			// of an older value.
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS){ return err; }
			if((err = reader.ReadU32(ref tag)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_WaitForUnitsAlive.tag', "+err);
				return err;
			}
			if((err = reader.ReadU32(ref count)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_WaitForUnitsAlive.count', "+err);
				return err;
			}
			if((err = reader.ReadU32(ref count_disabled)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_WaitForUnitsAlive.count_disabled', "+err);
				return err;
			}
			return err;
		}

		public int getFieldsCount()
		{
			return 3;
		}

		public void copyFrom(Script_WaitForUnitsAlive other)
		{
			reset();
			base.copyFrom(other);
			tag = other.tag;
			count = other.count;
			count_disabled = other.count_disabled;
		}
	}

	public class Script_WaitForUnitGone : ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Unlike the other two records, this one holds no counts, only a ConfVarName. reset reuses
		/// it when present and allocates a new one only if it is null.
		/// </summary>
		public ConfVarName unit_id = new ConfVarName();

		public Script_WaitForUnitGone(){}
		public static uint STATIC_CLASS_ID=0xe5702bb;

		public uint CLASS_ID()
		{
			return 0xe5702bb;
		}
		public string CLASS_NAME()
		{
			return "Script_WaitForUnitGone";
		}

		public void reset()
		{
			base.reset();
			if(unit_id == null) { unit_id = new ConfVarName(); }
			unit_id.reset();
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS){ return err; }
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS){ return err; }
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS){ return err; }
			// The nested name is written by its own write method into this record's array, after
			// the ScriptBase fields.
			if((err = unit_id.write(writer)) != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS){ return err; }
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS){ return err; }
			// A failed name read is logged with the field path and returned. reset has already
			// cleared unit_id, so no earlier name remains.
			if((err = unit_id.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_WaitForUnitGone.unit_id', "+err);
				return err;
			}
			return err;
		}

		public int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom(Script_WaitForUnitGone other)
		{
			// Reset clears unit_id in place, then copyFrom fills it from other.unit_id, so the two
			// records keep separate name objects.
			reset();
			base.copyFrom(other);
			unit_id.copyFrom(other.unit_id);
		}
	}
}
