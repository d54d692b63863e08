/*
 * Serializes a script step that plays a sound. After the ScriptBase fields it holds a clip source
 * enum, a position, a ConfSound and an unsigned loop value. write and read frame the data, while
 * writeFields and readFields handle source, pos, sound and loop in that order, with pos and sound
 * using their own write and read. reset restores the defaults and runs first in readFields and
 * copyFrom.
 */
using msgpack;

namespace game {
  public class Script_SoundPlay : ScriptBase, IMetaStruct {
    public new static uint STATIC_CLASS_ID = 56091472;
    public new uint CLASS_ID() {
      return STATIC_CLASS_ID;
    }

    public new string CLASS_NAME() {
      return "Script_SoundPlay";
    }

    public EnumClipSource source;
    public ConfPosition pos = new ConfPosition();
    public ConfSound sound = new ConfSound();
    public uint loop;

    /// <summary>
    /// pos is replaced by a new ConfPosition, but sound is kept and reset in place unless it is
    /// null, so a reference to sound held elsewhere sees the reset.
    /// </summary>
    public new void reset() {
      base.reset();
      // GLOB is the reset default here, whereas Script_SoundStop resets its source to SELF.
      source = EnumClipSource.GLOB;
      pos = new ConfPosition();
      pos.reset();
      if(sound == null) sound = new ConfSound();
      sound.reset();
      loop = (uint)0;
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

      // The source enum goes out as its int value and is read back by casting that int without a
      // range check.
      if((err = writer.WriteI32((int)source)) != MetaIoError.SUCCESS) {
        return err;
      }
      if((err = pos.write(writer)) != MetaIoError.SUCCESS) {
        return err;
      }
      if((err = sound.write(writer)) != MetaIoError.SUCCESS) {
        return err;
      }

      if((err = writer.WriteU32(loop)) != MetaIoError.SUCCESS) {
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
        int v = 0;
        if((err = reader.ReadI32(ref v)) != MetaIoError.SUCCESS) {
          MetaHelper.LogError("Failed read 'Script_SoundPlay.source', " + err);
          return err;
        }
        source = (EnumClipSource)v;
      }
      if((err = pos.read(reader)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_SoundPlay.pos', " + err);
        return err;
      }

      // sound.read fills in place the ConfSound object that reset kept.
      if((err = sound.read(reader)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_SoundPlay.sound', " + err);
        return err;
      }

      if((err = reader.ReadU32(ref loop)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_SoundPlay.loop', " + err);
        return err;
      }
      return err;
    }

    public int getFieldsCount() {
      return 4;
    }

    public void copyFrom(Script_SoundPlay other) {
      reset();
      base.copyFrom(other);
      source = other.source;
      // pos and sound are copied from other's objects through their own copyFrom, so this instance
      // keeps its own objects rather than other's references.
      pos.copyFrom(other.pos);
      sound.copyFrom(other.sound);
      loop = other.loop;
    }
  }
}
