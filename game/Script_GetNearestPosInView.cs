/*
 * Script step carrying a variable name and a float offset on top of the ScriptBase fields.
 * Serialization goes base fields first, then var through its own write, then bound_offset;
 * readFields consumes them in the same order after a reset. Each step returns the first
 * MetaIoError other than SUCCESS, and failures on this class's own fields are logged with their
 * names.
 */
namespace game
{
public class Script_GetNearestPosInView : ScriptBase, IMetaStruct
{
	public ConfVarName var = new ConfVarName();
	/// <summary>
	/// Defaults to 1, and reset restores that value, so a read that fails before this field leaves
	/// it at 1.
	/// </summary>
	public float bound_offset = 1f;

	public Script_GetNearestPosInView() {}

	public static uint STATIC_CLASS_ID = 251787347;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "Script_GetNearestPosInView";
	}

	public void reset()
	{
		base.reset();
		// Reuses the existing instance when present and builds one only if it was null, so var is
		// non-null before var.reset.
		if (var == null)
		{
			var = new ConfVarName();
		}
		var.reset();
		bound_offset = 1f;
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError error = writer.BeginArray(getFieldsCount());
		if (error != MetaIoError.SUCCESS)
		{
			return error;
		}
		error = writeFields(writer);
		if (error != MetaIoError.SUCCESS)
		{
			return error;
		}
		return writer.EndArray();
	}

	/// <summary>
	/// Order here is base, var, bound_offset; readFields must read in exactly this order or later
	/// values shift.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS) return error;
		if ((error = var.write(writer)) != MetaIoError.SUCCESS) return error;
		if ((error = writer.WriteFloat(bound_offset)) != MetaIoError.SUCCESS) return error;
		return error;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		error = reader.BeginArray();
		if (error != MetaIoError.SUCCESS)
		{
			return error;
		}
		error = readFields(reader);
		if (error != MetaIoError.SUCCESS)
		{
			return error;
		}
		error = reader.EndArray();
		if (error != MetaIoError.SUCCESS)
		{
			return error;
		}
		return error;
	}

	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		reset();
		// A base failure is returned without a log line; only this class's own fields are logged
		// by name.
		MetaIoError temp = base.readFields(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			return error;
		}
		temp = var.read(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_GetNearestPosInView.var', " + error);
			return error;
		}
		temp = reader.ReadFloat(ref bound_offset);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_GetNearestPosInView.bound_offset', " + error);
			return error;
		}
		return error;
	}

	public int getFieldsCount()
	{
		return 2;
	}

	/// <summary>
	/// After reset, var is filled through its own copyFrom rather than by sharing other's instance.
	/// </summary>
	public void copyFrom(Script_GetNearestPosInView other)
	{
		reset();
		base.copyFrom(other);
		var.copyFrom(other.var);
		bound_offset = other.bound_offset;
	}
}

}
