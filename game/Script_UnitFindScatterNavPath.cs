/*
 * Adds one float, dist, to ScriptBase and serializes it after the base fields inside one array.
 * readFields resets dist to 0 first, so an interrupted read never leaves a value from a previous
 * read. copyFrom resets, copies the base, then copies dist.
 */
using MsgPack;
namespace game{
public class Script_UnitFindScatterNavPath : ScriptBase,IMetaStruct
{
	public float dist;

	public Script_UnitFindScatterNavPath(){
	}

	public static uint STATIC_CLASS_ID = 206998617;
	public uint CLASS_ID()
	{
		return 206998617;
	}

	public string CLASS_NAME()
	{
		return  "Script_UnitFindScatterNavPath";
	}

	public void reset()
	{
		base.reset();
		dist = 0f;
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
		// The only field after the base ones; the 1 from getFieldsCount counts just this field.
		if ((ret = writer.WriteFloat(dist)) != MetaIoError.SUCCESS)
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
		// A failure is logged with the qualified name and returned, leaving dist at 0.
		if((ret = reader.ReadFloat(ref this.dist)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_UnitFindScatterNavPath.dist', " + ret);
			return ret;
		}
		return ret;
	}
	public int getFieldsCount()
	{
		return 1;
	}

	public void copyFrom(Script_UnitFindScatterNavPath other)
	{
		reset();
		base.copyFrom(other);
		// A plain float copy; nothing here checks the value of dist.
		this.dist = other.dist;
	}

}

}
