/*
 * Holds the data for one scripted speech step and moves it to and from a stream through
 * IDataWriter and IDataReader. write and read wrap writeFields and readFields in an array, and the
 * ScriptBase fields come first. The field order in writeFields must match readFields exactly.
 * reset, readFields and copyFrom all start from defaults, so __msg is emptied before anything is
 * appended to it. The msg property picks either the single string _msg or the list __msg.
 */
using System.Collections.Generic;


namespace game
{
public class Script_Say : ScriptBase, IMetaStruct {
	public ConfTarget target = new ConfTarget();
	public byte type;
	public string _msg = string.Empty;
	public string msg {
		get {
			// A non-empty _msg always wins. Only when _msg is "" does the getter fall back to
			// __msg, so the list is handed whole to MetaHelper.L_FromList.
			return _msg.Length > 0 ? MetaHelper.L_T(_msg) : MetaHelper.L_FromList(__msg);
		}
		set { this._msg = value; }
	}
	public float ttl;
	public float dir;
	public ConfPosition ref_pos = new ConfPosition();
	public List<string> __msg = new List<string>();
	/// <summary>
	/// Holds the same number that CLASS_ID returns, and the two must stay equal.
	/// </summary>
	public static uint STATIC_CLASS_ID = 197599274;

	public Script_Say() {
	}

	public uint CLASS_ID() { return 197599274; }
	public string CLASS_NAME() { return "Script_Say"; }

	public void reset() {
		base.reset();
		// A new ConfTarget replaces the old one, so an outside reference to the previous target no
		// longer follows this object.
		target = new ConfTarget();
		target.reset();
		type = 0;
		_msg = string.Empty;
		ttl = 0f;
		dir = 0f;
		ref_pos = new ConfPosition();
		ref_pos.reset();
		// Clear keeps the same list object and its capacity, and the else branch restores a list
		// if null was assigned.
		if (__msg != null) __msg.Clear();
		else __msg = new List<string>();
	}

	public MetaIoError write(IDataWriter writer) {
		// The declared size is this class's own field count, seven, and does not include what
		// base.writeFields adds.
		MetaIoError err = writer.BeginArray(getFieldsCount());
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		err = writeFields(writer);
		if (err != MetaIoError.SUCCESS) {
			return err;
		}
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer) {
		var err = MetaIoError.SUCCESS;
		if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = target.write(writer)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteU8(type)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteString(_msg)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteFloat(ttl)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteFloat(dir)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = ref_pos.write(writer)) != MetaIoError.SUCCESS) {
			return err;
		}
		// A null __msg is written as a zero-length array, so it reads back as an empty list rather
		// than null.
		if ((err = writer.BeginArray(__msg != null ? __msg.Count : 0)) != MetaIoError.SUCCESS) {
			return err;
		}
		for (int i_msg = 0; __msg != null && i_msg < __msg.Count; i_msg++) {
			if ((err = writer.WriteString(__msg[i_msg])) != MetaIoError.SUCCESS) {
				return err;
			}
		}
		if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}

	public MetaIoError read(IDataReader reader) {
		var err = MetaIoError.SUCCESS;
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

	public MetaIoError readFields(IDataReader reader) {
		var err = MetaIoError.SUCCESS;
		// reset runs first, so a reused instance starts from defaults and the __msg elements below
		// do not join older ones. If a later step fails, every field not yet read keeps its
		// default.
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}
		err = target.read(reader);
		if (err != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Say.target', " + err);
			return err;
		}
		if ((err = reader.ReadU8(ref type)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Say.type', " + err);
			return err;
		}
		if ((err = reader.ReadString(ref _msg)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Say._msg', " + err);
			return err;
		}
		if ((err = reader.ReadFloat(ref ttl)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Say.ttl', " + err);
			return err;
		}
		if ((err = reader.ReadFloat(ref dir)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Say.dir', " + err);
			return err;
		}
		err = ref_pos.read(reader);
		if (err != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Say.ref_pos', " + err);
			return err;
		}
		err = reader.BeginArray();
		if (err != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Say.__msg.BeginArray', " + err);
			return err;
		}
		{
			int _msgCount = 0;
			err = reader.GetArraySize(ref _msgCount);
			if (err != MetaIoError.SUCCESS) {
				return err;
			}
			// Capacity is raised once to the stored count and is never lowered.
			if (__msg.Capacity < _msgCount) {
				__msg.Capacity = _msgCount;
			}
			for (; _msgCount > 0; _msgCount--) {
				string _in__msg_element = string.Empty;
				if ((err = reader.ReadString(ref _in__msg_element)) != MetaIoError.SUCCESS) {
					MetaHelper.LogError("Failed read 'Script_Say.__msg.[]', " + err);
					return err;
				}
				__msg.Add(_in__msg_element);
			}
		}
		err = reader.EndArray();
		if (err != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_Say.__msg.EndArray', " + err);
			return err;
		}
		return err;
	}
	/// <summary>
	/// Seven covers target, type, _msg, ttl, dir, ref_pos and __msg, all written after the base
	/// fields.
	/// </summary>
	public int getFieldsCount() { return 7; }

	public void copyFrom(Script_Say other) {
		// reset empties __msg, so the loop below leaves exactly the other list's strings. target
		// and ref_pos are filled through their own copyFrom, not shared.
		reset();
		base.copyFrom(other);
		target.copyFrom(other.target);
		type = other.type;
		_msg = other._msg;
		ttl = other.ttl;
		dir = other.dir;
		ref_pos.copyFrom(other.ref_pos);
		for (int i_msg = 0; other.__msg != null && i_msg < other.__msg.Count; i_msg++) {
			var val___msg = other.__msg[i_msg];
			this.__msg.Add(val___msg);
		}
	}

}
}
