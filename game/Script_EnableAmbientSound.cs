/*
 * Round-trips one unsigned value, enable, on a ScriptBase script step through IDataWriter and
 * IDataReader. write wraps writeFields between BeginArray and EndArray, and read unwraps it
 * through readFields. In both, the ScriptBase fields go first and enable goes last, so the two
 * orders must stay matched. Any non-success MetaIoError ends the call at once.
 */
using msgpack;

namespace game {
  public class Script_EnableAmbientSound : ScriptBase, IMetaStruct {
    public new static uint STATIC_CLASS_ID = 26328608;
    public new uint CLASS_ID() {
      return STATIC_CLASS_ID;
    }

    public new string CLASS_NAME() {
      return "Script_EnableAmbientSound";
    }

    /// <summary>
    /// Stored as a full uint and written with WriteU32, so any value round-trips, not only 0 and 1;
    /// reset returns it to 0.
    /// </summary>
    public uint enable;

    public new void reset() {
      base.reset();
      enable = (uint)0;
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
      if ((err = writer.WriteU32(enable)) != MetaIoError.SUCCESS) {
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
      // A failure here is logged with the field name before it is returned, while an error from
      // base.readFields is passed up without a log at this level.
      if ((err = reader.ReadU32(ref enable)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_EnableAmbientSound.enable', " + err);
        return err;
      }
      return err;
    }

    public int getFieldsCount() {
      return 1;
    }

    public void copyFrom(Script_EnableAmbientSound other) {
      reset();
      base.copyFrom(other);
      enable = other.enable;
    }
  }
}
