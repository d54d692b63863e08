/*
 * Serializes a script step with an action name, an EnumAnimMode and a trigger string, after the
 * ScriptBase fields. write and read frame the data as an array whose header count comes from
 * getFieldsCount. writeFields and readFields handle the fields in the order action, mode, trigger,
 * and the two must keep that order identical. copyFrom rebuilds the instance from another one,
 * resetting it first.
 */
using msgpack;

namespace game {
  public class Script_PlayAnim : ScriptBase, IMetaStruct {
    public new static uint STATIC_CLASS_ID = 53796561;
    public new uint CLASS_ID() {
      return STATIC_CLASS_ID;
    }

    public new string CLASS_NAME() {
      return "Script_PlayAnim";
    }

    public string action = string.Empty;
    public EnumAnimMode mode;
    public string trigger = string.Empty;

    public new void reset() {
      base.reset();
      action = string.Empty;
      // The mode field has no initializer, so before reset runs it holds the enum's zero value;
      // reset sets ONCE.
      mode = EnumAnimMode.ONCE;
      trigger = string.Empty;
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
      if ((err = writer.WriteString(action)) != MetaIoError.SUCCESS) {
        return err;
      }
      // The enum goes on the wire as its value cast to int through WriteI32, so renumbering
      // EnumAnimMode members changes what stored data means.
      if((err = writer.WriteI32((int)mode)) != MetaIoError.SUCCESS) {
        return err;
      }

      if ((err = writer.WriteString(trigger)) != MetaIoError.SUCCESS) {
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
      if ((err = reader.ReadString(ref action)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_PlayAnim.action', " + err);
        return err;
      }
      {
        // The value is read into a local int and cast afterwards, because ReadI32 takes an int by
        // ref. The cast does no range check, so a number matching no member is kept as is.
        int v = 0;
        if((err = reader.ReadI32(ref v)) != MetaIoError.SUCCESS) {
          MetaHelper.LogError("Failed read 'Script_PlayAnim.mode', " + err);
          return err;
        }
        mode = (EnumAnimMode)v;
      }
      if ((err = reader.ReadString(ref trigger)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_PlayAnim.trigger', " + err);
        return err;
      }
      return err;
    }

    public int getFieldsCount() {
      return 3;
    }

    public void copyFrom(Script_PlayAnim other) {
      reset();
      base.copyFrom(other);
      action = other.action;
      mode = other.mode;
      trigger = other.trigger;
    }
  }
}
