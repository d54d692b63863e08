/*
 * Serializes a script step of two ConfVarName fields, var_path and var_idx, which follow the
 * ScriptBase fields within one array. write and read add BeginArray and EndArray around
 * writeFields and readFields. Those helpers go base first, then var_path, then var_idx, and return
 * the first result that is not SUCCESS, unchanged. reset reuses the existing instances and creates
 * new ones only for null fields.
 */
namespace game {
public class Script_PatrolNextPosIdx : ScriptBase
	, IMetaStruct {

	public Script_PatrolNextPosIdx() {
	}

	public static uint STATIC_CLASS_ID = 66456146;

	public uint CLASS_ID() { return 66456146; }
	public string CLASS_NAME() { return "Script_PatrolNextPosIdx"; }

	public ConfVarName var_path = new ConfVarName();
	public ConfVarName var_idx = new ConfVarName();

	// Write
	public void reset() {
		base.reset();
		if (var_path == null)
		{
			var_path = new ConfVarName();
		}
		var_path.reset();
		if (var_idx == null)
		{
			var_idx = new ConfVarName();
		}
		var_idx.reset();
	}
	public MetaIoError write(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		// getFieldsCount() supplies 2 here, the number of fields declared in this class.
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
		if ((err = var_path.write(writer)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = var_idx.write(writer)) != MetaIoError.SUCCESS)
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
		// reset runs before anything is read, so a failed read leaves every field not yet reached
		// at its default instead of data from an earlier read.
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = var_path.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_PatrolNextPosIdx.var_path', " + err.ToString());
			return err;
		}
		if ((err = var_idx.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_PatrolNextPosIdx.var_idx', " + err.ToString());
			return err;
		}
		return err;
	}
	public int getFieldsCount() {
		return 2;
	}
	public void copyFrom(Script_PatrolNextPosIdx other) {
		// reset first makes sure both fields are non-null, so the copyFrom calls below always have
		// an instance to copy into.
		reset();
		base.copyFrom(other);
		var_path.copyFrom(other.var_path);
		var_idx.copyFrom(other.var_idx);
	}
}

}
