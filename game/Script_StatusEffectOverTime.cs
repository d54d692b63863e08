/*
 * Holds the settings of a status effect applied over time and moves them to and from a stream
 * after the ScriptBase fields. writeFields and readFields handle eight own fields in one fixed
 * order: hit_type, effect, the values array, effect_value, knock_down, freq_per_sec, is_healing,
 * is_inflictor_base_dmg. reset, readFields and copyFrom all empty values before appending to it.
 * copyFrom builds a new ConfIntervalValue for each element, so the copy shares none of them with
 * its source.
 */
using System;
using System.Collections.Generic;


namespace game
{
public class Script_StatusEffectOverTime : ScriptBase, IMetaStruct {
	public EnumHit hit_type;
	public EnumStatusEffect effect;
	public List<ConfIntervalValue> values = new List<ConfIntervalValue>();
	public float effect_value;
	public byte knock_down;
	/// <summary>
	/// Starts at 1 rather than 0, and reset restores 1, so a fresh or reset instance already has a
	/// nonzero rate.
	/// </summary>
	public float freq_per_sec = 1;
	public byte is_healing;
	public byte is_inflictor_base_dmg;
	public static uint STATIC_CLASS_ID = 4388388;

	public Script_StatusEffectOverTime() {
	}

	public uint CLASS_ID() { return 4388388; }
	public string CLASS_NAME() { return "Script_StatusEffectOverTime"; }

	public void reset() {
		base.reset();
		hit_type = EnumHit.MELEE;
		effect = EnumStatusEffect.NONE;
		// Clearing instead of replacing keeps the same list object and its capacity.
		if (values != null) values.Clear();
		else values = new List<ConfIntervalValue>();
		effect_value = 0f;
		knock_down = 0;
		freq_per_sec = 1;
		is_healing = 0;
		is_inflictor_base_dmg = 0;
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer) {
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
			return err;
		}
		// Enums are stored as 32-bit ints, so renumbering EnumHit or EnumStatusEffect changes what
		// stored data reads back as.
		if ((err = writer.WriteI32((int)hit_type)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteI32((int)effect)) != MetaIoError.SUCCESS) {
			return err;
		}
		// A null values list is written as a zero-length array and reads back as an empty list.
		if ((err = writer.BeginArray(this.values != null ? this.values.Count : 0)) != MetaIoError.SUCCESS) {
			return err;
		}
		// Each element writes itself through its own write, nested inside this array.
		for (int i_values = 0; this.values != null && i_values < this.values.Count; i_values++) {
			ConfIntervalValue _in_typed_element = null;
			if (values != null && i_values < values.Count) {
				_in_typed_element = values[i_values];
			}
			if ((err = _in_typed_element.write(writer)) != MetaIoError.SUCCESS) {
				return err;
			}
		}
		if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteFloat(effect_value)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteU8(knock_down)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteFloat(freq_per_sec)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteU8(is_healing)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteU8(is_inflictor_base_dmg)) != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}

	public MetaIoError read(IDataReader reader) {
		var err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}

	public MetaIoError readFields(IDataReader reader) {
		var err = MetaIoError.SUCCESS;
		// reset empties values first, so the elements read below replace earlier content rather
		// than adding to it.
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}
		{
			int _typed = 0;
			err = reader.ReadI32(ref _typed);
			if (err != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_StatusEffectOverTime.hit_type', " + err);
				return err;
			}
			// The cast keeps any stored int, whether or not EnumHit names it.
			hit_type = (EnumHit)_typed;
		}
		{
			int _typed = 0;
			err = reader.ReadI32(ref _typed);
			if (err != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_StatusEffectOverTime.effect', " + err);
				return err;
			}
			effect = (EnumStatusEffect)_typed;
		}
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_StatusEffectOverTime.values.BeginArray', " + err);
			return err;
		}
		{
			int valuesCount = 0;
			err = reader.GetArraySize(ref valuesCount);
			if (err != MetaIoError.SUCCESS) {
				return err;
			}
			// Capacity grows once to the stored count. For example, three stored elements set
			// capacity to 3 before three Add calls. Capacity is never lowered.
			if (values.Capacity < valuesCount) {
				values.Capacity = valuesCount;
			}
			for (; valuesCount > 0; valuesCount--) {
				// Each entry gets a new instance. If one entry fails to read, the method returns
				// with only the earlier elements added.
				ConfIntervalValue _in_values_element = new ConfIntervalValue();
				if ((err = _in_values_element.read(reader)) != MetaIoError.SUCCESS) {
					MetaHelper.LogError("Failed read 'Script_StatusEffectOverTime.values.[]', " + err);
					return err;
				}
				values.Add(_in_values_element);
			}
		}
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_StatusEffectOverTime.values.EndArray', " + err);
			return err;
		}
		if ((err = reader.ReadFloat(ref effect_value)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_StatusEffectOverTime.effect_value', " + err);
			return err;
		}
		if ((err = reader.ReadU8(ref knock_down)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_StatusEffectOverTime.knock_down', " + err);
			return err;
		}
		// A stored value here replaces the default 1 that reset set.
		if ((err = reader.ReadFloat(ref freq_per_sec)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_StatusEffectOverTime.freq_per_sec', " + err);
			return err;
		}
		if ((err = reader.ReadU8(ref is_healing)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_StatusEffectOverTime.is_healing', " + err);
			return err;
		}
		if ((err = reader.ReadU8(ref is_inflictor_base_dmg)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_StatusEffectOverTime.is_inflictor_base_dmg', " + err);
			return err;
		}
		return err;
	}
	/// <summary>
	/// Eight own fields are written after the base fields, and the values array counts as one of
	/// them.
	/// </summary>
	public int getFieldsCount() { return 8; }

	public void copyFrom(Script_StatusEffectOverTime other) {
		reset();
		base.copyFrom(other);
		hit_type = other.hit_type;
		effect = other.effect;
		// Each element is copied into a new instance through ConfIntervalValue.copyFrom, so both
		// lists stay independent.
		for (int i_values = 0; other.values != null && i_values < other.values.Count; i_values++) {
			ConfIntervalValue val_values = new ConfIntervalValue();
			val_values.copyFrom(other.values[i_values]);
			this.values.Add(val_values);
		}
		effect_value = other.effect_value;
		knock_down = other.knock_down;
		freq_per_sec = other.freq_per_sec;
		is_healing = other.is_healing;
		is_inflictor_base_dmg = other.is_inflictor_base_dmg;
	}

}
}
