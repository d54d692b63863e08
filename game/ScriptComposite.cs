// Generated, do not edit.
using System.Collections.Generic;
using MsgPack;

namespace game
{
// file content
public class ScriptComposite : ScriptBase, IMetaStruct {

	// fields
	public List<ScriptBase> children = new List<ScriptBase>();

	// constructor
	public ScriptComposite() : base() {
	}

	public static uint STATIC_CLASS_ID = 178934860;
	public uint CLASS_ID() { return 178934860; }
	public string CLASS_NAME() { return "ScriptComposite"; }

	// MetaStruct implementations
	public new void reset()
	{
		base.reset();
		if (children == null) {
			children = new List<ScriptBase>();
		}
		children.Clear();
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
		if ((err = writer.BeginArray(children != null ? children.Count : 0)) != MetaIoError.SUCCESS) {
			return err;
		}
		for (int i2 = 0; children != null && i2 < children.Count; ++i2) {
			if ((err = MetaHelper.writeGeneric(writer, children[i2])) != MetaIoError.SUCCESS) {
				return err;
			}
		}
		if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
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
		MetaIoError err5 = base.readFields(reader);
		err = err5;
		if (err5 != MetaIoError.SUCCESS) {
			return err;
		}
		MetaIoError err6 = reader.BeginArray();
		err = err6;
		if (err6 != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ScriptComposite.children.BeginArray', " + err);
			return err;
		}
		int field7 = 0;
		err = reader.GetArraySize(ref field7);
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		if (children.Capacity < field7) {
			children.Capacity = field7;
		}
		// children
		for (; field7 > 0; field7--) {
			ScriptBase item10 = new ScriptBase();
			ScriptBase field11 = (ScriptBase)MetaHelper.readGeneric(reader, ref err);
			item10 = field11;
			if (field11 == null || err != MetaIoError.SUCCESS) {
				return err;
			}
			children.Add(item10);
		}
		MetaIoError err101 = reader.EndArray();
		err = err101;
		if (err101 != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'ScriptComposite.children.EndArray', " + err);
			return err;
		}
		return err;
	}

	public new int getFieldsCount() {
		return 1;
	}

	public void copyFrom(ScriptComposite other) {
		this.reset();
		base.copyFrom(other);
		for (int idx0 = 0; other.children != null && idx0 < other.children.Count; ++idx0) {
			ScriptBase item1 = (ScriptBase)System.Activator.CreateInstance(other.children[idx0].GetType());
			((dynamic)item1).copyFrom((dynamic)other.children[idx0]);
			children.Add(item1);
		}
	}
}
} // package game
