// Generated, do not edit.
using MsgPack;

namespace game
{
// file content
public class RPC_RSP_REGISTER_PUSH_TOKEN : IMetaStruct {

	// constructor
	public RPC_RSP_REGISTER_PUSH_TOKEN() {
	}

	public static uint STATIC_CLASS_ID = 179179688;
	public uint CLASS_ID() { return 179179688; }
	public string CLASS_NAME() { return "RPC_RSP_REGISTER_PUSH_TOKEN"; }

	// MetaStruct implementations
	public void reset()
	{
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

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError err = MetaIoError.SUCCESS;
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

	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		return err;
	}

	public int getFieldsCount() {
		return 0;
	}

	public void copyFrom(RPC_RSP_REGISTER_PUSH_TOKEN other) {
		this.reset();
	}
}
} // package game
