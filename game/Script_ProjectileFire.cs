/*
 * Serializes a projectile-firing script step with 21 fields of its own: numbers, strings, enums,
 * nested Conf objects and a list of further ScriptBase steps. write frames the data as an array
 * sized by getFieldsCount. writeFields and readFields walk the fields in one fixed order. The
 * nested Conf objects handle their own write and read, and the hit_script list is written entry by
 * entry through MetaHelper's generic helpers. reset sets every field to its default and empties
 * the list, and readFields and copyFrom both begin with it, so each starts from that state.
 */
using System.Collections.Generic;
using msgpack;

namespace game {
  public class Script_ProjectileFire : ScriptBase, IMetaStruct {
    public new static uint STATIC_CLASS_ID = 95703541;
    public new uint CLASS_ID() {
      return STATIC_CLASS_ID;
    }

    public new string CLASS_NAME() {
      return "Script_ProjectileFire";
    }

    public uint projectile;
    public string prefab = string.Empty;
    public string prefab_hit = string.Empty;
    public ConfTarget target = new ConfTarget();
    public EnumParty party;
    public ConfPosition pos = new ConfPosition();
    /// <summary>
    /// These flags are stored as single bytes and sent with WriteU8; damage_units and auto_lookat
    /// default to 1, and knock_down defaults to 0.
    /// </summary>
    public byte damage_units = 0x01;
    public EnumProjectileCollideMode collide_mode;
    public byte auto_lookat = 0x01;
    public byte knock_down = 0x00;
    public EnumEquipmentSlot from_slot;
    public string from_bone = string.Empty;
    public ConfPosition from_pos = new ConfPosition();
    public ConfAttackSoundFX sfx = new ConfAttackSoundFX();
    public float speed = 0f;
    /// <summary>
    /// Holds nested script steps of any ScriptBase subtype. Each entry is written and read through
    /// MetaHelper's generic helpers, and copyFrom duplicates each one by its runtime type.
    /// </summary>
    public List<ScriptBase> hit_script = new List<ScriptBase> ();

    /// <summary>
    /// Defaults to 1, while force_crit_hit and pierce default to 0; reset restores the same values
    /// as these initializers.
    /// </summary>
    public float multiply_damage = 1f;
    public uint force_crit_hit = 0;
    public ConfRange fixed_damage = new ConfRange();
    public string anim_trigger = string.Empty;
    public uint pierce = 0;

    /// <summary>
    /// target, pos, from_pos and fixed_damage are replaced by new objects, whereas sfx and
    /// hit_script are kept when non-null and reset in place. Outside references to sfx or the list
    /// therefore see the cleared state, but a reference to the old target does not.
    /// </summary>
    public new void reset() {
      base.reset();
      projectile = (uint)0;
      prefab = string.Empty;
      prefab_hit = string.Empty;
      target = new ConfTarget();
      target.reset();
      party = EnumParty.QUERY_ENEMIES;
      pos = new ConfPosition();
      pos.reset();
      damage_units = (byte)1;
      collide_mode = EnumProjectileCollideMode.ONLY_TARGET;
      auto_lookat = (byte)1;
      knock_down = (byte)0;
      from_slot = EnumEquipmentSlot.none;
      from_bone = string.Empty;
      from_pos = new ConfPosition();
      from_pos.reset();
      if(sfx == null) sfx = new ConfAttackSoundFX();
      sfx.reset();
      speed = 0f;
      // The null check rebuilds the list if it was set to null, so Clear here and the later Add
      // calls in readFields and copyFrom always have a list to work on.
      if(hit_script == null) {
        hit_script = new List<ScriptBase>();
      }
      hit_script.Clear();

      multiply_damage = 1f;
      force_crit_hit = 0;
      fixed_damage = new ConfRange();
      fixed_damage.reset();
      anim_trigger = string.Empty;
      pierce = 0;
    }

    /// <summary>
    /// Returns at the first non-success code, and nothing after that point is written.
    /// </summary>
    public MetaIoError write(IDataWriter writer) {
      var err = MetaIoError.SUCCESS;
      err = writer.BeginArray(getFieldsCount());
      if (err != MetaIoError.SUCCESS) {
        return err;
      }
      err = writeFields(writer);
      if (err != MetaIoError.SUCCESS) {
        return err;
      }
      err = writer.EndArray();
      if (err != MetaIoError.SUCCESS) {
        return err;
      }
      return err;
    }

    public new MetaIoError writeFields(IDataWriter writer) {
      var err = MetaIoError.SUCCESS;
      if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = writer.WriteU32(projectile)) != MetaIoError.SUCCESS) {
        return err;
      }

      if ((err = writer.WriteString(prefab)) != MetaIoError.SUCCESS) {
        return err;
      }

      if ((err = writer.WriteString(prefab_hit)) != MetaIoError.SUCCESS) {
        return err;
      }

      // target, pos, from_pos, sfx and fixed_damage write through their own write methods at their
      // place in the order, so readFields must call the matching read at the same place.
      if ((err = target.write(writer)) != MetaIoError.SUCCESS) {
        return err;
      }
      // Enums are sent as int through WriteI32, and readFields casts them back without checking
      // the range.
      if ((err = writer.WriteI32((int)party)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = pos.write(writer)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = writer.WriteU8(damage_units)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = writer.WriteI32((int)collide_mode)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = writer.WriteU8(auto_lookat)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = writer.WriteU8(knock_down)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = writer.WriteI32((int)from_slot)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = writer.WriteString(from_bone)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = from_pos.write(writer)) != MetaIoError.SUCCESS) {
        return err;
      }

      if ((err = sfx.write(writer)) != MetaIoError.SUCCESS) {
        return err;
      }

      if ((err = writer.WriteFloat(speed)) != MetaIoError.SUCCESS) {
        return err;
      }

      // A null list is written as an empty array, so the reader still finds an array here. For
      // example, 2 entries give BeginArray(2), two writeGeneric calls and then EndArray.
      var c_hit_script = hit_script != null ? hit_script.Count : 0;
      if((err = writer.BeginArray(c_hit_script)) != MetaIoError.SUCCESS) {
        return err;
      }
      for(int i = 0; hit_script != null && i < hit_script.Count; ++i) {
        if((err = MetaHelper.writeGeneric(writer, hit_script[i])) != MetaIoError.SUCCESS) {
          return err;
        }
      }
      if((err = writer.EndArray()) != MetaIoError.SUCCESS) {
        return err;
      }

      if((err = writer.WriteFloat(multiply_damage)) != MetaIoError.SUCCESS) {
        return err;
      }

      if((err = writer.WriteU32(force_crit_hit)) != MetaIoError.SUCCESS) {
        return err;
      }

      if((err = fixed_damage.write(writer)) != MetaIoError.SUCCESS) {
        return err;
      }

      if((err = writer.WriteString(anim_trigger)) != MetaIoError.SUCCESS) {
        return err;
      }

      if((err = writer.WriteU32(pierce)) != MetaIoError.SUCCESS) {
        return err;
      }
      return err;
    }

    public MetaIoError read(IDataReader reader) {
      var err = MetaIoError.SUCCESS;
      err = reader.BeginArray(); // BEGIN READ METASTRUCT
      if (err != MetaIoError.SUCCESS) {
        return err;
      }
      err = readFields(reader);
      if (err != MetaIoError.SUCCESS) {
        return err;
      }
      err = reader.EndArray(); // END READ METASTRUCT
      if (err != MetaIoError.SUCCESS) {
        return err;
      }
      return err;
    }

    public new MetaIoError readFields(IDataReader reader) {
      var err = MetaIoError.SUCCESS;
      // reset clears hit_script and replaces the nested objects, so the list fills from empty, and
      // a failed read leaves the fields not yet read at their defaults.
      reset();
      if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = reader.ReadU32(ref projectile)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.projectile', " + err);
        return err;
      }
      if((err = reader.ReadString(ref prefab)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.prefab', " + err);
        return err;
        }

      if((err = reader.ReadString(ref prefab_hit)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.prefab_hit', " + err);
        return err;
      }

      // target.read fills in place the object that reset has just created.
      if((err = target.read(reader)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.target', " + err);
        return err;
      }
      {
        int v = 0;
        if((err = reader.ReadI32(ref v)) != MetaIoError.SUCCESS) {
          MetaHelper.LogError("Failed read 'Script_ProjectileFire.party', " + err);
          return err;
        }
        party = (EnumParty)v;
      }
      if((err = pos.read(reader)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.pos', " + err);
        return err;
      }
      if((err = reader.ReadU8(ref damage_units)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.damage_units', " + err);
        return err;
      }
      {
        int v = 0;
        if((err = reader.ReadI32(ref v)) != MetaIoError.SUCCESS) {
          MetaHelper.LogError("Failed read 'Script_ProjectileFire.collide_mode', " + err);
          return err;
        }
        collide_mode = (EnumProjectileCollideMode)v;
      }
      if((err = reader.ReadU8(ref auto_lookat)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.auto_lookat', " + err);
        return err;
      }
      if((err = reader.ReadU8(ref knock_down)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.knock_down', " + err);
        return err;
      }
      {
        int v = 0;
        if((err = reader.ReadI32(ref v)) != MetaIoError.SUCCESS) {
          MetaHelper.LogError("Failed read 'Script_ProjectileFire.from_slot', " + err);
          return err;
        }
        from_slot = (EnumEquipmentSlot)v;
      }
      if((err = reader.ReadString(ref from_bone)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.from_bone', " + err);
        return err;
      }
      if((err = from_pos.read(reader)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.from_pos', " + err);
        return err;
      }

      if((err = sfx.read(reader)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.sfx', " + err);
        return err;
      }

      if((err = reader.ReadFloat(ref speed)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.speed', " + err);
        return err;
      }

      // array.BEGIN
      if((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.hit_script.BeginArray', " + err);
        return err;
      }
      {
        // GetArraySize gives the entry count. With c = 2, the capacity is raised to 2 if it is
        // smaller, and the loop runs for c = 2 and c = 1, adding two entries in stream order.
        var c = 0;
        err = reader.GetArraySize(ref c);
        if (err != MetaIoError.SUCCESS) {
          return err;
        }
        if (hit_script.Capacity < c) {
          hit_script.Capacity = c;
        }
        for (; c > 0; --c) {
          var v = new ScriptBase();
          v = (ScriptBase)MetaHelper.readGeneric(reader, ref err);
          // Reading stops at the first entry that comes back null or with a non-success code;
          // entries added before it stay in hit_script.
          if (v == null || err != MetaIoError.SUCCESS) {
            return err;
          }
          hit_script.Add(v);
        }
      }
      // array.END
      if((err = reader.EndArray()) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.hit_script.EndArray', " + err);
        return err;
      }

      // The last five fields come after hit_script on the wire, so the list must be read in full
      // before any of them.
      if((err = reader.ReadFloat(ref multiply_damage)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.multiply_damage', " + err);
        return err;
      }
      if((err = reader.ReadU32(ref force_crit_hit)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.force_crit_hit', " + err);
        return err;
      }
      if((err = fixed_damage.read(reader)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.fixed_damage', " + err);
        return err;
      }

      if((err = reader.ReadString(ref anim_trigger)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.anim_trigger', " + err);
        return err;
      }

      if((err = reader.ReadU32(ref pierce)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_ProjectileFire.pierce', " + err);
        return err;
      }
      return err;
    }

    /// <summary>
    /// Counts the fields declared in this class, from projectile to pierce; write passes it to
    /// BeginArray as the header size.
    /// </summary>
    public int getFieldsCount() {
      return 21;
    }

    public void copyFrom(Script_ProjectileFire other) {
      // reset empties hit_script first, so the loop below appends copies to an empty list instead
      // of adding to old entries.
      reset();
      base.copyFrom(other);
      projectile = other.projectile;
      prefab = other.prefab;
      prefab_hit = other.prefab_hit;
      // Nested Conf objects are filled through their own copyFrom into this instance's objects,
      // rather than this instance taking other's references.
      target.copyFrom(other.target);
      party = other.party;
      pos.copyFrom(other.pos);
      damage_units = other.damage_units;
      collide_mode = other.collide_mode;
      auto_lookat = other.auto_lookat;
      knock_down = other.knock_down;
      from_slot = other.from_slot;
      from_bone = other.from_bone;
      from_pos.copyFrom(other.from_pos);
      sfx.copyFrom(other.sfx);
      speed = other.speed;

      // A null other.hit_script is treated as empty. Activator.CreateInstance needs each entry's
      // runtime type to have a public parameterless constructor. The dynamic call picks the
      // copyFrom for that runtime type, since a call typed as ScriptBase would reach only the
      // hidden base version.
      for(var i = 0; other.hit_script != null && i < other.hit_script.Count; ++i) {
        // Each entry is copied into a new object of its own subtype, with its fields.
        var o = (ScriptBase)System.Activator.CreateInstance(other.hit_script[i].GetType());
        ((dynamic)o).copyFrom((dynamic)other.hit_script[i]);
        hit_script.Add(o);
      }
      multiply_damage = other.multiply_damage;
      force_crit_hit = other.force_crit_hit;
      fixed_damage.copyFrom(other.fixed_damage);
      anim_trigger = other.anim_trigger;
      pierce = other.pierce;
    }
  }
}
