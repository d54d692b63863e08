/*
 * Serializes the two price values after the inherited item fields and copies them between entries.
 * Potion, booster and gem evolver entries build on it. readFields and copyFrom call reset before
 * the base step, and because reset is virtual here, a subclass override runs at that point too.
 * That clears the subclass fields before anything is read or copied.
 */
using System;

namespace game
{

/// <summary>
/// Base for stackable items. It appends the gold price and the sell price after the ProtoItem
/// fields.
/// </summary>
[MetaReflection]
public class ProtoResource : ProtoItem, IMetaStruct
{
	public UInt32 price_gold;
	public UInt32 sell_price;

	public ProtoResource() { }

	public static new UInt32 STATIC_CLASS_ID = 18755288;
	public new UInt32 CLASS_ID()
	{
		return 18755288;
	}

	public new String CLASS_NAME()
	{
		return "ProtoResource";
	}

	/// <summary>
	/// Declared new virtual, so it hides ProtoItem's reset. A call through a ProtoItem reference
	/// does not reach this method or its overrides, while a call through a ProtoResource reference
	/// reaches the subclass override.
	/// </summary>
	public new virtual void reset()
	{
		base.reset();
		price_gold = 0;
		sell_price = 0;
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
		if ((result = writer.WriteU32(this.price_gold)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		if ((result = writer.WriteU32(this.sell_price)) != MetaIoError.SUCCESS)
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
		if ((result = reader.ReadU32(out price_gold)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoResource.price_gold', " + result);
			return result;
		}
		if ((result = reader.ReadU32(out sell_price)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoResource.sell_price', " + result);
			return result;
		}
		return result;
	}
	/// <summary>
	/// This total includes every inherited field. The derived classes build their own counts on
	/// this 29, so changing it shifts theirs.
	/// </summary>
	public Int32 getFieldsCount()
	{
		// Taking away the two fields added here leaves 27 written by ProtoItem and its bases.
		return 29;
	}

	public void copyFrom(ProtoResource other)
	{
		this.reset();
		base.copyFrom(other);
		this.price_gold = other.price_gold;
		this.sell_price = other.sell_price;
	}
}

} // namespace game
