/*
 * Serializes a script step whose only own field is a ConfTarget. write and read frame it in one
 * array, after the ScriptBase fields. reset swaps target for a brand-new ConfTarget before
 * resetting it, and readFields and copyFrom call reset first, so both always fill a fresh object.
 * Code that kept a reference to the previous target no longer sees this script's data.
 */
namespace game {
public class Script_ForceThink : ScriptBase
	, IMetaStruct {

	public Script_ForceThink() {
	}

	public static uint STATIC_CLASS_ID = 53560355;

	public uint CLASS_ID() { return 53560355; }
	public string CLASS_NAME() { return "Script_ForceThink"; }

	public ConfTarget target = new ConfTarget();

	// Write
	public void reset() {
		base.reset();
		target = new ConfTarget();
		target.reset();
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
		// Delegates to ConfTarget.write; any error from it stops writeFields and is returned
		// unchanged, with no log line.
		if ((err = target.write(writer)) != MetaIoError.SUCCESS)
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
		if ((err = target.read(reader)) != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'Script_ForceThink.target', " + err.ToString());
			return err;
		}
		return err;
	}
	public int getFieldsCount() {
		return 1;
	}
	public void copyFrom(Script_ForceThink other) {
		reset();
		base.copyFrom(other);
		// After reset, target is a new instance, and values are copied into it rather than
		// assigning other.target, so the two scripts never hold the same ConfTarget object.
		target.copyFrom(other.target);
	}
}

}
