/*
 * Extends ProtoEquipment with an armor category, a list of base armor values, a list of per-level
 * entries and a defence element, and serializes them after the base fields. writeFields and
 * readFields must walk the same order: base fields, category, the base_armor array, the levels
 * array, then defence_element. Each level writes and reads itself, so it sits as a nested array
 * inside the levels array. copyFrom builds fresh level objects rather than sharing the other
 * instance's.
 */
using System;
using System.Collections.Generic;

namespace game
{

[MetaReflection]
public class ProtoArmor : ProtoEquipment, IMetaStruct
{
	/// <summary>
	/// After construction this holds the enum's zero value until reset, readFields or copyFrom sets
	/// it.
	/// </summary>
	public EnumEquipmentCategory category;
	public List<UInt32> base_armor = new List<UInt32>();
	public List<ConfArmorLevel> levels = new List<ConfArmorLevel>();
	public EnumDefenceElement defence_element;

	public ProtoArmor() { }

	public static new UInt32 STATIC_CLASS_ID = 71424040;
	public new UInt32 CLASS_ID()
	{
		return 71424040;
	}

	public new String CLASS_NAME()
	{
		return "ProtoArmor";
	}

	public new virtual void reset()
	{
		base.reset();
		// reset, not a field initializer, is what gives category ARMOR and defence_element
		// defence.
		category = ((EnumEquipmentCategory)(EnumEquipmentCategory.ARMOR));
		if (base_armor == null)
		{
			base_armor = new List<UInt32>();
		}
		else
		{
			base_armor.Clear();
		}
		if (levels == null)
		{
			levels = new List<ConfArmorLevel>();
		}
		else
		{
			levels.Clear();
		}
		defence_element = ((EnumDefenceElement)(EnumDefenceElement.defence));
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
		// Enums go out as Int32 and come back through a cast, so the stored data holds their
		// numeric values, not their names.
		if ((result = writer.WriteI32((Int32)this.category)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		if ((result = writer.BeginArray((base_armor != null)?base_armor.Count:0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; base_armor != null && i < base_armor.Count; ++i)
		{
			if ((result = writer.WriteU32(this.base_armor[i])) != MetaIoError.SUCCESS)
			{
				return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
		{
			return result;
		}
		if ((result = writer.BeginArray((levels != null)?levels.Count:0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; levels != null && i < levels.Count; ++i)
		{
			// This calls write, not writeFields, so each level carries its own begin and end array
			// markers.
			if ((result = levels[i].write(writer)) != MetaIoError.SUCCESS)
			{
				return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
		{
			return result;
		}
		if ((result = writer.WriteI32((Int32)this.defence_element)) != MetaIoError.SUCCESS)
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
		{
			Int32 tmp;
			if ((result = reader.ReadI32(out tmp)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoArmor.category', " + result);
				return result;
			}
			// The cast accepts any Int32, so a value outside the named members is kept as that
			// number.
			category = ((EnumEquipmentCategory)tmp);
		}
		if ((result = reader.BeginArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoArmor.base_armor.BeginArray', " + result);
			return result;
		}
		{
			Int32 arraySize = 0;
			// A failure here returns without logging, unlike the other read steps.
			if ((result = reader.GetArraySize(out arraySize)) != MetaIoError.SUCCESS)
			{
				return result;
			}
			if (base_armor.Capacity < arraySize)
			{
				base_armor.Capacity = arraySize;
			}
			while (arraySize > 0)
			{
				UInt32 val = 0;
				if ((result = reader.ReadU32(out val)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoArmor.base_armor.[]', " + result);
					return result;
				}
				base_armor.Add(val);
				--arraySize;
			}
		}
		if ((result = reader.EndArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoArmor.base_armor.EndArray', " + result);
			return result;
		}
		if ((result = reader.BeginArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoArmor.levels.BeginArray', " + result);
			return result;
		}
		{
			Int32 arraySize = 0;
			if ((result = reader.GetArraySize(out arraySize)) != MetaIoError.SUCCESS)
			{
				return result;
			}
			if (levels.Capacity < arraySize)
			{
				levels.Capacity = arraySize;
			}
			while (arraySize > 0)
			{
				// A new object is made for each element and filled by its own read, which matches
				// the per-element write above.
				ConfArmorLevel val = new ConfArmorLevel();
				if ((result = val.read(reader)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoArmor.levels.[]', " + result);
					return result;
				}
				levels.Add(val);
				--arraySize;
			}
		}
		if ((result = reader.EndArray()) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoArmor.levels.EndArray', " + result);
			return result;
		}
		{
			Int32 tmp;
			if ((result = reader.ReadI32(out tmp)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoArmor.defence_element', " + result);
				return result;
			}
			defence_element = ((EnumDefenceElement)tmp);
		}
		return result;
	}
	/// <summary>
	/// write announces this count, so it has to equal the number of fields ProtoEquipment writes
	/// plus the four written here.
	/// </summary>
	public Int32 getFieldsCount()
	{
		return 36;
	}

	public void copyFrom(ProtoArmor other)
	{
		this.reset();
		base.copyFrom(other);
		this.category = other.category;
		for (Int32 i = 0; other.base_armor != null && i < other.base_armor.Count; ++i)
		{
			base_armor.Add(other.base_armor[i]);
		}
		for (Int32 i = 0; other.levels != null && i < other.levels.Count; ++i)
		{
			// Each level is copied into a new object, so changing a level here does not touch the
			// other instance's list.
			ConfArmorLevel tmp_levels = new ConfArmorLevel();
			tmp_levels.copyFrom(other.levels[i]);
			levels.Add(tmp_levels);
		}
		this.defence_element = other.defence_element;
	}
}

} // namespace game
