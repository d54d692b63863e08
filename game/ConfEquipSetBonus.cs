/*
 * Holds a record made of an unsigned count, an icon, a modifier list, a polymorphic script list
 * and a description kept either as one string or as a list of strings, and moves it to and from an
 * IDataWriter or IDataReader stream. write frames the record as an array whose length comes from
 * getFieldsCount and then calls writeFields. read opens the same frame and calls readFields, which
 * resets the object and reads the six values in the exact order writeFields emits them. Each step
 * stops at the first non-SUCCESS MetaIoError and returns it. copyFrom resets this object and then
 * rebuilds it from another one, copying nested objects through their own copyFrom.
 */
using System;
using System.Collections.Generic;

namespace game
{
	public class ConfEquipSetBonus : IMetaStruct
	{
		public UInt32 items_required;
		public ConfAtlasItem icon = new ConfAtlasItem();
		public List<ConfModifier> modifiers = new List<ConfModifier>();
		public List<ScriptBase> script = new List<ScriptBase>();
		/// <summary>
		/// The description is held in two forms, a single string and a list of strings. Both are
		/// always serialized, and the explicit_desc property decides which one is used.
		/// </summary>
		public string _explicit_desc = string.Empty;
		public List<string> __explicit_desc = new List<string>();
		public string explicit_desc
		{
			get
			{
				// A non-empty _explicit_desc wins and goes through MetaHelper.L_T. Only when it is
				// empty is __explicit_desc handed to MetaHelper.L_FromList, so an empty string
				// with an empty list still reaches L_FromList.
				return _explicit_desc.Length == 0? MetaHelper.L_FromList(__explicit_desc) : MetaHelper.L_T(_explicit_desc);
			}
			set
			{
				// Only the single-string form is set. Assigning an empty string leaves
				// __explicit_desc untouched and makes the getter fall back to it.
				_explicit_desc = value;
			}
		}

		public ConfEquipSetBonus()
		{
		}

		/// <summary>
		/// Holds the same number CLASS_ID returns, so the id can be read from the type without an
		/// instance. The two literals are separate, so change both to keep them equal.
		/// </summary>
		public static UInt32 STATIC_CLASS_ID = 206323287;

		public UInt32 CLASS_ID() { return 206323287; }

		public string CLASS_NAME() { return "ConfEquipSetBonus"; }

		/// <summary>
		/// Brings every field back to its default while keeping the existing icon and list objects
		/// where they exist. Null lists are recreated so readFields and copyFrom can call Capacity
		/// and Add on them.
		/// </summary>
		public void reset()
		{
			items_required = 0;
			if (icon == null)
			{
				icon = new ConfAtlasItem();
			}
			// The icon is cleared in place, so an outside reference to the same icon object sees
			// the cleared state.
			icon.reset();
			if (modifiers == null)
			{
				modifiers = new List<ConfModifier>();
			}
			modifiers.Clear();
			if (script == null)
			{
				script = new List<ScriptBase>();
			}
			script.Clear();
			_explicit_desc = string.Empty;
			if (__explicit_desc == null)
			{
				__explicit_desc = new List<string>();
			}
			__explicit_desc.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			// The field count is written as the array length before any field. It must equal the
			// number of values writeFields emits, six here.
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
		/// Emits items_required, icon, modifiers, script, _explicit_desc and __explicit_desc in
		/// that order, which readFields expects. For example, 2 modifiers, no scripts and 3
		/// description strings become: a u32, the icon's own array, an array of 2 modifier arrays,
		/// an empty array, a string, and an array of 3 strings.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError ret = MetaIoError.SUCCESS;

			ret = writer.WriteU32(items_required);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = icon.write(writer);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			// A null list is written as an empty array, so the stream still has the slot
			// readFields reads.
			ret = writer.BeginArray(this.modifiers != null ? modifiers.Count : 0);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			for (int i = 0; this.modifiers != null && i < modifiers.Count; i++)
			{
				ret = modifiers[i].write(writer);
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

			ret = writer.BeginArray(this.script != null ? script.Count : 0);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			for (int i = 0; this.script != null && i < script.Count; i++)
			{
				// Elements go through MetaHelper.writeGeneric rather than their own write, which
				// pairs with MetaHelper.readGeneric in readFields. The two calls must stay
				// matched.
				ret = MetaHelper.writeGeneric(writer, script[i]);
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

			ret = writer.WriteString(_explicit_desc);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			ret = writer.BeginArray(this.__explicit_desc != null ? __explicit_desc.Count : 0);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}

			for (int i = 0; this.__explicit_desc != null && i < __explicit_desc.Count; i++)
			{
				ret = writer.WriteString(__explicit_desc[i]);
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

			// Consumes the frame opened by write's BeginArray. EndArray runs only if every field
			// read succeeded.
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
			// Clearing first means read items are appended to empty lists. On a failed read,
			// fields read before the failure keep their new values and the rest stay at their
			// reset defaults.
			reset();

			ret = reader.ReadU32(out items_required);
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEquipSetBonus.items_required', " + ret);
				return ret;
			}

			ret = icon.read(reader);
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEquipSetBonus.icon', " + ret);
				return ret;
			}

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEquipSetBonus.modifiers.BeginArray', " + ret);
				return ret;
			}
			int array_size_modifiers = 0;
			ret = reader.GetArraySize(out array_size_modifiers);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			// Capacity grows once to the announced size so the Add calls below do not reallocate.
			// A size of zero leaves the list as is and skips the loop.
			if (this.modifiers.Capacity < array_size_modifiers)
			{
				this.modifiers.Capacity = array_size_modifiers;
			}
			while (array_size_modifiers > 0)
			{
				ConfModifier _modifiers_a1;
				_modifiers_a1 = new ConfModifier();
				ret = _modifiers_a1.read(reader);
				if (ret != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfEquipSetBonus.modifiers.[]', " + ret);
					return ret;
				}
				this.modifiers.Add(_modifiers_a1);
				array_size_modifiers--;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEquipSetBonus.modifiers.EndArray', " + ret);
				return ret;
			}

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEquipSetBonus.script.BeginArray', " + ret);
				return ret;
			}
			int array_size_script = 0;
			ret = reader.GetArraySize(out array_size_script);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			if (this.script.Capacity < array_size_script)
			{
				this.script.Capacity = array_size_script;
			}
			while (array_size_script > 0)
			{
				ScriptBase _script_a1;
				_script_a1 = new ScriptBase();
				{
					ScriptBase _script_a1_poly = null;
					// Which ScriptBase type each element becomes is settled by
					// MetaHelper.readGeneric from the stream, and its result is cast to
					// ScriptBase.
					_script_a1_poly = (ScriptBase)MetaHelper.readGeneric(reader, out ret);
					_script_a1 = _script_a1_poly;
					if (_script_a1_poly == null || ret != MetaIoError.SUCCESS)
					{
						return ret;
					}
				}
				this.script.Add(_script_a1);
				array_size_script--;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEquipSetBonus.script.EndArray', " + ret);
				return ret;
			}

			ret = reader.ReadString(out _explicit_desc);
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEquipSetBonus._explicit_desc', " + ret);
				return ret;
			}

			ret = reader.BeginArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEquipSetBonus.__explicit_desc.BeginArray', " + ret);
				return ret;
			}
			int array_size_explicit_desc = 0;
			ret = reader.GetArraySize(out array_size_explicit_desc);
			if (ret != MetaIoError.SUCCESS)
			{
				return ret;
			}
			if (this.__explicit_desc.Capacity < array_size_explicit_desc)
			{
				this.__explicit_desc.Capacity = array_size_explicit_desc;
			}
			while (array_size_explicit_desc > 0)
			{
				String _explicit_desc_a1;
				_explicit_desc_a1 = string.Empty;
				ret = reader.ReadString(out _explicit_desc_a1);
				if (ret != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ConfEquipSetBonus.__explicit_desc.[]', " + ret);
					return ret;
				}
				this.__explicit_desc.Add(_explicit_desc_a1);
				array_size_explicit_desc--;
			}
			ret = reader.EndArray();
			if (ret != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfEquipSetBonus.__explicit_desc.EndArray', " + ret);
				return ret;
			}

			return ret;
		}

		public int getFieldsCount()
		{
			int count = 6;
			return count;
		}

		/// <summary>
		/// Makes this object a copy of other: the icon and modifiers are filled through their own
		/// copyFrom, so later changes to other's modifiers do not reach this object. other must not
		/// be null.
		/// </summary>
		public void copyFrom(ConfEquipSetBonus other)
		{
			// Without this reset, the copied list entries would be appended after any entries
			// already present.
			reset();
			items_required = other.items_required;
			icon.copyFrom(other.icon);
			for (int i = 0; other.modifiers != null && i < other.modifiers.Count; i++)
			{
				ConfModifier dup_modifiers = new ConfModifier();
				dup_modifiers.copyFrom(other.modifiers[i]);
				this.modifiers.Add(dup_modifiers);
			}
			for (int i = 0; other.script != null && i < other.script.Count; i++)
			{
				// Each copy is made as the subtype held in other.script and filled by that subtype's
				// copyFrom.
				ScriptBase dup_script = (ScriptBase)System.Activator.CreateInstance(other.script[i].GetType());
				((dynamic)dup_script).copyFrom((dynamic)other.script[i]);
				this.script.Add(dup_script);
			}
			// Strings are immutable, so sharing the same references is enough for both description
			// forms.
			_explicit_desc = other._explicit_desc;
			for (int i = 0; other.__explicit_desc != null && i < other.__explicit_desc.Count; i++)
			{
				this.__explicit_desc.Add(other.__explicit_desc[i]);
			}
		}
	}
}
