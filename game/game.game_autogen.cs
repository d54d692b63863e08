/*
 * Serializes a list of ScriptBase entries, after the ProtoBase fields, to and from an array-based
 * data stream, and deep-copies it. write and read wrap writeFields and readFields in an outer
 * array. The field methods handle the base fields first and then the script list as a nested
 * array, so both directions must keep that order. Each step stops at the first non-SUCCESS result
 * and returns it.
 */
namespace game
{

public class ConfUnitAbility : ProtoBase, IMetaStruct
{
	public System.Collections.Generic.List<ScriptBase> script = new System.Collections.Generic.List<ScriptBase>();

	public ConfUnitAbility()
	{
	}

	public static uint STATIC_CLASS_ID = 207999956u;

	public uint CLASS_ID()
	{
		return 207999956u;
	}

	public string CLASS_NAME()
	{
		return "ConfUnitAbility";
	}

	public void reset()
	{
		base.reset();
		// A null list is replaced so that the Clear here and later Add calls have a list to act
		// on.
		if (script == null)
		{
			script = new System.Collections.Generic.List<ScriptBase>();
		}
		script.Clear();
	}

	public MetaIoError write(IDataWriter writer)
	{
		// The outer array header carries the count from getFieldsCount, not the number of script
		// items written.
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
		result = writer.EndArray();
		return result;
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		// A null list is written as an empty array, so a reader still finds the nested array it
		// expects.
		if ((result = writer.BeginArray((script != null) ? script.Count : 0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (int i = 0; (script != null) && (i < script.Count); i++)
		{
			if ((result = MetaHelper.writeGeneric(writer, script[i])) != MetaIoError.SUCCESS)
			{
				return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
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
		// Clearing first means reading into a used object replaces the list instead of appending
		// to it.
		reset();
		result = base.readFields(reader);
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfUnitAbility.script.BeginArray', " + result);
			return result;
		}
		int count = 0;
		result = reader.GetArraySize(ref count);
		if (result != MetaIoError.SUCCESS)
		{
			return result;
		}
		// Capacity only grows here; for example, count 10 with capacity 4 reserves 10 slots before
		// the loop.
		if (script.Capacity < count)
		{
			script.Capacity = count;
		}
		while (count > 0)
		{
			ScriptBase item = new ScriptBase();
			ScriptBase value = MetaHelper.readGeneric<ScriptBase>(reader, ref result);
			item = value;
			if ((value == null) || (result != MetaIoError.SUCCESS))
			{
				return result;
			}
			script.Add(item);
			count--;
		}
		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfUnitAbility.script.EndArray', " + result);
			return result;
		}
		return result;
	}

	public int getFieldsCount()
	{
		return 6;
	}

	public void copyFrom(ConfUnitAbility other)
	{
		reset();
		base.copyFrom(other);
		for (int i = 0; (other.script != null) && (i < other.script.Count); i++)
		{
			// Each copy uses the element's runtime type, and the dynamic call picks the copyFrom
			// overload for that type, so subclass fields are copied too; element types need a
			// parameterless constructor.
			ScriptBase item = (ScriptBase)System.Activator.CreateInstance(other.script[i].GetType());
			((dynamic)item).copyFrom((dynamic)other.script[i]);
			script.Add(item);
		}
	}
}
}
