/*
 * Serializes a script step holding one unsigned 32-bit offer_id after the ScriptBase fields, all
 * inside a single array. read mirrors write step by step. readFields resets first, so offer_id
 * stays 0 unless the read gets past it. copyFrom resets and then copies both the base state and
 * offer_id.
 */
using System;

namespace game {
public class Script_IsOfferActive : ScriptBase, IMetaStruct
{
	public UInt32 offer_id;

	public Script_IsOfferActive() {
	}

	public static UInt32 STATIC_CLASS_ID = 14549113u;
	public UInt32 CLASS_ID() { return 14549113u; }
	public String CLASS_NAME() { return "Script_IsOfferActive"; }

	public void reset()
	{
		base.reset();
		// Zero is the value a fresh read starts from before offer_id is filled in.
		offer_id = 0;
	}

	public MetaIoError write(IDataWriter writer)
	{
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if (error != MetaIoError.SUCCESS) { return error; }
		}

		{
			MetaIoError error = writeFields(writer);
			if (error != MetaIoError.SUCCESS) { return error; }
		}

		{
			MetaIoError error = writer.EndArray();
			if (error != MetaIoError.SUCCESS) { return error; }
		}

		return MetaIoError.SUCCESS;
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError error = MetaIoError.SUCCESS;


		if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS) { return error; }

		// Written as unsigned 32 bits, matching the ReadU32 in readFields.
		if ((error = writer.WriteU32(offer_id)) != MetaIoError.SUCCESS) { return error; }

		return error;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;

		{
			error = reader.BeginArray();
			if (error != MetaIoError.SUCCESS)
			{
				return error;
			}
			{
				error = readFields(reader);
				if (error != MetaIoError.SUCCESS)
				{
					return error;
				}
			}

			error = reader.EndArray();
			if (error != MetaIoError.SUCCESS)
			{
				return error;
			}
		}
		return error;
	}

	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;

		reset();

		if ((error = base.readFields(reader)) != MetaIoError.SUCCESS) { return error; }

		// On error the field name is logged and returned, and read then skips EndArray.
		if ((error = reader.ReadU32(ref offer_id)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_IsOfferActive.offer_id', " + error); return error; }

		return error;
	}

	/// <summary>
	/// One field (offer_id), not counting whatever base.writeFields contributes.
	/// </summary>
	public int getFieldsCount() { return 1; }

	public void copyFrom(Script_IsOfferActive other)
	{
		reset();
		base.copyFrom(other);
		offer_id = other.offer_id;
	}
}
}
