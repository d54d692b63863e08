// Generated, do not edit.
using MsgPack;

namespace game
{
// file content
public class Script_WHILE : ScriptComposite, IMetaStruct {

	// constructor
	public Script_WHILE() : base() {
	}

	public static uint STATIC_CLASS_ID = 58155818;
	public uint CLASS_ID() { return 58155818; }
	public string CLASS_NAME() { return "Script_WHILE"; }

	// MetaStruct implementations
	public new void reset()
	{
		base.reset();
	}

	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		return writer.EndArray();
	}

	public new MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}

	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		err = readFields(reader);
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}

	public new MetaIoError readFields(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		MetaIoError err4 = base.readFields(reader);
		err = err4;
		if (err4 != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}

	public new int getFieldsCount() {
		return 1;
	}

	public void copyFrom(Script_WHILE other) {
		this.reset();
		base.copyFrom(other);
	}
}
} // package game
