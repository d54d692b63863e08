/*
 * Serializes a script step that holds one ConfVarName, var, after the ScriptBase fields, and
 * frames the whole record as one array in write and read. reset reuses the existing var instance,
 * creating one only when the field is null, and resets it in place. readFields and copyFrom call
 * reset first, then fill var through its own read or copyFrom.
 */
namespace game {
public class Script_GetTargetTiltWeight : ScriptBase
	, IMetaStruct {

	public Script_GetTargetTiltWeight() {
	}

	public static uint STATIC_CLASS_ID = 196342971;

	public uint CLASS_ID() { return 196342971; }
	public string CLASS_NAME() { return "Script_GetTargetTiltWeight"; }

	public ConfVarName var = new ConfVarName();

	// Write
	public void reset() {
		base.reset();
		// The field is public and may have been set to null from outside. Otherwise the same
		// instance is kept, so anyone holding a reference to it sees the reset.
		if (var == null)
		{
			var = new ConfVarName();
		}
		var.reset();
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
		if ((err = var.write(writer)) != MetaIoError.SUCCESS)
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
		// On failure the error is logged with the field name and returned; var may be left partly
		// filled, since reset ran before the read.
		if ((err = var.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_GetTargetTiltWeight.var', " + err.ToString());
			return err;
		}
		return err;
	}
	public int getFieldsCount() {
		return 1;
	}
	public void copyFrom(Script_GetTargetTiltWeight other) {
		reset();
		base.copyFrom(other);
		var.copyFrom(other.var);
	}
}

}
