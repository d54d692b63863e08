/*
 * Serializes a script step that names a layer and holds two floats, weight and time, after the
 * ScriptBase fields. write and read add the array framing. writeFields and readFields handle
 * layer, weight and time in that order, and the reader must match it. Every call returns the first
 * non-success MetaIoError without going further.
 */
using msgpack;

namespace game {
  public class Script_SetAnimLayerWeight : ScriptBase, IMetaStruct {
    public new static uint STATIC_CLASS_ID = 151776422;
    public new uint CLASS_ID() {
      return STATIC_CLASS_ID;
    }

    public new string CLASS_NAME() {
      return "Script_SetAnimLayerWeight";
    }

    public string layer = string.Empty;
    /// <summary>
    /// weight and time have no initializer and start at 0, the same value reset gives them.
    /// </summary>
    public float weight;
    public float time;

    public new void reset() {
      base.reset();
      layer = string.Empty;
      weight = 0f;
      time = 0f;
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
      if ((err = writer.WriteString(layer)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = writer.WriteFloat(weight)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = writer.WriteFloat(time)) != MetaIoError.SUCCESS) {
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
      // reset first sets layer to empty and both floats to 0, so if the layer read fails the
      // floats stay 0 rather than keeping earlier values.
      reset();
      if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = reader.ReadString(ref layer)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_SetAnimLayerWeight.layer', " + err);
        return err;
      }
      if((err = reader.ReadFloat(ref weight)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_SetAnimLayerWeight.weight', " + err);
        return err;
      }

      if((err = reader.ReadFloat(ref time)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_SetAnimLayerWeight.time', " + err);
        return err;
      }
      return err;
    }

    /// <summary>
    /// Three fields: layer, weight and time; write passes this count to BeginArray.
    /// </summary>
    public int getFieldsCount() {
      return 3;
    }

    public void copyFrom(Script_SetAnimLayerWeight other) {
      // Fields are copied after reset and base.copyFrom, so every field of this class ends up
      // equal to other's. The string is shared, which is enough because strings are immutable.
      reset();
      base.copyFrom(other);
      layer = other.layer;
      weight = other.weight;
      time = other.time;
    }
  }
}
