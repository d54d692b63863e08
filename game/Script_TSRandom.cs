/*
 * Script step that adds one variable name to the ScriptBase fields. writeFields emits base fields,
 * then var through its own write; readFields reads the same order after reset. write and read add
 * the array framing, and each returns the first MetaIoError other than SUCCESS it sees, logging
 * failures on var by field name.
 */
namespace game
{
public class Script_TSRandom : ScriptBase, IMetaStruct
{
	public ConfVarName var = new ConfVarName();

	public Script_TSRandom() {}

	public static uint STATIC_CLASS_ID = 146223592;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "Script_TSRandom";
	}

	public void reset()
	{
		base.reset();
		// Keeps the current var when present and creates one only if it is null, so var.reset
		// always has an object.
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
	/// Base fields come first and var after; readFields must follow the same order.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS) return error;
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
		// reset leaves var non-null, which the var.read call below depends on.
		reset();
		MetaIoError temp = base.readFields(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			return error;
		}
		// Runs only after the base read succeeded; on failure var keeps its reset state.
		temp = var.read(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_TSRandom.var', " + error);
			return error;
		}
		return error;
	}

	public int getFieldsCount()
	{
		return 1;
	}

	/// <summary>
	/// var is filled through its own copyFrom, so the two objects do not share one var.
	/// </summary>
	public void copyFrom(Script_TSRandom other)
	{
		reset();
		base.copyFrom(other);
		var.copyFrom(other.var);
	}
}

}
