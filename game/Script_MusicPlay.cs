/*
 * Carries one string, clip, on a ScriptBase script step and moves it through IDataWriter and
 * IDataReader as a small array. write and read only add the array framing. writeFields and
 * readFields do the field work, with the ScriptBase fields first and clip after them.
 */
using msgpack;

namespace game {
  public class Script_MusicPlay : ScriptBase, IMetaStruct {
    public new static uint STATIC_CLASS_ID = 115052226;
    public new uint CLASS_ID() {
      return STATIC_CLASS_ID;
    }

    public new string CLASS_NAME() {
      return "Script_MusicPlay";
    }

    /// <summary>
    /// Starts as string.Empty, not null, and reset restores that, so a freshly built or reset
    /// instance hands WriteString an empty string rather than null.
    /// </summary>
    public string clip = string.Empty;

    public new void reset() {
      base.reset();
      clip = string.Empty;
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
      if ((err = writer.WriteString(clip)) != MetaIoError.SUCCESS) {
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
      // The reader fills clip directly through ref; a failed read is logged with the field name
      // and its error code before returning.
      if ((err = reader.ReadString(ref clip)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_MusicPlay.clip', " + err);
        return err;
      }
      return err;
    }

    public int getFieldsCount() {
      return 1;
    }

    public void copyFrom(Script_MusicPlay other) {
      reset();
      base.copyFrom(other);
      // Strings are immutable, so sharing the reference with other is enough to copy the value.
      clip = other.clip;
    }
  }
}
