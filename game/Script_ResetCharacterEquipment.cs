/*
 * Script step that adds a single target to the ScriptBase fields. writeFields emits the base
 * fields and then target, and readFields reads them back in the same order after reset. write and
 * read add the array framing, and every call returns the first MetaIoError other than SUCCESS it
 * meets.
 */
namespace game
{
public class Script_ResetCharacterEquipment : ScriptBase, IMetaStruct
{
	public ConfTarget target = new ConfTarget();

	public Script_ResetCharacterEquipment() {}

	public static uint STATIC_CLASS_ID = 15675262;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "Script_ResetCharacterEquipment";
	}

	public void reset()
	{
		base.reset();
		// Builds a new target on every reset instead of clearing the existing one, so a target
		// handed out earlier is not changed.
		target = new ConfTarget();
		target.reset();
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
	/// Base fields first, then target; readFields depends on this order.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS) return error;
		if ((error = target.write(writer)) != MetaIoError.SUCCESS) return error;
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
		// Returned without logging; only a failure on target is logged here.
		MetaIoError temp = base.readFields(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			return error;
		}
		temp = target.read(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_ResetCharacterEquipment.target', " + error);
			return error;
		}
		return error;
	}

	public int getFieldsCount()
	{
		return 1;
	}

	/// <summary>
	/// Copies target field by field into the fresh instance that reset created, so the two objects
	/// do not share it.
	/// </summary>
	public void copyFrom(Script_ResetCharacterEquipment other)
	{
		reset();
		base.copyFrom(other);
		target.copyFrom(other.target);
	}
}

}
