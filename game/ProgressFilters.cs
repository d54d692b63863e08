/*
 * Holds two serializable script records keyed on a ConfTarget: one carries a kill count and a
 * comparison operator, the other carries only the target. Each record writes itself as one array:
 * the ScriptBase fields first, then its own fields in declaration order. readFields resets the
 * record to defaults and then reads the elements back in that same order. The first result other
 * than SUCCESS stops the walk and goes back to the caller, and reads also log which field failed.
 */
namespace game
{
	public class Script_CompareKillsAmount : ScriptBase, IMetaStruct
	{
		/// <summary>
		/// Every reset replaces this with a fresh instance, so code that kept a reference to the
		/// old object will not see later reads or copies.
		/// </summary>
		public ConfTarget unit = new ConfTarget();
		public uint count;
		public EnumCompareOp op;

		public Script_CompareKillsAmount(){}
		public static uint STATIC_CLASS_ID=0x43d993a;

		public uint CLASS_ID()
		{
			return 0x43d993a;
		}
		public string CLASS_NAME()
		{
			return "Script_CompareKillsAmount";
		}

		public void reset()
		{
			base.reset();
			unit = new ConfTarget();
			unit.reset();
			count=0;
			// EQ is the default comparison, so a read that fails before reaching the op element
			// leaves op at EQ.
			op=EnumCompareOp.EQ;
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// The header's element count comes from getFieldsCount. If writeFields fails, EndArray
			// is never reached and the error is returned with the array still open.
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
			if((err = unit.write(writer)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteU32(count)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteI32((int)op)) != MetaIoError.SUCCESS){ return err; }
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
			// Resetting first means a read that stops partway leaves every later field at its
			// default instead of at a stale value from earlier use.
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS){ return err; }
			if((err = unit.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_CompareKillsAmount.unit', "+err);
				return err;
			}
			if((err = reader.ReadU32(ref count)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_CompareKillsAmount.count', "+err);
				return err;
			}
			{
				int enum_value = 0;
				if((err = reader.ReadI32(ref enum_value)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'Script_CompareKillsAmount.op', "+err);
					return err;
				}
				// The cast does no range check, so any integer in the stream becomes an op value,
				// including ones EnumCompareOp does not name.
				op = (EnumCompareOp)enum_value;
			}
			return err;
		}

		public int getFieldsCount()
		{
			return 3;
		}

		public void copyFrom(Script_CompareKillsAmount other)
		{
			// Reset builds a new unit and copyFrom then fills it from other.unit, so the two
			// records do not share the nested object.
			reset();
			base.copyFrom(other);
			unit.copyFrom(other.unit);
			count = other.count;
			op = other.op;
		}
	}

	/// <summary>
	/// Carries only a ConfTarget after the ScriptBase fields, so its stream matches the start of
	/// Script_CompareKillsAmount without count and op.
	/// </summary>
	public class Script_ResetKillsAmount : ScriptBase, IMetaStruct
	{
		public ConfTarget unit = new ConfTarget();

		public Script_ResetKillsAmount(){}
		public static uint STATIC_CLASS_ID=0xa67ee37;

		public uint CLASS_ID()
		{
			return 0xa67ee37;
		}
		public string CLASS_NAME()
		{
			return "Script_ResetKillsAmount";
		}

		public void reset()
		{
			base.reset();
			unit = new ConfTarget();
			unit.reset();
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
			if((err = unit.write(writer)) != MetaIoError.SUCCESS){ return err; }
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
			if((err = unit.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_ResetKillsAmount.unit', "+err);
				return err;
			}
			return err;
		}

		public int getFieldsCount()
		{
			return 1;
		}

		public void copyFrom(Script_ResetKillsAmount other)
		{
			reset();
			base.copyFrom(other);
			unit.copyFrom(other.unit);
		}
	}
}
