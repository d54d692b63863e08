/*
 * Serializes a script step with one float, value, after the ScriptBase fields, framed as one array
 * by write and read. reset sets value to 0, which matches its implicit default. readFields calls
 * reset first, and copyFrom copies the float directly after reset and the base copy.
 */
namespace game {
public class Script_SetFriendTimer : ScriptBase
	, IMetaStruct {

	public Script_SetFriendTimer() {
	}

	public static uint STATIC_CLASS_ID = 224238276;

	public uint CLASS_ID() { return 224238276; }
	public string CLASS_NAME() { return "Script_SetFriendTimer"; }

	public float value;

	// Write
	public void reset() {
		base.reset();
		value = 0;
	}
	public MetaIoError write(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		if ((err = writer.BeginArray(getFieldsCount())) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writeFields(writer)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}
	public MetaIoError writeFields(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		// Written with WriteFloat, so readFields must read this slot with ReadFloat; a value type
		// of another width would put the reader out of step with the data.
		if ((err = writer.WriteFloat(value)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		return err;
	}

	// Read
	public MetaIoError read(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}
	public MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		// Clearing first means that, if base.readFields fails, value is 0 rather than left over
		// from a previous read.
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = reader.ReadFloat(ref value)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_SetFriendTimer.value', " + err.ToString());
			return err;
		}
		return err;
	}
	public int getFieldsCount() {
		return 1;
	}
	public void copyFrom(Script_SetFriendTimer other) {
		reset();
		base.copyFrom(other);
		value = other.value;
	}
}

}
