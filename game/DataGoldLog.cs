/*
 * Carries seven numeric fields about a gold change (player_id, id, a signed amount, context,
 * proto_id, ctime and balance) and serializes them as a seven-element array. write wraps
 * writeFields in BeginArray and EndArray, and read wraps readFields the same way. readFields
 * resets before reading, so the struct is rebuilt from the stream alone. Any failing step returns
 * its error at once, and later values are not touched.
 */
namespace game
{
public struct DataGoldLog:IMetaStruct
{
	public uint player_id;
	public uint id;
	public int amount;
	public uint context;
	public uint proto_id;
	public uint ctime;
	public uint balance;

	public static uint STATIC_CLASS_ID = 176586084;
	public uint CLASS_ID()
	{
		return 176586084;
	}

	public string CLASS_NAME()
	{
		return "DataGoldLog";
	}

	public void reset()
	{
		player_id = 0;
		id = 0;
		amount = 0;
		context = 0;
		proto_id = 0;
		ctime = 0;
		balance = 0;
	}

	public MetaIoError write (IDataWriter writer)
	{
		MetaIoError __err;
		__err = writer.BeginArray(getFieldsCount());
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		__err = writeFields(writer);
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		return writer.EndArray();
	}

	public MetaIoError writeFields (IDataWriter writer)
	{
		MetaIoError __err = MetaIoError.SUCCESS;
		if ((__err = writer.WriteU32 (player_id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		// amount is the only signed field and uses WriteI32; readFields must pair it with ReadI32
		// at the same position, third of seven, or every later value shifts.
		if ((__err = writer.WriteI32 (amount)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (context)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (proto_id)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (ctime)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		if ((__err = writer.WriteU32 (balance)) != MetaIoError.SUCCESS)
		{
			return __err;
		}
		return __err;
	}

	public MetaIoError read (IDataReader reader)
	{
		MetaIoError __err = MetaIoError.SUCCESS;
		__err = reader.BeginArray();
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		__err = readFields(reader);
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		__err = reader.EndArray();
		if (__err != MetaIoError.SUCCESS)
		{
			return __err;
		}
		return __err;
	}

	public MetaIoError readFields (IDataReader reader)
	{
		MetaIoError __err = MetaIoError.SUCCESS;
		// If a read fails at, for example, proto_id, then player_id, id, amount and context hold
		// the values just read, while ctime and balance stay 0.
		reset();
		if ((__err = reader.ReadU32 (ref player_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataGoldLog.player_id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataGoldLog.id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadI32 (ref amount)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataGoldLog.amount', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref context)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataGoldLog.context', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref proto_id)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataGoldLog.proto_id', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref ctime)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataGoldLog.ctime', " + __err);
			return __err;
		}
		if ((__err = reader.ReadU32 (ref balance)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'DataGoldLog.balance', " + __err);
			return __err;
		}
		return __err;
	}

	public int getFieldsCount()
	{
		// Must equal the number of values writeFields emits, since write passes it to BeginArray;
		// adding a field means updating this, reset, both field methods and copyFrom.
		return 7;
	}

	public void copyFrom(DataGoldLog other)
	{
			// Every field is overwritten on the next lines, so this reset leaves no trace in the
			// result.
			reset();
			this.player_id = other.player_id;
			this.id = other.id;
			this.amount = other.amount;
			this.context = other.context;
			this.proto_id = other.proto_id;
			this.ctime = other.ctime;
			this.balance = other.balance;
	}

	public uint getPrimaryId()
	{
		// Keys the entry by id, not by player_id.
		return id;
	}
}
}
