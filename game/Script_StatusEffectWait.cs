/*
 * Holds an effect and a time value, sec, and moves them to and from a stream after the ScriptBase
 * fields. writeFields writes effect as a 32-bit int and then sec as a float. readFields reads them
 * back in that order after reset, so the two orders must change together. copyFrom resets, then
 * copies the base fields, effect and sec from the other instance.
 */
namespace game
{
public class Script_StatusEffectWait : ScriptBase, IMetaStruct {
	public EnumStatusEffect effect;
	public float sec;
	public static uint STATIC_CLASS_ID = 221485758;

	public Script_StatusEffectWait() {
	}

	/// <summary>
	/// Returns the same number as STATIC_CLASS_ID, and the two must stay equal.
	/// </summary>
	public uint CLASS_ID() { return 221485758; }
	public string CLASS_NAME() { return "Script_StatusEffectWait"; }

	public void reset() {
		base.reset();
		effect = EnumStatusEffect.NONE;
		// sec returns to 0, which is also its value when a read fails before reaching it.
		sec = 0f;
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
		if ((err = writer.WriteI32((int)effect)) != MetaIoError.SUCCESS) {
			return err;
		}
		if ((err = writer.WriteFloat(sec)) != MetaIoError.SUCCESS) {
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
		{
			int _typed = 0;
			err = reader.ReadI32(ref _typed);
			if (err != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_StatusEffectWait.effect', " + err);
				return err;
			}
			// The cast keeps any stored int, whether or not EnumStatusEffect names it.
			effect = (EnumStatusEffect)_typed;
		}
		if ((err = reader.ReadFloat(ref sec)) != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_StatusEffectWait.sec', " + err);
			return err;
		}
		return err;
	}
	/// <summary>
	/// Two, counting effect and sec, written after the base fields.
	/// </summary>
	public int getFieldsCount() { return 2; }

	public void copyFrom(Script_StatusEffectWait other) {
		reset();
		base.copyFrom(other);
		effect = other.effect;
		sec = other.sec;
	}

}
}
