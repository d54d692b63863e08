/*
 * Script step naming a target and a variable, layered on the ScriptBase fields. writeFields emits
 * base fields, then target, then var, each through its own write, and readFields reads back the
 * same sequence after reset. Processing stops at the first MetaIoError other than SUCCESS, with
 * logging for this class's two fields.
 */
namespace game
{
public class Script_GetUnitHitCount : ScriptBase, IMetaStruct
{
	public ConfTarget target = new ConfTarget();
	public ConfVarName var = new ConfVarName();

	public Script_GetUnitHitCount() {}

	public static uint STATIC_CLASS_ID = 27970209;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "Script_GetUnitHitCount";
	}

	public void reset()
	{
		base.reset();
		// target is always replaced by a fresh instance, while var is kept and reset in place; any
		// outside reference to the old target keeps its old contents.
		target = new ConfTarget();
		target.reset();
		if (var == null)
		{
			var = new ConfVarName();
		}
		var.reset();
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
	/// Base, target, var is the wire order that readFields mirrors.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS) return error;
		if ((error = target.write(writer)) != MetaIoError.SUCCESS) return error;
		if ((error = var.write(writer)) != MetaIoError.SUCCESS) return error;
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
		// reset replaces target, so the target.read below fills the new instance.
		reset();
		MetaIoError temp = base.readFields(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			return error;
		}
		// Reached only after the base read succeeded; on failure var stays at its reset state.
		temp = target.read(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_GetUnitHitCount.target', " + error);
			return error;
		}
		temp = var.read(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_GetUnitHitCount.var', " + error);
			return error;
		}
		return error;
	}

	public int getFieldsCount()
	{
		return 2;
	}

	/// <summary>
	/// Copies each nested object through its own copyFrom, so this instance ends up with its own
	/// target and var rather than other's.
	/// </summary>
	public void copyFrom(Script_GetUnitHitCount other)
	{
		reset();
		base.copyFrom(other);
		target.copyFrom(other.target);
		var.copyFrom(other.var);
	}
}

}
