/*
 * Adds a nested ConfPosition pos and a float screen_offset to ScriptBase and serializes them after
 * the base fields in one array, pos first. pos is written and read through its own write and read
 * methods, so its layout is defined in ConfPosition. reset swaps in a new ConfPosition, which
 * copyFrom then fills through pos.copyFrom. As a result, copyFrom leaves the two instances holding
 * separate pos objects.
 */
using MsgPack;
namespace game{
public class Script_UnitFindAvoidPointNavPath : ScriptBase,IMetaStruct
{
	public float screen_offset;
	public ConfPosition pos = new ConfPosition();

	public Script_UnitFindAvoidPointNavPath(){
	}

	public static uint STATIC_CLASS_ID = 240746482;
	public uint CLASS_ID()
	{
		return 240746482;
	}

	public string CLASS_NAME()
	{
		return  "Script_UnitFindAvoidPointNavPath";
	}

	public void reset()
	{
		base.reset();
		// Creates a new object rather than only resetting the old one, so any outside holder of
		// the previous pos is not changed by this reset.
		pos = new ConfPosition();
		pos.reset();
		screen_offset = 0f;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError ret;
		ret = writer.BeginArray(getFieldsCount());
		if(ret != MetaIoError.SUCCESS)
			return ret;
		ret = writeFields(writer);
		if(ret != MetaIoError.SUCCESS)
			return ret;
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError ret = MetaIoError.SUCCESS;
		if ((ret = base.writeFields(writer)) != MetaIoError.SUCCESS)
			return ret;
		// pos goes before screen_offset on the wire even though it is declared after it;
		// readFields relies on this order.
		if ((ret = pos.write(writer)) != MetaIoError.SUCCESS)
			return ret;
		if ((ret = writer.WriteFloat(screen_offset)) != MetaIoError.SUCCESS)
			return ret;

		return ret;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError ret = MetaIoError.SUCCESS;
		ret = reader.BeginArray();
		if(ret != MetaIoError.SUCCESS)
			return ret;
		ret = readFields(reader);
		if(ret != MetaIoError.SUCCESS)
			return ret;
		ret = reader.EndArray();
		if(ret != MetaIoError.SUCCESS)
			return ret;
		return ret;
	}

	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError ret = MetaIoError.SUCCESS;
		reset();
		if((ret = base.readFields(reader)) != MetaIoError.SUCCESS)
			return ret;
		if((ret = pos.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_UnitFindAvoidPointNavPath.pos', " + ret);
			return ret;
		}
		if((ret = reader.ReadFloat(ref this.screen_offset)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_UnitFindAvoidPointNavPath.screen_offset', " + ret);
			return ret;
		}
		return ret;
	}
	public int getFieldsCount()
	{
		return 2;
	}

	public void copyFrom(Script_UnitFindAvoidPointNavPath other)
	{
		reset();
		base.copyFrom(other);
		this.pos.copyFrom(other.pos);
		this.screen_offset = other.screen_offset;
	}

}

}
