/*
 * Defines four serializable record types that nest: ProtoAffix holds a list of
 * ConfAffixInCategory, and each of those holds equipment categories, ConfAffixModiferLevel entries
 * and ConfAffixName entries. Every type keeps one contract. write opens an array sized by
 * getFieldsCount and calls writeFields. read opens the array and calls readFields, which calls
 * reset and then reads fields in the order writeFields wrote them. Nested records are written and
 * read through their own write and read, so each sits in its own array frame. A non-SUCCESS
 * MetaIoError ends the call and is returned, and most read failures are also logged through
 * MetaHelper.LogError.
 */
using System;
using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// Pairs an unsigned level value with a ConfRange and is serialized as a two-value array.
	/// </summary>
	public class ConfAffixModiferLevel : IMetaStruct
	{
		public UInt32 min_level;
		public ConfRange range = new ConfRange();

		public ConfAffixModiferLevel()
		{
		}

		public static UInt32 STATIC_CLASS_ID = 141247284;

		public UInt32 CLASS_ID() { return 141247284; }

		public string CLASS_NAME() { return "ConfAffixModiferLevel"; }

		public void reset()
		{
			min_level = 0;
			// Unlike the list fields, range is replaced by a fresh ConfRange rather than cleared
			// in place, so a reference to the old range held elsewhere keeps its contents.
			range = new ConfRange();
			range.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError ret = writer.BeginArray(getFieldsCount());
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writeFields(writer);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return writer.EndArray();
		}

		/// <summary>
		/// The u32 comes before the range's own array frame, and readFields reads them in this same
		/// order.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError ret = MetaIoError.SUCCESS;

			ret = writer.WriteU32(min_level);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = range.write(writer);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return ret;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError ret = MetaIoError.SUCCESS;

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			ret = readFields(reader);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return ret;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError ret = MetaIoError.SUCCESS;
			// reset gives range a new object before range.read fills it. If min_level fails, range
			// is left at the defaults of that new object.
			reset();

			ret = reader.ReadU32(out min_level);
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixModiferLevel.min_level', " + ret);
				return ret;
			}

			ret = range.read(reader);
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixModiferLevel.range', " + ret);
				return ret;
			}

			return ret;
		}

		public int getFieldsCount()
		{
			int count = 2;
			return count;
		}

		public void copyFrom(ConfAffixModiferLevel other)
		{
			// reset hands this object a fresh range, which range.copyFrom then fills from other's
			// range. other must not be null.
			reset();
			min_level = other.min_level;
			range.copyFrom(other.range);
		}
	}
}

namespace game
{
	/// <summary>
	/// Pairs a float value with a name that, like the description in ConfEquipSetBonus, is kept as
	/// a single string or a list of strings.
	/// </summary>
	public class ConfAffixName : IMetaStruct
	{
		public Single value;
		public string _name = string.Empty;
		public List<string> __name = new List<string>();
		public string name
		{
			get
			{
				// A non-empty _name goes through MetaHelper.L_T. An empty one makes the getter
				// pass __name to MetaHelper.L_FromList instead, so setting name to an empty string
				// switches to the list.
				return _name.Length == 0? MetaHelper.L_FromList(__name) : MetaHelper.L_T(_name);
			}
			set
			{
				_name = value;
			}
		}

		public ConfAffixName()
		{
		}

		public static UInt32 STATIC_CLASS_ID = 95010184;

		public UInt32 CLASS_ID() { return 95010184; }

		public string CLASS_NAME() { return "ConfAffixName"; }

		public void reset()
		{
			_name = string.Empty;
			value = 0;
			if (__name == null)
			{
				__name = new List<string>();
			}
			__name.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError ret = writer.BeginArray(getFieldsCount());
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writeFields(writer);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return writer.EndArray();
		}

		/// <summary>
		/// Writes _name, then value, then __name. readFields follows this write order, not the
		/// order of declaration or of reset.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError ret = MetaIoError.SUCCESS;

			ret = writer.WriteString(_name);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writer.WriteFloat(value);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writer.BeginArray(this.__name != null ? __name.Count : 0);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			for (int i = 0; this.__name != null && i < __name.Count; i++)
			{
				ret = writer.WriteString(__name[i]);
				if (ret != MetaIoError.SUCCESS)
				{
					return ret;
				}
			}
			ret = writer.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return ret;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError ret = MetaIoError.SUCCESS;

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			ret = readFields(reader);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return ret;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError ret = MetaIoError.SUCCESS;
			reset();

			ret = reader.ReadString(out _name);
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixName._name', " + ret);
				return ret;
			}

			ret = reader.ReadFloat(out value);
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixName.value', " + ret);
				return ret;
			}

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixName.__name.BeginArray', " + ret);
				return ret;
			}
			int array_size_name = 0;
			ret = reader.GetArraySize(out array_size_name);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			// reset has already made __name non-null and empty, so only its capacity needs raising
			// here.
			if (__name.Capacity < array_size_name)
			{
				__name.Capacity = array_size_name;
			}
			while (array_size_name > 0)
			{
				String _name_a1;
				_name_a1 = string.Empty;
				ret = reader.ReadString(out _name_a1);
				if (ret != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfAffixName.__name.[]', " + ret);
					return ret;
				}
				this.__name.Add(_name_a1);
				array_size_name--;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixName.__name.EndArray', " + ret);
				return ret;
			}

			return ret;
		}

		/// <summary>
		/// Three values: _name, value and __name, matching writeFields.
		/// </summary>
		public int getFieldsCount()
		{
			int count = 3;
			return count;
		}

		/// <summary>
		/// Strings are immutable, so copying references yields an independent copy of both name
		/// forms.
		/// </summary>
		public void copyFrom(ConfAffixName other)
		{
			reset();
			_name = other._name;
			value = other.value;
			for (int i = 0; other.__name != null && i < other.__name.Count; i++)
			{
				this.__name.Add(other.__name[i]);
			}
		}
	}
}

namespace game
{
	/// <summary>
	/// Holds three lists, each serialized as its own array inside a three-value frame: equipment
	/// categories, ConfAffixModiferLevel entries and ConfAffixName entries.
	/// </summary>
	public class ConfAffixInCategory : IMetaStruct
	{
		public List<EnumEquipmentCategory> categories = new List<EnumEquipmentCategory>();
		public List<ConfAffixModiferLevel> levels = new List<ConfAffixModiferLevel>();
		public List<ConfAffixName> names = new List<ConfAffixName>();

		public ConfAffixInCategory()
		{
		}

		public static UInt32 STATIC_CLASS_ID = 167170601;

		public UInt32 CLASS_ID() { return 167170601; }

		public string CLASS_NAME() { return "ConfAffixInCategory"; }

		public void reset()
		{
			if (categories == null)
			{
				categories = new List<EnumEquipmentCategory>();
			}
			categories.Clear();
			if (levels == null)
			{
				levels = new List<ConfAffixModiferLevel>();
			}
			levels.Clear();
			if (names == null)
			{
				names = new List<ConfAffixName>();
			}
			names.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError ret = writer.BeginArray(getFieldsCount());
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writeFields(writer);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError ret = MetaIoError.SUCCESS;

			ret = writer.BeginArray(this.categories != null ? categories.Count : 0);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			for (int i = 0; this.categories != null && i < categories.Count; i++)
			{
				// Enum members are stored as their Int32 value, so renumbering
				// EnumEquipmentCategory members would change what stored data reads back as.
				ret = writer.WriteI32((Int32)categories[i]);
				if (ret != MetaIoError.SUCCESS)
				{
					return ret;
				}
			}
			ret = writer.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writer.BeginArray(this.levels != null ? levels.Count : 0);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			for (int i = 0; this.levels != null && i < levels.Count; i++)
			{
				ret = levels[i].write(writer);
				if (ret != MetaIoError.SUCCESS)
				{
					return ret;
				}
			}
			ret = writer.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writer.BeginArray(this.names != null ? names.Count : 0);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			for (int i = 0; this.names != null && i < names.Count; i++)
			{
				ret = names[i].write(writer);
				if (ret != MetaIoError.SUCCESS)
				{
					return ret;
				}
			}
			ret = writer.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return ret;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError ret = MetaIoError.SUCCESS;

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			ret = readFields(reader);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return ret;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError ret = MetaIoError.SUCCESS;
			reset();

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixInCategory.categories.BeginArray', " + ret);
				return ret;
			}
			int array_size_categories = 0;
			ret = reader.GetArraySize(out array_size_categories);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			if (this.categories.Capacity < array_size_categories)
			{
				this.categories.Capacity = array_size_categories;
			}
			while (array_size_categories > 0)
			{
				EnumEquipmentCategory _categories_a1;
				_categories_a1 = EnumEquipmentCategory.NONE;
				System.Int32 _categories_a1_int = 0;
				// The raw int is cast without a range check, so an int with no named member still
				// becomes a category value. On a failed read the element is not added.
				ret = reader.ReadI32(out _categories_a1_int);
				_categories_a1 = (EnumEquipmentCategory)_categories_a1_int;
				if (ret != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfAffixInCategory.categories.[]', " + ret);
					return ret;
				}
				this.categories.Add(_categories_a1);
				array_size_categories--;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixInCategory.categories.EndArray', " + ret);
				return ret;
			}

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixInCategory.levels.BeginArray', " + ret);
				return ret;
			}
			int array_size_levels = 0;
			ret = reader.GetArraySize(out array_size_levels);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			if (this.levels.Capacity < array_size_levels)
			{
				this.levels.Capacity = array_size_levels;
			}
			while (array_size_levels > 0)
			{
				ConfAffixModiferLevel _levels_a1;
				_levels_a1 = new ConfAffixModiferLevel();
				// Each level is read with read, not readFields, because writeFields wrote it with
				// write and so wrapped it in its own array frame.
				ret = _levels_a1.read(reader);
				if (ret != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfAffixInCategory.levels.[]', " + ret);
					return ret;
				}
				this.levels.Add(_levels_a1);
				array_size_levels--;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixInCategory.levels.EndArray', " + ret);
				return ret;
			}

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixInCategory.names.BeginArray', " + ret);
				return ret;
			}
			int array_size_names = 0;
			ret = reader.GetArraySize(out array_size_names);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			if (this.names.Capacity < array_size_names)
			{
				this.names.Capacity = array_size_names;
			}
			while (array_size_names > 0)
			{
				ConfAffixName _names_a1;
				_names_a1 = new ConfAffixName();
				ret = _names_a1.read(reader);
				if (ret != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfAffixInCategory.names.[]', " + ret);
					return ret;
				}
				this.names.Add(_names_a1);
				array_size_names--;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfAffixInCategory.names.EndArray', " + ret);
				return ret;
			}

			return ret;
		}

		public int getFieldsCount()
		{
			int count = 3;
			return count;
		}

		/// <summary>
		/// Categories are enum values and copy by value. Levels and names get new objects filled by
		/// their copyFrom, so this object shares no list entries with other.
		/// </summary>
		public void copyFrom(ConfAffixInCategory other)
		{
			reset();
			for (int i = 0; other.categories != null && i < other.categories.Count; i++)
			{
				this.categories.Add(other.categories[i]);
			}
			for (int i = 0; other.levels != null && i < other.levels.Count; i++)
			{
				ConfAffixModiferLevel dup_levels = new ConfAffixModiferLevel();
				dup_levels.copyFrom(other.levels[i]);
				this.levels.Add(dup_levels);
			}
			for (int i = 0; other.names != null && i < other.names.Count; i++)
			{
				ConfAffixName dup_names = new ConfAffixName();
				dup_names.copyFrom(other.names[i]);
				this.names.Add(dup_names);
			}
		}
	}
}

namespace game
{
	/// <summary>
	/// Extends ProtoBase. The base's fields are written and read first, then affix_type, modifier
	/// and the variations list, all inside one array frame.
	/// </summary>
	public class ProtoAffix : ProtoBase, IMetaStruct
	{
		public EnumAffixTitleType affix_type;
		public EnumModifier modifier;
		public List<ConfAffixInCategory> variations = new List<ConfAffixInCategory>();

		public ProtoAffix()
		{
		}

		public static UInt32 STATIC_CLASS_ID = 31504793;

		/// <summary>
		/// CLASS_ID, CLASS_NAME, reset and getFieldsCount are declared new, which hides ProtoBase's
		/// versions instead of overriding them. A call through a ProtoBase-typed reference runs the
		/// base version and gets the base's id, name or count.
		/// </summary>
		public new UInt32 CLASS_ID() { return 31504793; }

		public new string CLASS_NAME() { return "ProtoAffix"; }

		public new void reset()
		{
			// The inherited fields are cleared first, and then affix_type and modifier return to
			// PREFIX and NONE.
			base.reset();
			affix_type = EnumAffixTitleType.PREFIX;
			modifier = EnumModifier.NONE;
			if (variations == null)
			{
				variations = new List<ConfAffixInCategory>();
			}
			variations.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError ret = writer.BeginArray(getFieldsCount());
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writeFields(writer);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError ret = MetaIoError.SUCCESS;

			// Base fields go first so the stream matches readFields, which calls base.readFields
			// before reading this class's own fields.
			ret = base.writeFields(writer);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			// Enums are written as Int32 values, and readFields casts them back without checking
			// that a named member exists.
			ret = writer.WriteI32((Int32)affix_type);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writer.WriteI32((Int32)modifier);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writer.BeginArray(this.variations != null ? variations.Count : 0);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			for (int i = 0; this.variations != null && i < variations.Count; i++)
			{
				ret = variations[i].write(writer);
				if (ret != MetaIoError.SUCCESS)
				{
					return ret;
				}
			}
			ret = writer.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return ret;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError ret = MetaIoError.SUCCESS;

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			ret = readFields(reader);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			return ret;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError ret = MetaIoError.SUCCESS;
			// This reset already runs base.reset, so the inherited fields are cleared before
			// base.readFields fills them.
			reset();

			// A failure in the base read is returned as is, with no log line from this class.
			ret = base.readFields(reader);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			{
				// Reading into a local first means affix_type changes only on success. On failure
				// it stays PREFIX from reset, and modifier behaves the same way with NONE.
				Int32 _affix_type_int = 0;
				ret = reader.ReadI32(out _affix_type_int);
				if (ret != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoAffix.affix_type', " + ret);
					return ret;
				}
				affix_type = (EnumAffixTitleType)_affix_type_int;
			}

			{
				Int32 _modifier_int = 0;
				ret = reader.ReadI32(out _modifier_int);
				if (ret != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoAffix.modifier', " + ret);
					return ret;
				}
				modifier = (EnumModifier)_modifier_int;
			}

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoAffix.variations.BeginArray', " + ret);
				return ret;
			}
			int array_size_variations = 0;
			ret = reader.GetArraySize(out array_size_variations);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			if (this.variations.Capacity < array_size_variations)
			{
				this.variations.Capacity = array_size_variations;
			}
			while (array_size_variations > 0)
			{
				ConfAffixInCategory _variations_a1;
				_variations_a1 = new ConfAffixInCategory();
				// Each variation brings its own array frame and nested lists, which
				// ConfAffixInCategory.read reads level by level.
				ret = _variations_a1.read(reader);
				if (ret != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoAffix.variations.[]', " + ret);
					return ret;
				}
				this.variations.Add(_variations_a1);
				array_size_variations--;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoAffix.variations.EndArray', " + ret);
				return ret;
			}

			return ret;
		}

		public new int getFieldsCount()
		{
			// Eight is this class's three fields plus ProtoBase's five. Update this whenever either class gains or loses a field.
			int count = 8;
			return count;
		}

		public void copyFrom(ProtoAffix other)
		{
			reset();
			// other is accepted by base.copyFrom because ProtoAffix is a ProtoBase. The inherited
			// fields are restored after reset, and variations are then rebuilt as new
			// ConfAffixInCategory copies.
			base.copyFrom(other);
			affix_type = other.affix_type;
			modifier = other.modifier;
			for (int i = 0; other.variations != null && i < other.variations.Count; i++)
			{
				ConfAffixInCategory dup_variations = new ConfAffixInCategory();
				dup_variations.copyFrom(other.variations[i]);
				this.variations.Add(dup_variations);
			}
		}
	}
}
