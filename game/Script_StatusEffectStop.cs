/*
 * Holds one EnumStatusEffect and moves it to and from a stream after the ScriptBase fields as a
 * 32-bit int. write and read wrap the field calls in an array declared with one entry. readFields
 * calls reset before reading, so effect is left at NONE if reading stops early. copyFrom resets,
 * then takes the base fields and effect from the other instance.
 */
namespace game
{
public class Script_StatusEffectStop : ScriptBase, IMetaStruct {
	public EnumStatusEffect effect;
	public static uint STATIC_CLASS_ID = 160108525;

	public Script_StatusEffectStop() {
	}

	/// <summary>
	/// Must stay equal to STATIC_CLASS_ID.
	/// </summary>
	public uint CLASS_ID() { return 160108525; }
	public string CLASS_NAME() { return "Script_StatusEffectStop"; }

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
				MetaHelper.LogError("Failed read 'Script_StatusEffectStop.effect', " + err);
				return err;
			}
			// The cast accepts any int, including one with no named EnumStatusEffect member.
			effect = (EnumStatusEffect)_typed;
		}
		return err;
	}
	public int getFieldsCount() { return 1; }

	public void copyFrom(Script_StatusEffectStop other) {
		reset();
		base.copyFrom(other);
		effect = other.effect;
	}

}
}
