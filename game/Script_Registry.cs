/*
 * Defines data-only script records. Each class extends ScriptBase, adds a few fields and carries a
 * fixed class ID and name. Writing opens an array sized by getFieldsCount, lets ScriptBase write
 * its own fields first, appends the subclass fields in declaration order, then closes the array.
 * Reading runs the same sequence, and readFields calls reset first, so fields not reached after a
 * failure keep their defaults. copyFrom also resets, then copies the base part and then the
 * subclass fields. Values are matched by position, not by name, so each class's writeFields and
 * readFields must keep the same field order.
 */
namespace game
{
    #region transpiled
    /// <summary>
    /// A record with one float, and the first instance of the serialization pattern that every
    /// later class here repeats with different fields.
    /// </summary>
    public class Script_CritChanceTweakGuard : ScriptBase, IMetaStruct
    {
      /// <summary>
      /// The only subclass field. Both reset and the start of readFields set it to 0.0f, so a
      /// failed read leaves 0.0f rather than the previous number.
      /// </summary>
      public float value;

      public Script_CritChanceTweakGuard()
      {
      }

      /// <summary>
      /// Returns the same literal that STATIC_CLASS_ID holds. The two are separate constants, so
      /// changing one means changing the other to keep them equal.
      /// </summary>
      public uint CLASS_ID()
      {
        return 35141153U;
      }

      public new string CLASS_NAME()
      {
        return "Script_CritChanceTweakGuard";
      }

      /// <summary>
      /// Holds the number CLASS_ID returns, and can be read without an instance.
      /// </summary>
      public static uint STATIC_CLASS_ID = 35141153U;

      /// <summary>
      /// Declared new, so a call made through a ScriptBase reference runs only the base reset and
      /// leaves value untouched. Call it on the concrete type to clear value too.
      /// </summary>
      public new void reset()
      {
        base.reset();
        this.value = 0.0f;
      }

      /// <summary>
      /// BeginArray receives getFieldsCount, which is 1 here and counts only value, not whatever
      /// base.writeFields puts into the same array. Each step returns its error at once, so a
      /// failure skips EndArray and the array is never closed.
      /// </summary>
      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      /// <summary>
      /// ScriptBase's fields go first and value last, which is the order readFields consumes them
      /// in. The local error stays SUCCESS and is returned only when every write succeeded.
      /// </summary>
      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = writer.WriteFloat(this.value)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      /// <summary>
      /// If BeginArray fails, this returns before readFields, so reset never runs and the object
      /// keeps its previous values. On success, error holds the SUCCESS from readFields and is
      /// returned after EndArray also succeeds.
      /// </summary>
      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// Resets first so that a read failing midway leaves defaults, not stale data, in the fields
      /// it did not reach. The cast to ScriptBase picks the base readFields; because this method is
      /// declared new, calling readFields on this without the cast would recurse into itself.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = reader.ReadFloat(ref this.value)) != MetaIoError.SUCCESS)
        {
          // Produces, for example, "Failed read 'Script_CritChanceTweakGuard.value', " followed by
          // the error. Concatenating the enum with a string calls its ToString, which appends the
          // member name.
          MetaHelper.LogError(string.Format("Failed read '{0}.value', ", (object) "Script_CritChanceTweakGuard") + (object) err3);
          return err3;
        }
        return error;
      }

      /// <summary>
      /// Counts only the fields this class declares. ScriptBase's fields are not included, even
      /// though they share the array that write opens with this number.
      /// </summary>
      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// reset runs before base.copyFrom, so the object is cleared and then overwritten. The field
      /// is a float, so no reference is shared with other afterwards.
      /// </summary>
      public void copyFrom(Script_CritChanceTweakGuard other)
      {
        this.reset();
        base.copyFrom(other);
        this.value = other.value;
      }
    }

    /// <summary>
    /// A one-float record with the same layout and methods as Script_CritChanceTweakGuard; only the
    /// class ID, name and log text differ.
    /// </summary>
    public class Script_SpeedTweakGuard : ScriptBase, IMetaStruct
    {
      /// <summary>
      /// Written after ScriptBase's fields, and set to 0.0f by reset and at the start of every
      /// readFields.
      /// </summary>
      public float value;

      public Script_SpeedTweakGuard()
      {
      }

      public uint CLASS_ID()
      {
        return 266704926U;
      }

      public new string CLASS_NAME()
      {
        return "Script_SpeedTweakGuard";
      }

      /// <summary>
      /// Must match the literal that CLASS_ID returns, because the two are independent constants.
      /// </summary>
      public static uint STATIC_CLASS_ID = 266704926U;

      public new void reset()
      {
        base.reset();
        this.value = 0.0f;
      }

      /// <summary>
      /// getFieldsCount yields 1, so BeginArray is told one element even though base.writeFields
      /// also writes into this array.
      /// </summary>
      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = writer.WriteFloat(this.value)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      /// <summary>
      /// A failed BeginArray returns before any field is reset. A failed EndArray is returned even
      /// though both base and value were already read and stored.
      /// </summary>
      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// The order, base then value, must match writeFields. If ReadFloat fails, the failure is
      /// logged and returned.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = reader.ReadFloat(ref this.value)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.value', ", (object) "Script_SpeedTweakGuard") + (object) err3);
          return err3;
        }
        return error;
      }

      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// Clears this object, copies ScriptBase's state, then copies value.
      /// </summary>
      public void copyFrom(Script_SpeedTweakGuard other)
      {
        this.reset();
        base.copyFrom(other);
        this.value = other.value;
      }
    }

    /// <summary>
    /// A two-float record. value and then freq_per_sec are serialized in that order after
    /// ScriptBase's fields.
    /// </summary>
    public class Script_HealGuard : ScriptBase, IMetaStruct
    {
      public float value;
      /// <summary>
      /// The second serialized float. Moving it before value in only one of writeFields or
      /// readFields would swap the two numbers on every load.
      /// </summary>
      public float freq_per_sec;

      public Script_HealGuard()
      {
      }

      public uint CLASS_ID()
      {
        return 166170146U;
      }

      public new string CLASS_NAME()
      {
        return "Script_HealGuard";
      }

      public static uint STATIC_CLASS_ID = 166170146U;

      /// <summary>
      /// base.reset runs first, then both floats drop to 0.0f, which is also the state readFields
      /// starts from.
      /// </summary>
      public new void reset()
      {
        base.reset();
        this.value = 0.0f;
        this.freq_per_sec = 0.0f;
      }

      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      /// <summary>
      /// Writes base, then value, then freq_per_sec. The first failing write returns, and later
      /// values are not written.
      /// </summary>
      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = writer.WriteFloat(this.value)) != MetaIoError.SUCCESS)
          return err;
        if ((err = writer.WriteFloat(this.freq_per_sec)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// If value reads but freq_per_sec fails, value keeps the number it read, freq_per_sec stays
      /// 0.0f from reset, and the log names the failed field, e.g. "Failed read
      /// 'Script_HealGuard.freq_per_sec', ".
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = reader.ReadFloat(ref this.value)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.value', ", (object) "Script_HealGuard") + (object) err3);
          return err3;
        }
        MetaIoError err4;
        if ((err4 = reader.ReadFloat(ref this.freq_per_sec)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.freq_per_sec', ", (object) "Script_HealGuard") + (object) err4);
          return err4;
        }
        return error;
      }

      /// <summary>
      /// Two fields of its own, so write calls BeginArray(2).
      /// </summary>
      public int getFieldsCount()
      {
        return 2;
      }

      /// <summary>
      /// Resets, copies the base part, then copies both floats. They are value types, so later
      /// changes to other do not reach this object.
      /// </summary>
      public void copyFrom(Script_HealGuard other)
      {
        this.reset();
        base.copyFrom(other);
        this.value = other.value;
        this.freq_per_sec = other.freq_per_sec;
      }
    }

    /// <summary>
    /// Another one-float record, differing from the other single-float records only in ID, name and
    /// log text.
    /// </summary>
    public class Script_MoveSpeedTweakGuard : ScriptBase, IMetaStruct
    {
      public float value;

      public Script_MoveSpeedTweakGuard()
      {
      }

      public uint CLASS_ID()
      {
        return 20987809U;
      }

      public new string CLASS_NAME()
      {
        return "Script_MoveSpeedTweakGuard";
      }

      public static uint STATIC_CLASS_ID = 20987809U;

      public new void reset()
      {
        base.reset();
        this.value = 0.0f;
      }

      /// <summary>
      /// Returns the first non-SUCCESS result among BeginArray and writeFields; otherwise returns
      /// whatever EndArray reports.
      /// </summary>
      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = writer.WriteFloat(this.value)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      /// <summary>
      /// Reads frame, fields and frame end in the same order write produced them. A failing step
      /// returns its own error code unchanged.
      /// </summary>
      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// Resetting before the base read means that when ScriptBase's part fails, value is already
      /// 0.0f, not a leftover from an earlier read.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = reader.ReadFloat(ref this.value)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.value', ", (object) "Script_MoveSpeedTweakGuard") + (object) err3);
          return err3;
        }
        return error;
      }

      /// <summary>
      /// One own field. ScriptBase's fields are not counted here.
      /// </summary>
      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// The order reset, base copy, then value matches the other copyFrom methods in this file.
      /// </summary>
      public void copyFrom(Script_MoveSpeedTweakGuard other)
      {
        this.reset();
        base.copyFrom(other);
        this.value = other.value;
      }
    }

    /// <summary>
    /// One-float record with the shared single-float layout: ScriptBase's fields, then value.
    /// </summary>
    public class Script_AttackTweakGuard : ScriptBase, IMetaStruct
    {
      public float value;

      public Script_AttackTweakGuard()
      {
      }

      public uint CLASS_ID()
      {
        return 232966269U;
      }

      public new string CLASS_NAME()
      {
        return "Script_AttackTweakGuard";
      }

      public static uint STATIC_CLASS_ID = 232966269U;

      /// <summary>
      /// Restores value to 0.0f after base.reset. readFields relies on this to clear the object
      /// before reading.
      /// </summary>
      public new void reset()
      {
        base.reset();
        this.value = 0.0f;
      }

      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      /// <summary>
      /// Serializes ScriptBase's part before value. readFields reads in that same order, which is
      /// what keeps the positions aligned.
      /// </summary>
      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = writer.WriteFloat(this.value)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// Casting to ScriptBase selects the base implementation; without the cast this call would
      /// re-enter this method.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = reader.ReadFloat(ref this.value)) != MetaIoError.SUCCESS)
        {
          // The logged text carries the class and field name, e.g. "Failed read
          // 'Script_AttackTweakGuard.value', " plus the error name.
          MetaHelper.LogError(string.Format("Failed read '{0}.value', ", (object) "Script_AttackTweakGuard") + (object) err3);
          return err3;
        }
        return error;
      }

      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// Copies after a reset, so nothing from this object's earlier state survives.
      /// </summary>
      public void copyFrom(Script_AttackTweakGuard other)
      {
        this.reset();
        base.copyFrom(other);
        this.value = other.value;
      }
    }

    /// <summary>
    /// One-float record using the same serialization sequence as the other single-float records,
    /// with its own ID and name.
    /// </summary>
    public class Script_DefenseTweakGuard : ScriptBase, IMetaStruct
    {
      public float value;

      public Script_DefenseTweakGuard()
      {
      }

      public uint CLASS_ID()
      {
        return 192671086U;
      }

      public new string CLASS_NAME()
      {
        return "Script_DefenseTweakGuard";
      }

      public static uint STATIC_CLASS_ID = 192671086U;

      /// <summary>
      /// Clears the base part, then sets value to 0.0f.
      /// </summary>
      public new void reset()
      {
        base.reset();
        this.value = 0.0f;
      }

      /// <summary>
      /// On success, the array holds ScriptBase's fields followed by value, although BeginArray was
      /// given only 1.
      /// </summary>
      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = writer.WriteFloat(this.value)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// If ReadFloat fails, value is left at the 0.0f set by reset, and the error is logged with
      /// the field name and returned.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = reader.ReadFloat(ref this.value)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.value', ", (object) "Script_DefenseTweakGuard") + (object) err3);
          return err3;
        }
        return error;
      }

      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// reset, then base.copyFrom, then value; other must be non-null, because other.value is read
      /// directly.
      /// </summary>
      public void copyFrom(Script_DefenseTweakGuard other)
      {
        this.reset();
        base.copyFrom(other);
        this.value = other.value;
      }
    }

    /// <summary>
    /// A record whose single field is a nested ConfUnitFlags structure rather than a primitive. Its
    /// serialization is handed to that object's own write and read.
    /// </summary>
    public class Script_ChangeFlags : ScriptBase, IMetaStruct
    {
      /// <summary>
      /// Created at construction. reset recreates it if a caller has set it to null, so readFields
      /// and copyFrom always have an instance to fill.
      /// </summary>
      public ConfUnitFlags flags = new ConfUnitFlags();

      public Script_ChangeFlags()
      {
      }

      public uint CLASS_ID()
      {
        return 44498724U;
      }

      public new string CLASS_NAME()
      {
        return "Script_ChangeFlags";
      }

      public static uint STATIC_CLASS_ID = 44498724U;

      /// <summary>
      /// When flags is not null, the same instance is kept and reset in place rather than replaced,
      /// so any other holder of that reference sees the cleared state too.
      /// </summary>
      public new void reset()
      {
        base.reset();
        if (this.flags == null)
          this.flags = new ConfUnitFlags();
        this.flags.reset();
      }

      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      /// <summary>
      /// Unlike reset, this does not recreate a null flags, so flags must be non-null when writing.
      /// It writes through flags.write, which readFields pairs with flags.read.
      /// </summary>
      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = this.flags.write(writer)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// reset guarantees flags is non-null before flags.read runs. A failure inside flags.read is
      /// logged under the name "flags" and returned.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = this.flags.read(reader)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.flags', ", (object) "Script_ChangeFlags") + (object) err3);
          return err3;
        }
        return error;
      }

      /// <summary>
      /// Counts flags as one field, however many values ConfUnitFlags writes for itself.
      /// </summary>
      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// Copies into the existing flags instance through its copyFrom instead of assigning
      /// other.flags, so the two records keep distinct ConfUnitFlags instances.
      /// </summary>
      public void copyFrom(Script_ChangeFlags other)
      {
        this.reset();
        base.copyFrom(other);
        this.flags.copyFrom(other.flags);
      }
    }

    /// <summary>
    /// Same field, layout and methods as Script_ChangeFlags; only the class ID, name and log text
    /// differ.
    /// </summary>
    public class Script_ChangeFlagsTemp : ScriptBase, IMetaStruct
    {
      public ConfUnitFlags flags = new ConfUnitFlags();

      public Script_ChangeFlagsTemp()
      {
      }

      public uint CLASS_ID()
      {
        return 217436023U;
      }

      public new string CLASS_NAME()
      {
        return "Script_ChangeFlagsTemp";
      }

      public static uint STATIC_CLASS_ID = 217436023U;

      /// <summary>
      /// Keeps an existing flags instance and resets it in place, creating a new one only when
      /// flags is null.
      /// </summary>
      public new void reset()
      {
        base.reset();
        if (this.flags == null)
          this.flags = new ConfUnitFlags();
        this.flags.reset();
      }

      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      /// <summary>
      /// flags is written after ScriptBase's fields through its own write; flags must be non-null
      /// here.
      /// </summary>
      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = this.flags.write(writer)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// reset runs before the base read, so flags exists and is cleared by the time flags.read
      /// fills it.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = this.flags.read(reader)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.flags', ", (object) "Script_ChangeFlagsTemp") + (object) err3);
          return err3;
        }
        return error;
      }

      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// Fills this record's own flags object from other.flags rather than sharing the reference.
      /// </summary>
      public void copyFrom(Script_ChangeFlagsTemp other)
      {
        this.reset();
        base.copyFrom(other);
        this.flags.copyFrom(other.flags);
      }
    }

    /// <summary>
    /// Another ConfUnitFlags record, structurally identical to Script_ChangeFlags apart from ID,
    /// name and log text.
    /// </summary>
    public class Script_ChangeFlagsGuard : ScriptBase, IMetaStruct
    {
      public ConfUnitFlags flags = new ConfUnitFlags();

      public Script_ChangeFlagsGuard()
      {
      }

      public uint CLASS_ID()
      {
        return 169179831U;
      }

      public new string CLASS_NAME()
      {
        return "Script_ChangeFlagsGuard";
      }

      public static uint STATIC_CLASS_ID = 169179831U;

      /// <summary>
      /// The null check lets reset recover a flags field that a caller set to null; every later
      /// method uses flags without checking.
      /// </summary>
      public new void reset()
      {
        base.reset();
        if (this.flags == null)
          this.flags = new ConfUnitFlags();
        this.flags.reset();
      }

      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      /// <summary>
      /// Base fields, then the nested flags structure, matching the order readFields uses.
      /// </summary>
      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = this.flags.write(writer)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// On a flags.read failure, whatever flags.read left in the object remains, and the error is
      /// logged and returned.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = this.flags.read(reader)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.flags', ", (object) "Script_ChangeFlagsGuard") + (object) err3);
          return err3;
        }
        return error;
      }

      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// flags is guaranteed non-null by reset before copyFrom is called on it.
      /// </summary>
      public void copyFrom(Script_ChangeFlagsGuard other)
      {
        this.reset();
        base.copyFrom(other);
        this.flags.copyFrom(other.flags);
      }
    }

    /// <summary>
    /// A record holding a single ConfUnitFlags, with the same serialization sequence as the other
    /// flags records.
    /// </summary>
    public class Script_CheckFlags : ScriptBase, IMetaStruct
    {
      public ConfUnitFlags flags = new ConfUnitFlags();

      public Script_CheckFlags()
      {
      }

      public uint CLASS_ID()
      {
        return 83008254U;
      }

      public new string CLASS_NAME()
      {
        return "Script_CheckFlags";
      }

      public static uint STATIC_CLASS_ID = 83008254U;

      /// <summary>
      /// Resets the base part, then either creates or clears flags.
      /// </summary>
      public new void reset()
      {
        base.reset();
        if (this.flags == null)
          this.flags = new ConfUnitFlags();
        this.flags.reset();
      }

      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      /// <summary>
      /// Delegates the nested structure to flags.write after ScriptBase's fields. A null flags here
      /// would fail on the call.
      /// </summary>
      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = this.flags.write(writer)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// Order is reset, base fields, then flags. This must stay the mirror of writeFields.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = this.flags.read(reader)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.flags', ", (object) "Script_CheckFlags") + (object) err3);
          return err3;
        }
        return error;
      }

      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// Copies the flag contents into this object's own instance.
      /// </summary>
      public void copyFrom(Script_CheckFlags other)
      {
        this.reset();
        base.copyFrom(other);
        this.flags.copyFrom(other.flags);
      }
    }

    /// <summary>
    /// One-float record following the shared single-float layout, with its own ID and name.
    /// </summary>
    public class Script_APSTweakGuard : ScriptBase, IMetaStruct
    {
      public float value;

      public Script_APSTweakGuard()
      {
      }

      public uint CLASS_ID()
      {
        return 128410287U;
      }

      public new string CLASS_NAME()
      {
        return "Script_APSTweakGuard";
      }

      public static uint STATIC_CLASS_ID = 128410287U;

      /// <summary>
      /// Zeroes value after the base reset.
      /// </summary>
      public new void reset()
      {
        base.reset();
        this.value = 0.0f;
      }

      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      /// <summary>
      /// Writes ScriptBase's part, then value. The first failure is returned and the rest is
      /// skipped.
      /// </summary>
      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = writer.WriteFloat(this.value)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// The reset at the start means that a ReadFloat failure leaves value at 0.0f.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = reader.ReadFloat(ref this.value)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.value', ", (object) "Script_APSTweakGuard") + (object) err3);
          return err3;
        }
        return error;
      }

      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// Reset, then base copy, then value.
      /// </summary>
      public void copyFrom(Script_APSTweakGuard other)
      {
        this.reset();
        base.copyFrom(other);
        this.value = other.value;
      }
    }

    /// <summary>
    /// Holds a string action and a float aps, serialized in that order after ScriptBase's fields.
    /// </summary>
    public class Script_APSGuard : ScriptBase, IMetaStruct
    {
      /// <summary>
      /// Starts as string.Empty, and reset restores string.Empty rather than null. ReadString
      /// replaces it through its ref argument.
      /// </summary>
      public string action = string.Empty;
      public float aps;

      public Script_APSGuard()
      {
      }

      public uint CLASS_ID()
      {
        return 263904246U;
      }

      public new string CLASS_NAME()
      {
        return "Script_APSGuard";
      }

      public static uint STATIC_CLASS_ID = 263904246U;

      /// <summary>
      /// Returns both fields to their construction defaults: an empty action and 0.0f.
      /// </summary>
      public new void reset()
      {
        base.reset();
        this.action = string.Empty;
        this.aps = 0.0f;
      }

      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      /// <summary>
      /// Writes action before aps. Swapping them in only one of writeFields or readFields would
      /// make the reader expect a string where a float is stored.
      /// </summary>
      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = writer.WriteString(this.action)) != MetaIoError.SUCCESS)
          return err;
        if ((err = writer.WriteFloat(this.aps)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// If ReadString fails, aps remains 0.0f from reset. If ReadFloat fails, action keeps the
      /// string already read.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = reader.ReadString(ref this.action)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.action', ", (object) "Script_APSGuard") + (object) err3);
          return err3;
        }
        MetaIoError err4;
        if ((err4 = reader.ReadFloat(ref this.aps)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.aps', ", (object) "Script_APSGuard") + (object) err4);
          return err4;
        }
        return error;
      }

      /// <summary>
      /// Two own fields, action and aps, so write calls BeginArray(2).
      /// </summary>
      public int getFieldsCount()
      {
        return 2;
      }

      /// <summary>
      /// Strings are immutable in C#, so assigning other.action shares a value that neither record
      /// can change in place.
      /// </summary>
      public void copyFrom(Script_APSGuard other)
      {
        this.reset();
        base.copyFrom(other);
        this.action = other.action;
        this.aps = other.aps;
      }
    }

    /// <summary>
    /// Carries no data of its own. All serialized state comes from ScriptBase, and the class
    /// contributes only its ID and name.
    /// </summary>
    public class Script_APSResetLeftover : ScriptBase, IMetaStruct
    {
      public Script_APSResetLeftover()
      {
      }

      public uint CLASS_ID()
      {
        return 117844731U;
      }

      public new string CLASS_NAME()
      {
        return "Script_APSResetLeftover";
      }

      public static uint STATIC_CLASS_ID = 117844731U;

      /// <summary>
      /// Hides ScriptBase.reset but does nothing beyond calling it.
      /// </summary>
      public new void reset()
      {
        base.reset();
      }

      /// <summary>
      /// Still frames the output as an array, opened with BeginArray(0) from getFieldsCount, around
      /// whatever ScriptBase writes.
      /// </summary>
      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// Resets and reads only ScriptBase's part, since no subclass field follows.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        return error;
      }

      /// <summary>
      /// Zero, because the class declares no fields.
      /// </summary>
      public int getFieldsCount()
      {
        return 0;
      }

      /// <summary>
      /// Copies only the ScriptBase state.
      /// </summary>
      public void copyFrom(Script_APSResetLeftover other)
      {
        this.reset();
        base.copyFrom(other);
      }
    }

    /// <summary>
    /// A second field-less record, identical in structure to Script_APSResetLeftover apart from its
    /// ID and name.
    /// </summary>
    public class Script_APSWaitLeftover : ScriptBase, IMetaStruct
    {
      public Script_APSWaitLeftover()
      {
      }

      public uint CLASS_ID()
      {
        return 198144593U;
      }

      public new string CLASS_NAME()
      {
        return "Script_APSWaitLeftover";
      }

      public static uint STATIC_CLASS_ID = 198144593U;

      public new void reset()
      {
        base.reset();
      }

      /// <summary>
      /// Opens an array with BeginArray(0), lets ScriptBase write its part, then closes the array.
      /// </summary>
      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// Nothing beyond ScriptBase is read; a failure there is returned as is.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        return error;
      }

      public int getFieldsCount()
      {
        return 0;
      }

      /// <summary>
      /// Only ScriptBase's state is copied.
      /// </summary>
      public void copyFrom(Script_APSWaitLeftover other)
      {
        this.reset();
        base.copyFrom(other);
      }
    }

    /// <summary>
    /// A record whose one field is a nested ProtoWeapon, serialized through that object's own write
    /// and read.
    /// </summary>
    public class Script_SetDefaultWeaponTemp : ScriptBase, IMetaStruct
    {
      /// <summary>
      /// Created at construction and recreated by reset if set to null. writeFields uses it without
      /// a null check.
      /// </summary>
      public ProtoWeapon weapon = new ProtoWeapon();

      public Script_SetDefaultWeaponTemp()
      {
      }

      public uint CLASS_ID()
      {
        return 184713133U;
      }

      public new string CLASS_NAME()
      {
        return "Script_SetDefaultWeaponTemp";
      }

      public static uint STATIC_CLASS_ID = 184713133U;

      /// <summary>
      /// Reuses a non-null weapon and resets it in place, so other holders of the same ProtoWeapon
      /// see it cleared.
      /// </summary>
      public new void reset()
      {
        base.reset();
        if (this.weapon == null)
          this.weapon = new ProtoWeapon();
        this.weapon.reset();
      }

      public MetaIoError write(IDataWriter writer)
      {
        MetaIoError err = writer.BeginArray(this.getFieldsCount());
        if (err != MetaIoError.SUCCESS)
          return err;
        MetaIoError error = this.writeFields(writer);
        if (error != MetaIoError.SUCCESS)
          return error;
        return writer.EndArray();
      }

      /// <summary>
      /// ScriptBase's fields come first, then the whole weapon through weapon.write, which
      /// readFields pairs with weapon.read.
      /// </summary>
      public new MetaIoError writeFields(IDataWriter writer)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        MetaIoError err;
        if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
          return err;
        if ((err = this.weapon.write(writer)) != MetaIoError.SUCCESS)
          return err;
        return error;
      }

      public MetaIoError read(IDataReader reader)
      {
        MetaIoError error;
        MetaIoError err = error = reader.BeginArray();
        if (err != MetaIoError.SUCCESS)
          return error;
        error = this.readFields(reader);
        if (error != MetaIoError.SUCCESS)
          return error;
        MetaIoError metaIoError = reader.EndArray();
        if (metaIoError != MetaIoError.SUCCESS)
          return metaIoError;
        return error;
      }

      /// <summary>
      /// reset guarantees weapon exists before weapon.read fills it. A failure is logged under the
      /// name "weapon" and returned.
      /// </summary>
      public new MetaIoError readFields(IDataReader reader)
      {
        MetaIoError error = MetaIoError.SUCCESS;
        this.reset();
        MetaIoError err2;
        if ((err2 = ((ScriptBase) this).readFields(reader)) != MetaIoError.SUCCESS)
          return err2;
        MetaIoError err3;
        if ((err3 = this.weapon.read(reader)) != MetaIoError.SUCCESS)
        {
          MetaHelper.LogError(string.Format("Failed read '{0}.weapon', ", (object) "Script_SetDefaultWeaponTemp") + (object) err3);
          return err3;
        }
        return error;
      }

      /// <summary>
      /// The weapon counts as one field, however many values ProtoWeapon writes for itself.
      /// </summary>
      public int getFieldsCount()
      {
        return 1;
      }

      /// <summary>
      /// Copies into this record's own ProtoWeapon through copyFrom, so the two records do not
      /// share a weapon instance.
      /// </summary>
      public void copyFrom(Script_SetDefaultWeaponTemp other)
      {
        this.reset();
        base.copyFrom(other);
        this.weapon.copyFrom(other.weapon);
      }
    }
    #endregion
}
