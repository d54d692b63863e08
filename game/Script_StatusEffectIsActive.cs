/*
 * Holds a status-effect check made of one effect and one target, and moves it to and from a stream
 * after the ScriptBase fields. writeFields stores effect as a 32-bit int followed by target.
 * readFields reads them back in that order after reset, so a change to one order must be made in
 * the other. copyFrom resets, then takes the base fields, effect and a copy of target.
 */
namespace game
{
public class Script_StatusEffectIsActive : ScriptBase, IMetaStruct {
	public EnumStatusEffect effect;
	public ConfTarget target = new ConfTarget();
	public static uint STATIC_CLASS_ID = 212618674;

	public Script_StatusEffectIsActive() {
	}

	/// <summary>
	/// Returns the same number as STATIC_CLASS_ID, and the two must stay equal.
	/// </summary>
	public uint CLASS_ID() { return 212618674; }
	public string CLASS_NAME() { return "Script_StatusEffectIsActive"; }

	public void reset() {
		base.reset();
		effect = EnumStatusEffect.NONE;
		target = new ConfTarget();
		target.reset();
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
		if ((err = target.write(writer)) != MetaIoError.SUCCESS) {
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
				MetaHelper.LogError("Failed read 'Script_StatusEffectIsActive.effect', " + err);
				return err;
			}
			// The cast keeps any stored int, including one with no named EnumStatusEffect member.
			effect = (EnumStatusEffect)_typed;
		}
		err = target.read(reader);
		if (err != MetaIoError.SUCCESS) {
			MetaHelper.LogError("Failed read 'Script_StatusEffectIsActive.target', " + err);
			return err;
		}
		return err;
	}
	public int getFieldsCount() { return 2; }

	public void copyFrom(Script_StatusEffectIsActive other) {
		// reset creates a fresh target before copyFrom fills it, so this object never shares
		// other.target.
		reset();
		base.copyFrom(other);
		effect = other.effect;
		target.copyFrom(other.target);
	}

}
}
