/*
 * Holds one EnumStatusEffect and moves it to and from a stream after the ScriptBase fields,
 * storing it as a 32-bit int. write and read put writeFields and readFields inside an array
 * declared with one entry. readFields resets first, so effect stays NONE if the read stops before
 * reaching it. copyFrom resets, then copies the base fields and effect.
 */
namespace game
{
public class Script_StatusEffectSetImmunity : ScriptBase, IMetaStruct {
	public EnumStatusEffect effect;
	public static uint STATIC_CLASS_ID = 86988983;

	public Script_StatusEffectSetImmunity() {
	}

	/// <summary>
	/// Returns the same value as STATIC_CLASS_ID, and changing one requires changing the other.
	/// </summary>
	public uint CLASS_ID() { return 86988983; }
	public string CLASS_NAME() { return "Script_StatusEffectSetImmunity"; }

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
				MetaHelper.LogError("Failed read 'Script_StatusEffectSetImmunity.effect', " + err);
				return err;
			}
			// Any int read here is cast as it is, even one that names no EnumStatusEffect member.
			effect = (EnumStatusEffect)_typed;
		}
		return err;
	}
	public int getFieldsCount() { return 1; }

	public void copyFrom(Script_StatusEffectSetImmunity other) {
		reset();
		base.copyFrom(other);
		effect = other.effect;
	}

}
}
