/*
 * Carries no fields beyond ScriptBase and passes reset, serialization and copying straight to the
 * base class. write declares an array of zero own entries and then writes whatever
 * base.writeFields writes inside it. read mirrors this, and readFields resets first.
 */
namespace game
{
public class Script_StatusEffectStopAll : ScriptBase, IMetaStruct {
	public static uint STATIC_CLASS_ID = 261960192;

	public Script_StatusEffectStopAll() {
	}

	/// <summary>
	/// Returns the same number as STATIC_CLASS_ID, and the two must stay equal.
	/// </summary>
	public uint CLASS_ID() { return 261960192; }
	public string CLASS_NAME() { return "Script_StatusEffectStopAll"; }

	public void reset() {
		base.reset();
	}

	public MetaIoError write(IDataWriter writer) {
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
		reset();
		if ((err = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return err;
		}
		return err;
	}
	/// <summary>
	/// Zero because this class writes no field of its own.
	/// </summary>
	public int getFieldsCount() { return 0; }

	public void copyFrom(Script_StatusEffectStopAll other) {
		// reset only resets the base, and the base then copies from other.
		reset();
		base.copyFrom(other);
	}

}
}
