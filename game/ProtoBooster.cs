/*
 * Converts a booster entry to and from a stream of array-framed values and deep-copies one entry
 * into another. write wraps writeFields in an outer array sized by getFieldsCount, and writeFields
 * emits the ProtoResource fields through the base call before its own. read and readFields consume
 * that same sequence in the same order. readFields and copyFrom both begin with reset, so the four
 * lists are emptied and duration is zeroed before anything is appended.
 */
using System;
using System.Collections.Generic;

namespace game
{

/// <summary>
/// Booster prototype. It carries modifiers, the equip and unequip script lists, a duration and type
/// ids, written after the ProtoResource fields in that order.
/// </summary>
[MetaReflection]
public class ProtoBooster : ProtoResource, IMetaStruct
{
	public List<ConfModifier> modifiers = new List<ConfModifier>();
	/// <summary>
	/// Entries may be any type derived from ScriptBase, and copyFrom recreates each one with its
	/// own runtime type rather than as a plain ScriptBase.
	/// </summary>
	public List<ScriptBase> equip_script = new List<ScriptBase>();
	public List<ScriptBase> unequip_script = new List<ScriptBase>();
	public UInt32 duration;
	public List<String> type_ids = new List<String>();

	public ProtoBooster() { }

	public static new UInt32 STATIC_CLASS_ID = 137326893;
	public new UInt32 CLASS_ID()
	{
		return 137326893;
	}

	public new String CLASS_NAME()
	{
		return "ProtoBooster";
	}

	/// <summary>
	/// This overrides the virtual reset declared in ProtoResource, so the reset calls inside
	/// ProtoResource.readFields and ProtoResource.copyFrom also land here for a booster. That
	/// second pass comes before any booster field is filled, so it only clears lists that are
	/// already empty.
	/// </summary>
	public override void reset()
	{
		base.reset();
		// Clearing keeps the existing list object, so outside code holding a reference to it sees
		// it emptied too. A new list is made only when the field was set to null.
		if (modifiers == null)
		{
			modifiers = new List<ConfModifier>();
		}
		else
		{
			modifiers.Clear();
		}
		if (equip_script == null)
		{
			equip_script = new List<ScriptBase>();
		}
		else
		{
			equip_script.Clear();
		}
		if (unequip_script == null)
		{
			unequip_script = new List<ScriptBase>();
		}
		else
		{
			unequip_script.Clear();
		}
		duration = 0;
		if (type_ids == null)
		{
			type_ids = new List<String>();
		}
		else
		{
			type_ids.Clear();
		}
	}

	public MetaIoError write(IDataWriter writer)
	{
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
		return writer.EndArray();
	}
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		// A null list is written as an empty array, and the loop re-checks for null so it never
		// indexes into one. A null entry would throw NullReferenceException at its write call, so
		// entries must be non-null.
		if ((result = writer.BeginArray((modifiers != null)?modifiers.Count:0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; modifiers != null && i < modifiers.Count; ++i)
		{
			if ((result = modifiers[i].write(writer)) != MetaIoError.SUCCESS)
			{
				return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
		{
			return result;
		}
		if ((result = writer.BeginArray((equip_script != null)?equip_script.Count:0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; equip_script != null && i < equip_script.Count; ++i)
		{
			// Scripts go through the generic writer, unlike modifiers, which write themselves
			// directly.
			if ((result = (MetaHelper.writeGeneric(writer, equip_script[i]))) != MetaIoError.SUCCESS)
			{
				return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
		{
			return result;
		}
		if ((result = writer.BeginArray((unequip_script != null)?unequip_script.Count:0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; unequip_script != null && i < unequip_script.Count; ++i)
		{
			if ((result = (MetaHelper.writeGeneric(writer, unequip_script[i]))) != MetaIoError.SUCCESS)
			{
				return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
		{
			return result;
		}
		// duration is written bare, with no array frame, so it fills one position that readFields
		// consumes at the matching point.
		if ((result = writer.WriteU32(this.duration)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		// Type ids are written last. Moving this field changes the wire format, because read must
		// consume fields in exactly this order.
		if ((result = writer.BeginArray((type_ids != null)?type_ids.Count:0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; type_ids != null && i < type_ids.Count; ++i)
		{
			if ((result = writer.WriteString(this.type_ids[i])) != MetaIoError.SUCCESS)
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
		this.reset();
		if ((result = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		// Each list is read as BeginArray, GetArraySize, that many elements, then EndArray. Any
		// failure returns at once, leaving the lists before it filled and the ones after it empty
		// from reset.
		if ((result = reader.BeginArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoBooster.modifiers.BeginArray', " + result);
			return result;
		}
		{
			Int32 arraySize = 0;
			if ((result = reader.GetArraySize(out arraySize)) != MetaIoError.SUCCESS)
			{
				return result;
			}
			// For example, an announced size of 3 on an empty list sets the capacity to 3, and the
			// loop then reads 3 modifiers. A size of 0 or less leaves the capacity alone and adds
			// nothing.
			if (modifiers.Capacity < arraySize)
			{
				modifiers.Capacity = arraySize;
			}
			while (arraySize > 0)
			{
				// An element is added only after its own read has consumed its nested array
				// successfully.
				ConfModifier val = new ConfModifier();
				if ((result = val.read(reader)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoBooster.modifiers.[]', " + result);
					return result;
				}
				modifiers.Add(val);
				--arraySize;
			}
		}
		if ((result = reader.EndArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoBooster.modifiers.EndArray', " + result);
			return result;
		}
		if ((result = reader.BeginArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoBooster.equip_script.BeginArray', " + result);
			return result;
		}
		{
			Int32 arraySize = 0;
			if ((result = reader.GetArraySize(out arraySize)) != MetaIoError.SUCCESS)
			{
				return result;
			}
			if (equip_script.Capacity < arraySize)
			{
				equip_script.Capacity = arraySize;
			}
			// Elements are decoded with readGeneric, the counterpart of writeGeneric in
			// writeFields. The cast throws InvalidCastException if the decoded object is not a
			// ScriptBase.
			while (arraySize > 0)
			{
				// The new instance is replaced by the result of readGeneric straight away.
				ScriptBase val = new ScriptBase();
				// A null result also ends the read, and that return value can still be SUCCESS.
				// This path logs no field name, unlike the other fields.
				if ((val = (ScriptBase)(MetaHelper.readGeneric(reader, out result))) == null || result != MetaIoError.SUCCESS)
				{
					return result;
				}
				equip_script.Add(val);
				--arraySize;
			}
		}
		if ((result = reader.EndArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoBooster.equip_script.EndArray', " + result);
			return result;
		}
		if ((result = reader.BeginArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoBooster.unequip_script.BeginArray', " + result);
			return result;
		}
		{
			Int32 arraySize = 0;
			if ((result = reader.GetArraySize(out arraySize)) != MetaIoError.SUCCESS)
			{
				return result;
			}
			if (unequip_script.Capacity < arraySize)
			{
				unequip_script.Capacity = arraySize;
			}
			while (arraySize > 0)
			{
				ScriptBase val = new ScriptBase();
				if ((val = (ScriptBase)(MetaHelper.readGeneric(reader, out result))) == null || result != MetaIoError.SUCCESS)
				{
					return result;
				}
				unequip_script.Add(val);
				--arraySize;
			}
		}
		if ((result = reader.EndArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoBooster.unequip_script.EndArray', " + result);
			return result;
		}
		// ReadU32 writes straight into the field through out, so after a failed read duration
		// holds whatever the reader assigned rather than the 0 from reset.
		if ((result = reader.ReadU32(out duration)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoBooster.duration', " + result);
			return result;
		}
		if ((result = reader.BeginArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoBooster.type_ids.BeginArray', " + result);
			return result;
		}
		{
			Int32 arraySize = 0;
			if ((result = reader.GetArraySize(out arraySize)) != MetaIoError.SUCCESS)
			{
				return result;
			}
			if (type_ids.Capacity < arraySize)
			{
				type_ids.Capacity = arraySize;
			}
			while (arraySize > 0)
			{
				String val = string.Empty;
				if ((result = reader.ReadString(out val)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoBooster.type_ids.[]', " + result);
					return result;
				}
				type_ids.Add(val);
				--arraySize;
			}
		}
		if ((result = reader.EndArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoBooster.type_ids.EndArray', " + result);
			return result;
		}
		return result;
	}
	/// <summary>
	/// This is the ProtoResource count of 29 plus the 5 booster fields, giving 34.
	/// </summary>
	public Int32 getFieldsCount()
	{
		return 34;
	}

	public void copyFrom(ProtoBooster other)
	{
		this.reset();
		base.copyFrom(other);
		// Each modifier gets a new ConfModifier filled by copyFrom, so this booster holds none of
		// the modifier objects of other.
		for (Int32 i = 0; other.modifiers != null && i < other.modifiers.Count; ++i)
		{
			ConfModifier tmp_modifiers = new ConfModifier();
			tmp_modifiers.copyFrom(other.modifiers[i]);
			modifiers.Add(tmp_modifiers);
		}
		// Scripts are deep-copied through copyFrom into new ScriptBase objects.
		for (Int32 i = 0; other.equip_script != null && i < other.equip_script.Count; ++i)
		{
			// The copy is created with the source entry's runtime type, which needs a public
			// parameterless constructor. The dynamic call then picks the copyFrom overload at run
			// time from both objects' runtime types, so a derived script's own copyFrom runs. A
			// null entry in other throws at GetType.
			ScriptBase tmp_equip_script = (ScriptBase)System.Activator.CreateInstance(other.equip_script[i].GetType());
			((dynamic)tmp_equip_script).copyFrom((dynamic)other.equip_script[i]);
			equip_script.Add(tmp_equip_script);
		}
		for (Int32 i = 0; other.unequip_script != null && i < other.unequip_script.Count; ++i)
		{
			ScriptBase tmp_unequip_script = (ScriptBase)System.Activator.CreateInstance(other.unequip_script[i].GetType());
			((dynamic)tmp_unequip_script).copyFrom((dynamic)other.unequip_script[i]);
			unequip_script.Add(tmp_unequip_script);
		}
		this.duration = other.duration;
		// The strings are copied by reference. This is safe to share because .NET strings are
		// immutable.
		for (Int32 i = 0; other.type_ids != null && i < other.type_ids.Count; ++i)
		{
			type_ids.Add(other.type_ids[i]);
		}
	}
}

} // namespace game
