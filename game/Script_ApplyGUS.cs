/*
 * Keeps a script step with a string path and an unsigned invert value on top of the ScriptBase
 * fields, and moves it to and from an IDataWriter or IDataReader as one array. write and read wrap
 * writeFields and readFields in BeginArray and EndArray. The field helpers handle the base fields
 * first, then path, then invert, and return the first result that is not SUCCESS. readFields and
 * copyFrom both begin with reset, so any field a failed read never reaches keeps its default.
 */
namespace game {
public class Script_ApplyGUS : ScriptBase
	, IMetaStruct {

	public Script_ApplyGUS() {
	}

	public static uint STATIC_CLASS_ID = 54532455;

	/// <summary>
	/// Returns the same literal as STATIC_CLASS_ID instead of reading that public field, so the two
	/// must be changed together.
	/// </summary>
	public uint CLASS_ID() { return 54532455; }
	public string CLASS_NAME() { return "Script_ApplyGUS"; }

	public string path = string.Empty;
	public uint invert;

	// Write
	public void reset() {
		base.reset();
		path = string.Empty;
		invert = 0;
	}
	public MetaIoError write(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		// getFieldsCount() supplies 2, the number of fields declared in this class;
		// base.writeFields then adds its own values inside the same array.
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
		if ((err = writer.WriteString(path)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = writer.WriteU32(invert)) != MetaIoError.SUCCESS)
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
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		// Fields are read in the same order writeFields wrote them; reading invert before path
		// would take each value from the other's slot.
		if ((err = reader.ReadString(ref path)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_ApplyGUS.path', " + err.ToString());
			return err;
		}
		if ((err = reader.ReadU32(ref invert)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_ApplyGUS.invert', " + err.ToString());
			return err;
		}
		return err;
	}
	public int getFieldsCount() {
		return 2;
	}
	public void copyFrom(Script_ApplyGUS other) {
		reset();
		base.copyFrom(other);
		path = ((other.path));
		invert = ((other.invert));
	}
}

}
