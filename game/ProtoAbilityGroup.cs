/*
 * Adds no fields of its own to ProtoBase. Reading, writing, resetting and copying all hand
 * straight to the base, and only the outer array and the class id and name belong to this class.
 */
using System;

namespace game
{

/// <summary>
/// Listing IMetaStruct again makes calls through that interface bind to this class's public write,
/// read and related members rather than any inherited ones.
/// </summary>
[MetaReflection]
public class ProtoAbilityGroup : ProtoBase, IMetaStruct
{
	public ProtoAbilityGroup() { }

	public static new UInt32 STATIC_CLASS_ID = 43919380;
	public new UInt32 CLASS_ID()
	{
		return 43919380;
	}

	public new String CLASS_NAME()
	{
		return "ProtoAbilityGroup";
	}

	/// <summary>
	/// Because this is new rather than override, a call made through a ProtoBase reference does not
	/// reach it.
	/// </summary>
	public new virtual void reset()
	{
		base.reset();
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
		// The object is cleared before the base fields are read into it.
		this.reset();
		if ((result = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		return result;
	}
	/// <summary>
	/// This count of 5 is the total written by ProtoBase. It must track any field added there or
	/// here.
	/// </summary>
	public Int32 getFieldsCount()
	{
		return 5;
	}

	public void copyFrom(ProtoAbilityGroup other)
	{
		this.reset();
		base.copyFrom(other);
	}
}

} // namespace game
