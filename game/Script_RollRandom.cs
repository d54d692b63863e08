/*
 * Adds two floats, p and p_max, to ScriptBase and serializes them after the base fields in one
 * array, p first. A fresh or reset instance holds p = 0 and p_max = 100. A read that fails before
 * reaching p_max therefore leaves 100 there rather than zero. copyFrom resets, copies the base,
 * then copies both floats.
 */
using MsgPack;
namespace game{
public class Script_RollRandom : ScriptBase,IMetaStruct
{
	public float p;
	/// <summary>
	/// The initializer and reset both set 100, so constructed and reset objects agree.
	/// </summary>
	public float p_max = 100f;

	public Script_RollRandom(){
	}

	public static uint STATIC_CLASS_ID = 259550809;
	public uint CLASS_ID()
	{
		return 259550809;
	}

	public string CLASS_NAME()
	{
		return  "Script_RollRandom";
	}

	public void reset()
	{
		base.reset();
		p = 0f;
		p_max = 100f;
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
		if ((ret = writer.WriteFloat(p)) != MetaIoError.SUCCESS)
			return ret;
		if ((ret = writer.WriteFloat(p_max)) != MetaIoError.SUCCESS)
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
		if((ret = reader.ReadFloat(ref this.p)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_RollRandom.p', " + ret);
			return ret;
		}
		// Read after p because write emits p first. Swapping the order on either side would
		// exchange the two values silently, since both are floats.
		if((ret = reader.ReadFloat(ref this.p_max)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_RollRandom.p_max', " + ret);
			return ret;
		}
		return ret;
	}
	public int getFieldsCount()
	{
		// Two: p and p_max, not the base fields.
		return 2;
	}

	public void copyFrom(Script_RollRandom other)
	{
		reset();
		base.copyFrom(other);
		this.p = other.p;
		this.p_max = other.p_max;
	}

}

}
