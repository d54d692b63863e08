/*
 * Serializes a script step that stops a sound, holding a clip source enum and a ConfSound after
 * the ScriptBase fields. write and read frame the data. writeFields and readFields handle source
 * and then sound, and the two must share that order.
 */
using msgpack;

namespace game {
  public class Script_SoundStop : ScriptBase, IMetaStruct {
    public new static uint STATIC_CLASS_ID = 76032860;
    public new uint CLASS_ID() {
      return STATIC_CLASS_ID;
    }

    public new string CLASS_NAME() {
      return "Script_SoundStop";
    }

    /// <summary>
    /// The field has no initializer, so until reset runs, source holds the enum's zero value; reset
    /// sets SELF.
    /// </summary>
    public EnumClipSource source;
    public ConfSound sound = new ConfSound();

    public new void reset() {
      base.reset();
      source = EnumClipSource.SELF;
      // The null check lets reset recover a sound field that was set to null; otherwise the same
      // object is reset in place.
      if(sound == null) sound = new ConfSound();
      sound.reset();
    }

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
      if((err = writer.WriteI32((int)source)) != MetaIoError.SUCCESS) {
        return err;
      }

      if((err = sound.write(writer)) != MetaIoError.SUCCESS) {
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
      reset();
      if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
        return err;
      }
      {
        // The value is read into a local int because ReadI32 takes an int by ref. The cast to
        // EnumClipSource keeps any number, whether or not it matches a member.
        int v = 0;
        if((err = reader.ReadI32(ref v)) != MetaIoError.SUCCESS) {
          MetaHelper.LogError("Failed read 'Script_SoundStop.source', " + err);
          return err;
        }
        source = (EnumClipSource)v;
      }

      if((err = sound.read(reader)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_SoundStop.sound', " + err);
        return err;
      }
      return err;
    }

    /// <summary>
    /// Two fields: source and sound; write passes this count to BeginArray.
    /// </summary>
    public int getFieldsCount() {
      return 2;
    }

    public void copyFrom(Script_SoundStop other) {
      reset();
      base.copyFrom(other);
      source = other.source;
      // Copies into this instance's own ConfSound instead of taking other's reference.
      sound.copyFrom(other.sound);
    }
  }
}
