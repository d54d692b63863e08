/*
 * Serializes a script step made of three ConfVarName fields, var_path, var_idx and var_dst, placed
 * after the ScriptBase fields in one array. writeFields, readFields and copyFrom all handle the
 * three in that order. The read order must match the write order, or each value would be read from
 * another field's slot. reset keeps existing instances, recreates only null ones, and runs first
 * in readFields and copyFrom.
 */
namespace game {
public class Script_PatrolGetPos : ScriptBase
	, IMetaStruct {

	public Script_PatrolGetPos() {
	}

	public static uint STATIC_CLASS_ID = 209883442;

	public uint CLASS_ID() { return 209883442; }
	public string CLASS_NAME() { return "Script_PatrolGetPos"; }

	public ConfVarName var_path = new ConfVarName();
	public ConfVarName var_idx = new ConfVarName();
	public ConfVarName var_dst = new ConfVarName();

	// Write
	public void reset() {
		base.reset();
		// Each field gets the same null check and then an in-place reset. After reset none of the
		// three is null, so writeFields, readFields and copyFrom call into them without checks.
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
		if (var_dst == null)
		{
			var_dst = new ConfVarName();
		}
		var_dst.reset();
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
		// Each write returns at the first failure without logging; the values already written stay
		// in the writer.
		if ((err = var_path.write(writer)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = var_idx.write(writer)) != MetaIoError.SUCCESS)
		{
			return err;
		}
		if ((err = var_dst.write(writer)) != MetaIoError.SUCCESS)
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
		// If a later field fails, for example var_idx, var_path already holds the value just read
		// and var_dst is still at its reset state; the error is logged and returned.
		if ((err = var_path.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_PatrolGetPos.var_path', " + err.ToString());
			return err;
		}
		if ((err = var_idx.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_PatrolGetPos.var_idx', " + err.ToString());
			return err;
		}
		if ((err = var_dst.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_PatrolGetPos.var_dst', " + err.ToString());
			return err;
		}
		return err;
	}
	public int getFieldsCount() {
		return 3;
	}
	public void copyFrom(Script_PatrolGetPos other) {
		reset();
		base.copyFrom(other);
		var_path.copyFrom(other.var_path);
		var_idx.copyFrom(other.var_idx);
		var_dst.copyFrom(other.var_dst);
	}
}

}
