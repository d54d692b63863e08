// Generated, do not edit.
using MsgPack;

namespace game
{
// file content
public class RPC_REQ_REGISTER_PUSH_TOKEN : IMetaStruct {

	// fields
	public EnumPlatform platform;
	public string ticket = string.Empty;
	public string device_token = string.Empty;
	public string locale = string.Empty;

	// constructor
	public RPC_REQ_REGISTER_PUSH_TOKEN() {
	}

	public static uint STATIC_CLASS_ID = 242385911;
	public uint CLASS_ID() { return 242385911; }
	public string CLASS_NAME() { return "RPC_REQ_REGISTER_PUSH_TOKEN"; }

	// MetaStruct implementations
	public void reset()
	{
		ticket = string.Empty;
		device_token = string.Empty;
		platform = EnumPlatform.NONE;
		locale = string.Empty;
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
		if ((err = writer.WriteString(ticket)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteString(device_token)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteI32((int)platform)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteString(locale)) != MetaIoError.SUCCESS) {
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

	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		MetaIoError err4 = reader.ReadString(ref this.ticket);
		err = err4;
		if (err4 != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'RPC_REQ_REGISTER_PUSH_TOKEN.ticket', " + err);
			return err;
		}
		MetaIoError err8 = reader.ReadString(ref this.device_token);
		err = err8;
		if (err8 != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'RPC_REQ_REGISTER_PUSH_TOKEN.device_token', " + err);
			return err;
		}
		int field12 = 0;
		MetaIoError err13 = reader.ReadI32(ref field12);
		err = err13;
		if (err13 != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'RPC_REQ_REGISTER_PUSH_TOKEN.platform', " + err);
			return err;
		}
		this.platform = (EnumPlatform)field12;
		MetaIoError err17 = reader.ReadString(ref this.locale);
		err = err17;
		if (err17 != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'RPC_REQ_REGISTER_PUSH_TOKEN.locale', " + err);
			return err;
		}
		return err;
	}

	public int getFieldsCount() {
		return 4;
	}

	public void copyFrom(RPC_REQ_REGISTER_PUSH_TOKEN other) {
		this.reset();
		this.ticket = other.ticket;
		this.device_token = other.device_token;
		this.platform = other.platform;
		this.locale = other.locale;
	}
}
} // package game
