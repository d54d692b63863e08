/*
 * Script step with no fields of its own, so only the ScriptBase fields are serialized. write opens
 * an array, has the base write and closes it, and read does the reverse. readFields resets before
 * delegating and passes any MetaIoError other than SUCCESS straight back.
 */
namespace game
{
public class Script_TutorialShowNameUI : ScriptBase, IMetaStruct
{
	public Script_TutorialShowNameUI() {}

	public static uint STATIC_CLASS_ID = 241808158;

	public uint CLASS_ID()
	{
		return STATIC_CLASS_ID;
	}

	public string CLASS_NAME()
	{
		return "Script_TutorialShowNameUI";
	}

	public void reset()
	{
		base.reset();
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

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		if ((error = base.writeFields(writer)) != MetaIoError.SUCCESS) return error;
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

	/// <summary>
	/// reset comes before the base read so a partial read never mixes old and new data.
	/// </summary>
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError error = MetaIoError.SUCCESS;
		reset();
		MetaIoError temp = base.readFields(reader);
		error = temp;
		if (temp != MetaIoError.SUCCESS)
		{
			return error;
		}
		return error;
	}

	/// <summary>
	/// Zero because the class declares no fields; base fields are not counted here.
	/// </summary>
	public int getFieldsCount()
	{
		return 0;
	}

	/// <summary>
	/// Resets this object, then lets the base copy from other.
	/// </summary>
	public void copyFrom(Script_TutorialShowNameUI other)
	{
		reset();
		base.copyFrom(other);
	}
}

}
