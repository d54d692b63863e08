/*
 * Serializes a script step that holds one unsigned value, wait, after the fields ScriptBase
 * handles, reading and writing it through IDataWriter and IDataReader. write opens an array sized
 * by getFieldsCount, lets writeFields emit the base fields and then wait, and closes the array.
 * read mirrors this through readFields, which resets first. Each step returns the first
 * non-success MetaIoError at once.
 */
using msgpack;

namespace game {
  public class Script_CancelAnim : ScriptBase, IMetaStruct {
    public new static uint STATIC_CLASS_ID = 164120085;
    /// <summary>
    /// The new modifier hides the ScriptBase member instead of overriding it, so this value is
    /// returned only when the call is made through a Script_CancelAnim reference.
    /// </summary>
    public new uint CLASS_ID() {
      return STATIC_CLASS_ID;
    }

    public new string CLASS_NAME() {
      return "Script_CancelAnim";
    }

    public uint wait = 1;

    public new void reset() {
      base.reset();
      wait = (uint)1;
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
      if ((err = writer.WriteU32(wait)) != MetaIoError.SUCCESS) {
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
      // Resetting first means a read that fails partway leaves wait at its default of 1 rather
      // than at an earlier value.
      reset();
      if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
        return err;
      }
      if ((err = reader.ReadU32(ref wait)) != MetaIoError.SUCCESS) {
        MetaHelper.LogError("Failed read 'Script_CancelAnim.wait', " + err);
        return err;
      }
      return err;
    }

    public int getFieldsCount() {
      return 1;
    }

    public void copyFrom(Script_CancelAnim other) {
      reset();
      base.copyFrom(other);
      wait = other.wait;
    }
  }
}
