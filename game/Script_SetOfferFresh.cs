/*
 * Serializes a script step holding an unsigned 32-bit offer_id and a one-byte fresh value after
 * the ScriptBase fields. write places base, offer_id and fresh in one array. readFields resets and
 * then reads them back in that order inside the array that read opens and closes. copyFrom resets
 * and then copies everything.
 */
using System;

namespace game {
public class Script_SetOfferFresh : ScriptBase, IMetaStruct
{
	public UInt32 offer_id;
	/// <summary>
	/// fresh is a byte written and read as unsigned 8 bits, so values 0 to 255 round-trip. reset
	/// sets it to 0.
	/// </summary>
	public byte fresh;

	public Script_SetOfferFresh() {
	}

	public static UInt32 STATIC_CLASS_ID = 221131343u;
	public UInt32 CLASS_ID() { return 221131343u; }
	public String CLASS_NAME() { return "Script_SetOfferFresh"; }

	public void reset()
	{
		base.reset();
		offer_id = 0;
		fresh = 0;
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

		// The write order offer_id then fresh must match the read order in readFields.
		if ((error = writer.WriteU32(offer_id)) != MetaIoError.SUCCESS) { return error; }
		if ((error = writer.WriteU8(fresh)) != MetaIoError.SUCCESS) { return error; }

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

		// On error the failing field is logged, and the error returns through read before
		// EndArray.
		if ((error = reader.ReadU32(ref offer_id)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_SetOfferFresh.offer_id', " + error); return error; }
		if ((error = reader.ReadU8(ref fresh)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_SetOfferFresh.fresh', " + error); return error; }

		return error;
	}

	/// <summary>
	/// Two own fields, offer_id and fresh. The base fields are not counted.
	/// </summary>
	public int getFieldsCount() { return 2; }

	public void copyFrom(Script_SetOfferFresh other)
	{
		reset();
		base.copyFrom(other);
		offer_id = other.offer_id;
		fresh = other.fresh;
	}
}
}
