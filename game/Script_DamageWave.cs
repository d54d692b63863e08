/*
 * Carries the settings of a damage wave: a ConfMatcher, a hit type, a damage range and multiplier,
 * two positions, geometry and timing floats, ray settings, sound effects, two prefab names and a
 * list of scripts run on hit. write and read frame the fields as one array, while writeFields and
 * readFields walk the same fixed sequence, base fields first, with hit_script as a nested array of
 * polymorphic ScriptBase entries. reset restores defaults and runs at the start of both readFields
 * and copyFrom, so both start from a clean object and an empty hit_script list before elements are
 * appended.
 */
using System;
using System.Collections.Generic;

namespace game
{
	public class Script_DamageWave : ScriptBase, IMetaStruct
	{
		public Script_DamageWave()
		{
		}

		public static uint STATIC_CLASS_ID = 259211534u;
		public uint CLASS_ID()
		{
			return 259211534u;
		}

		public string CLASS_NAME()
		{
			return "Script_DamageWave";
		}

		/// <summary>
		/// The nested Conf objects belong to this script: reset replaces matcher, damage, origin
		/// and target with new instances, so a reference taken to one of the old objects no longer
		/// follows this script after a reset, read or copy.
		/// </summary>
		public ConfMatcher matcher = new ConfMatcher();
		/// <summary>
		/// reset sets this to EnumHit.RANGED, while the initializer leaves default(EnumHit).
		/// </summary>
		public EnumHit hit_type = default(EnumHit);
		public ConfRange damage = new ConfRange();
		public float multiply_damage = 1.0f;
		public ConfPosition origin = new ConfPosition();
		public ConfPosition target = new ConfPosition();
		public float front_width = 2.0f;
		public float sector = 0.0f;
		public float min_radius = 0.0f;
		public float min_sector = 0.0f;
		public float move_speed = 0.0f;
		public float stay_time = 0.0f;
		public uint rays = 0u;
		/// <summary>
		/// rays_manual and silent are single bytes written with WriteU8; rays_manual defaults to 1
		/// and silent to 0.
		/// </summary>
		public byte rays_manual = 1;
		public float rays_ttl = -1.0f;
		public float rays_sector_offset = 0.0f;
		public byte silent = 0;
		public uint knock_down = 0u;
		public ConfAttackSoundFX sfx = new ConfAttackSoundFX();
		public string prefab_ray = string.Empty;
		public string prefab_hit = string.Empty;
		/// <summary>
		/// Elements are typed as ScriptBase but may be any subclass; writing and copying act on
		/// each element's runtime type.
		/// </summary>
		public List<ScriptBase> hit_script = new List<ScriptBase>();
		public void reset()
		{
			base.reset();
			matcher = new ConfMatcher();
			matcher.reset();
			hit_type = EnumHit.RANGED;
			damage = new ConfRange();
			damage.reset();
			multiply_damage = 1.0f;
			origin = new ConfPosition();
			origin.reset();
			target = new ConfPosition();
			target.reset();
			sector = 0.0f;
			min_radius = 0.0f;
			min_sector = 0.0f;
			move_speed = 0.0f;
			stay_time = 0.0f;
			rays = 0u;
			front_width = 2.0f;
			rays_manual = 1;
			rays_ttl = -1.0f;
			rays_sector_offset = 0.0f;
			silent = 0;
			knock_down = 0u;
			// sfx and hit_script are reused when present and recreated only if null, unlike the
			// other nested objects, so existing references to them stay valid across reset.
			if(sfx == null) sfx = new ConfAttackSoundFX();
			sfx.reset();
			prefab_ray = string.Empty;
			prefab_hit = string.Empty;
			if(hit_script == null) hit_script = new List<ScriptBase>();
			hit_script.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError error = writer.BeginArray(getFieldsCount());
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}

			error = writeFields(writer);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}

			error = writer.EndArray();
			return error;
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError error = MetaIoError.SUCCESS;

			error = base.writeFields(writer);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = matcher.write(writer);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			// The enum goes out as its Int32 value, matching the ReadI32 and cast in readFields.
			error = writer.WriteI32((Int32)hit_type);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = damage.write(writer);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(multiply_damage);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = origin.write(writer);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = target.write(writer);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(sector);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(min_radius);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(min_sector);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(move_speed);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(stay_time);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteU32(rays);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			// Written after rays rather than at its declaration position; readFields reads it at
			// the same position, and moving one without the other shifts every later field.
			error = writer.WriteFloat(front_width);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteU8(rays_manual);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(rays_ttl);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteFloat(rays_sector_offset);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteU8(silent);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteU32(knock_down);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = sfx.write(writer);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteString(prefab_ray);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = writer.WriteString(prefab_hit);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			// A null list is written as an empty array, so a round trip turns null into an empty
			// list: null writes a count of 0, and reading that back leaves the list cleared by
			// reset.
			error = writer.BeginArray(hit_script != null ? hit_script.Count : 0);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}

			for(int writer_index = 0; hit_script != null && writer_index < hit_script.Count; ++writer_index)
			{
				// Each element goes through MetaHelper.writeGeneric as a ScriptBase, paired with
				// readGeneric on the read side, so a subclass instance can sit in the list.
				error = MetaHelper.writeGeneric(writer, hit_script[writer_index]);
				if(error != MetaIoError.SUCCESS)
				{
					return error;
				}
			}
			error = writer.EndArray();
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			return error;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			error = reader.BeginArray();
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}

			error = readFields(reader);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}

			error = reader.EndArray();
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			return error;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError error = MetaIoError.SUCCESS;
			// reset empties hit_script, so the Add calls below build the list from scratch instead
			// of appending to what an earlier read loaded.
			reset();
			error = base.readFields(reader);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			error = matcher.read(reader);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.matcher', " + error);
				return error;
			}
			// Read into a local int because a ref argument must match Int32 exactly; the cast then
			// stores whatever integer was read.
			int _variable_hit_type = 0;
			error = reader.ReadI32(ref _variable_hit_type);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.hit_type', " + error);
				return error;
			}
			hit_type = (EnumHit)_variable_hit_type;
			error = damage.read(reader);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.damage', " + error);
				return error;
			}
			error = reader.ReadFloat(ref multiply_damage);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.multiply_damage', " + error);
				return error;
			}
			error = origin.read(reader);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.origin', " + error);
				return error;
			}
			error = target.read(reader);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.target', " + error);
				return error;
			}
			error = reader.ReadFloat(ref sector);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.sector', " + error);
				return error;
			}
			error = reader.ReadFloat(ref min_radius);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.min_radius', " + error);
				return error;
			}
			error = reader.ReadFloat(ref min_sector);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.min_sector', " + error);
				return error;
			}
			error = reader.ReadFloat(ref move_speed);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.move_speed', " + error);
				return error;
			}
			error = reader.ReadFloat(ref stay_time);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.stay_time', " + error);
				return error;
			}
			error = reader.ReadU32(ref rays);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.rays', " + error);
				return error;
			}
			// Must stay directly after rays to match the order in writeFields.
			error = reader.ReadFloat(ref front_width);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.front_width', " + error);
				return error;
			}
			error = reader.ReadU8(ref rays_manual);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.rays_manual', " + error);
				return error;
			}
			error = reader.ReadFloat(ref rays_ttl);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.rays_ttl', " + error);
				return error;
			}
			error = reader.ReadFloat(ref rays_sector_offset);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.rays_sector_offset', " + error);
				return error;
			}
			error = reader.ReadU8(ref silent);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.silent', " + error);
				return error;
			}
			error = reader.ReadU32(ref knock_down);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.knock_down', " + error);
				return error;
			}
			error = sfx.read(reader);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.sfx', " + error);
				return error;
			}
			error = reader.ReadString(ref prefab_ray);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.prefab_ray', " + error);
				return error;
			}
			error = reader.ReadString(ref prefab_hit);
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.prefab_hit', " + error);
				return error;
			}
			// hit_script is read as a nested array: BeginArray, then GetArraySize for the element
			// count, then that many generic reads, then EndArray.
			error = reader.BeginArray();
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.hit_script.BeginArray', " + error);
				return error;
			}
			int _variable_hit_script_array_size = 0;
			error = reader.GetArraySize(ref _variable_hit_script_array_size);
			if(error != MetaIoError.SUCCESS)
			{
				return error;
			}
			// Grows the capacity once up front so the Add calls do not resize repeatedly; a
			// smaller count leaves the capacity as it is.
			if(hit_script.Capacity < _variable_hit_script_array_size)
				hit_script.Capacity = _variable_hit_script_array_size;
			// Counts the size down to zero; for example, a size of 3 runs the body three times and
			// adds three elements in stream order.
			for(; _variable_hit_script_array_size > 0; --_variable_hit_script_array_size)
			{
				ScriptBase _variable_hit_script_element = new ScriptBase();
				_variable_hit_script_element = (ScriptBase)MetaHelper.readGeneric(reader, ref error);
				// A null element or a non-success error ends the read at once and returns error,
				// leaving only the elements added so far in the list.
				if(_variable_hit_script_element != null && error == MetaIoError.SUCCESS)
				{
					hit_script.Add(_variable_hit_script_element);
				}else{
					return error;
				}
			}
			error = reader.EndArray();
			if(error != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_DamageWave.hit_script.EndArray', " + error);
				return error;
			}
			return error;
		}

		public int getFieldsCount()
		{
			// The 22 fields declared in this class, matcher through hit_script; base fields are
			// not counted.
			return 22;
		}

		public void copyFrom(Script_DamageWave other)
		{
			// Starting from reset gives fresh nested objects and an empty hit_script, so the
			// nested copyFrom calls fill new objects and hit_script receives only newly created
			// elements.
			reset();
			base.copyFrom(other);
			matcher.copyFrom(other.matcher);
			hit_type = other.hit_type;
			damage.copyFrom(other.damage);
			multiply_damage = other.multiply_damage;
			origin.copyFrom(other.origin);
			target.copyFrom(other.target);
			sector = other.sector;
			min_radius = other.min_radius;
			min_sector = other.min_sector;
			move_speed = other.move_speed;
			stay_time = other.stay_time;
			rays = other.rays;
			front_width = other.front_width;
			rays_manual = other.rays_manual;
			rays_ttl = other.rays_ttl;
			rays_sector_offset = other.rays_sector_offset;
			silent = other.silent;
			knock_down = other.knock_down;
			sfx.copyFrom(other.sfx);
			prefab_ray = other.prefab_ray;
			prefab_hit = other.prefab_hit;
			// A null other.hit_script copies as an empty list.
			for(int hit_script_idx = 0; other.hit_script != null && hit_script_idx < other.hit_script.Count; ++hit_script_idx)
			{
				// Each element is cloned by creating an instance of its runtime type with
				// Activator.CreateInstance, which needs a public parameterless constructor.
				// copyFrom is then called through dynamic, so the overload for that runtime type
				// is chosen rather than ScriptBase's.
				var hit_script_new_element = (ScriptBase)System.Activator.CreateInstance(other.hit_script[hit_script_idx].GetType());
				((dynamic)hit_script_new_element).copyFrom((dynamic)other.hit_script[hit_script_idx]);
				hit_script.Add(hit_script_new_element);
			}
		}
	}
}
