/*
 * A resource that adds three unsigned values, a restore percentage, a restore amount and a potion
 * xp, after the ProtoResource fields, and serializes them in that order. reset gives potion_xp 1
 * rather than 0, which matches its field initializer. readFields and copyFrom start from that
 * reset state before applying new values.
 */
using System;

namespace game
{

[MetaReflection]
public class ProtoPotion : ProtoResource, IMetaStruct
{
	public UInt32 restores_percent;
	public UInt32 restores_amount;
	/// <summary>
	/// This starts at 1 both here and in reset, while the other two fields start at 0.
	/// </summary>
	public UInt32 potion_xp = 1;

	public ProtoPotion() { }

	public static new UInt32 STATIC_CLASS_ID = 191086662;
	public new UInt32 CLASS_ID()
	{
		return 191086662;
	}

	public new String CLASS_NAME()
	{
		return "ProtoPotion";
	}

	public override void reset()
	{
		base.reset();
		restores_percent = 0;
		restores_amount = 0;
		potion_xp = 1;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError result = writer.BeginArray(getFieldsCount());
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		result = writeFields(writer);
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		return writer.EndArray();
	}
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		// These three writes must stay in the same order as the three reads in readFields.
		if ((result = writer.WriteU32(this.restores_percent)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		if ((result = writer.WriteU32(this.restores_amount)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		if ((result = writer.WriteU32(this.potion_xp)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		return result;
	}
	public MetaIoError read(IDataReader reader)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		result = readFields(reader);
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		return result;
	}
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		this.reset();
		if ((result = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		// Reads go straight into the fields. If one fails, the earlier fields keep their new
		// values, the failed one holds whatever the reader assigned to the out parameter, and
		// later ones keep their reset values.
		if ((result = reader.ReadU32(out restores_percent)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoPotion.restores_percent', " + result);
			return result;
		}
		if ((result = reader.ReadU32(out restores_amount)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoPotion.restores_amount', " + result);
			return result;
		}
		if ((result = reader.ReadU32(out potion_xp)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoPotion.potion_xp', " + result);
			return result;
		}
		return result;
	}
	/// <summary>
	/// This is the ProtoResource count of 29 plus the 3 potion fields, giving 32.
	/// </summary>
	public Int32 getFieldsCount()
	{
		return 32;
	}

	public void copyFrom(ProtoPotion other)
	{
		this.reset();
		base.copyFrom(other);
		// All three are plain values, so after the copy the two instances do not affect each
		// other.
		this.restores_percent = other.restores_percent;
		this.restores_amount = other.restores_amount;
		this.potion_xp = other.potion_xp;
	}
}

} // namespace game
