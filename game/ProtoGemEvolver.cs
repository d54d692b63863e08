/*
 * A resource type with no fields beyond ProtoResource. Every read, write, reset and copy is passed
 * to the base and wrapped in this class's own outer array.
 */
using System;

namespace game
{

[MetaReflection]
public class ProtoGemEvolver : ProtoResource, IMetaStruct
{
	public ProtoGemEvolver() { }

	/// <summary>
	/// CLASS_ID returns its own literal, so this field and that literal must be changed together.
	/// </summary>
	public static new UInt32 STATIC_CLASS_ID = 166964558;
	public new UInt32 CLASS_ID()
	{
		return 166964558;
	}

	public new String CLASS_NAME()
	{
		return "ProtoGemEvolver";
	}

	/// <summary>
	/// As an override, a call to reset through a ProtoResource reference still lands here.
	/// </summary>
	public override void reset()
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
	/// writeFields adds nothing after the base fields, so this must equal the count ProtoResource
	/// writes.
	/// </summary>
	public Int32 getFieldsCount()
	{
		return 29;
	}

	public void copyFrom(ProtoGemEvolver other)
	{
		this.reset();
		base.copyFrom(other);
	}
}

} // namespace game
