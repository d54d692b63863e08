/*
 * Stores and serializes a script step's party, position variable name, radius and ttl, placed
 * after the ScriptBase fields. write frames everything as one array with BeginArray and EndArray,
 * and read expects that frame. readFields restores the fields in exactly the order writeFields
 * emits them. copyFrom resets and then copies the base fields followed by the fields declared
 * here.
 */
using System;

namespace game {
public class Script_AddAttackIntentionCircle : ScriptBase, IMetaStruct
{
	public EnumParty party;
	public ConfVarName pos_var = new ConfVarName();
	public float radius;
	public float ttl;

	public Script_AddAttackIntentionCircle() {
	}

	public static UInt32 STATIC_CLASS_ID = 154773361u;
	public UInt32 CLASS_ID() { return 154773361u; }
	public String CLASS_NAME() { return "Script_AddAttackIntentionCircle"; }

	public void reset()
	{
		base.reset();
		party = EnumParty.QUERY_ALLIES;
		// A pos_var set to null from outside is recreated here, so write, read and copyFrom can
		// call into it without a null check.
		if (pos_var == null) { pos_var = new ConfVarName(); }
		pos_var.reset();
		radius = 0;
		ttl = 0;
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

		// The enum goes out as a 32-bit integer. The order party, pos_var, radius, ttl is the
		// stream order and must match readFields.
		if ((error = writer.WriteI32((int)party)) != MetaIoError.SUCCESS) { return error; }
		if ((error = pos_var.write(writer)) != MetaIoError.SUCCESS) { return error; }
		if ((error = writer.WriteFloat(radius)) != MetaIoError.SUCCESS) { return error; }
		if ((error = writer.WriteFloat(ttl)) != MetaIoError.SUCCESS) { return error; }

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

		int _party = 0;
		// On failure the field name is logged and reading stops. Fields read so far keep their new
		// values, and later ones keep the defaults from reset.
		if ((error = reader.ReadI32(ref _party)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_AddAttackIntentionCircle.party', " + error); return error; }
		// The integer is cast with no range check, so any stored value becomes an EnumParty,
		// including one with no named member.
		party = (EnumParty)_party;
		if ((error = pos_var.read(reader)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_AddAttackIntentionCircle.pos_var', " + error); return error; }
		if ((error = reader.ReadFloat(ref radius)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_AddAttackIntentionCircle.radius', " + error); return error; }
		if ((error = reader.ReadFloat(ref ttl)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'Script_AddAttackIntentionCircle.ttl', " + error); return error; }

		return error;
	}

	/// <summary>
	/// Counts only the four fields declared here, not the ones base.writeFields adds to the same
	/// array.
	/// </summary>
	public int getFieldsCount() { return 4; }

	public void copyFrom(Script_AddAttackIntentionCircle other)
	{
		reset();
		base.copyFrom(other);
		party = other.party;
		// pos_var is filled through its own copyFrom rather than taking other's instance, so the
		// two objects never share one ConfVarName.
		pos_var.copyFrom(other.pos_var);
		radius = other.radius;
		ttl = other.ttl;
	}
}
}
