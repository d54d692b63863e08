/*
 * Holds one EnumStatusEffect and moves it to and from a stream as a single 32-bit int after the
 * ScriptBase fields. write and read wrap writeFields and readFields in an array declared with one
 * entry. readFields calls reset first, so a read that fails before effect leaves it at NONE.
 * copyFrom resets, then takes the base fields and effect from the other instance.
 */
namespace game
{
public class Script_StatusEffectResetImmunity : ScriptBase, IMetaStruct {
	public EnumStatusEffect effect;
	public static uint STATIC_CLASS_ID = 96725714;

	public Script_StatusEffectResetImmunity() {
	}

	/// <summary>
	/// Must return the same number as STATIC_CLASS_ID.
	/// </summary>
	public uint CLASS_ID() { return 96725714; }
	public string CLASS_NAME() { return "Script_StatusEffectResetImmunity"; }

	public void reset() {
		base.reset();
		effect = EnumStatusEffect.NONE;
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
				MetaHelper.LogError("Failed read 'Script_StatusEffectResetImmunity.effect', " + err);
				return err;
			}
			// The cast keeps any stored int, so a value with no named member passes through
			// unchanged.
			effect = (EnumStatusEffect)_typed;
		}
		return err;
	}
	public int getFieldsCount() { return 1; }

	public void copyFrom(Script_StatusEffectResetImmunity other) {
		reset();
		base.copyFrom(other);
		effect = other.effect;
	}

}
}
