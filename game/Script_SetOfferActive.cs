/*
 * Serializes a script step holding an unsigned 32-bit offer_id and a one-byte active value after
 * the ScriptBase fields. write frames base, offer_id and active as one array. read expects that
 * frame, and readFields resets and then reads the fields in the same order. copyFrom resets, then
 * copies the base state and both fields.
 */
using System;

namespace game {
public class Script_SetOfferActive : ScriptBase, IMetaStruct
{
	public UInt32 offer_id;
	/// <summary>
	/// Stored as a byte and sent as one unsigned 8-bit value, so it can hold 0 to 255. reset sets
	/// it to 0.
	/// </summary>
	public byte active;

	public Script_SetOfferActive() {
	}

	public static UInt32 STATIC_CLASS_ID = 78950240u;
	public UInt32 CLASS_ID() { return 78950240u; }
	public String CLASS_NAME() { return "Script_SetOfferActive"; }

	public void reset()
	{
		base.reset();
		offer_id = 0;
		active = 0;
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

		// offer_id precedes active in the stream, matching ReadU32 then ReadU8 in readFields.
		if ((error = writer.WriteU32(offer_id)) != MetaIoError.SUCCESS) { return error; }
		if ((error = writer.WriteU8(active)) != MetaIoError.SUCCESS) { return error; }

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

		// If offer_id fails to read, active is never read and stays 0 from reset.
		if ((error = reader.ReadU32(ref offer_id)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_SetOfferActive.offer_id', " + error); return error; }
		if ((error = reader.ReadU8(ref active)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_SetOfferActive.active', " + error); return error; }

		return error;
	}

	/// <summary>
	/// Two fields are counted, offer_id and active, without the base fields.
	/// </summary>
	public int getFieldsCount() { return 2; }

	public void copyFrom(Script_SetOfferActive other)
	{
		reset();
		base.copyFrom(other);
		offer_id = other.offer_id;
		active = other.active;
	}
}
}
