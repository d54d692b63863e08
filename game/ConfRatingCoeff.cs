/*
 * Defines a four-float coefficient group (disc, speed, mult, min_value) and a container holding
 * six such groups for armor, weapon, enemy, mana, enchant and affix. The container's writeFields
 * calls each group's own write, so the output is a six-element array whose elements are each a
 * four-element array, and readFields mirrors this with each group's read. The container's reset
 * recreates any null group before clearing it, which readFields and copyFrom rely on because they
 * call methods on the groups directly. copyFrom fills the existing groups from other's instead of
 * taking other's group objects.
 */
using MetaEncoding;

namespace game
{
	//! Конфиг коэфициентов рейтинга
	public class ConfRatingCoeffItem : IMetaStruct
	{
		public ConfRatingCoeffItem() {}
		public float disc;
		public float speed;
		public float mult;
		public float min_value;
		public static uint STATIC_CLASS_ID = 100239468;
		public uint CLASS_ID() {return 100239468;}
		public string CLASS_NAME() {return "ConfRatingCoeffItem";}
		public void reset()
		{
			disc = 0;
			speed = 0;
			mult = 0;
			min_value = 0;
		}
		//! GENERATED_BODY IMeta {{{ //
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.BeginArray(getFieldsCount());
			if (err != MetaIoError.SUCCESS) return err;
			err = writeFields(writer);
			if (err != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.WriteFloat(disc);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteFloat(speed);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteFloat(mult);
			if (err != MetaIoError.SUCCESS) return err;
			err = writer.WriteFloat(min_value);
			if (err != MetaIoError.SUCCESS) return err;
			return err;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if (err != MetaIoError.SUCCESS) return err;
			err = readFields(reader);
			if (err != MetaIoError.SUCCESS) return err;
			err = reader.EndArray();
			if (err != MetaIoError.SUCCESS) return err;
			return err;
		}
		/// <summary>
		/// Fields are read in the same order writeFields writes them, and the reset before them
		/// leaves any unreached field at 0.
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			err = reader.ReadFloat(ref disc);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfRatingCoeffItem.disc', " + err); return err;}
			err = reader.ReadFloat(ref speed);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfRatingCoeffItem.speed', " + err); return err;}
			err = reader.ReadFloat(ref mult);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfRatingCoeffItem.mult', " + err); return err;}
			err = reader.ReadFloat(ref min_value);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfRatingCoeffItem.min_value', " + err); return err;}
			return err;
		}
		public int getFieldsCount() {return 4;}
		//! GENERATED_BODY IMeta }}} //
		public void copyFrom(ConfRatingCoeffItem other)
		{
			reset();
			disc = other.disc;
			speed = other.speed;
			mult = other.mult;
			min_value = other.min_value;
		}
	}

	//! Конфиг коэфициентов рейтинга
	public class ConfRatingCoeff : IMetaStruct
	{
		public ConfRatingCoeff() {}
		/// <summary>
		/// Each group is allocated at construction, so a new container can be written or read
		/// without calling reset first.
		/// </summary>
		public ConfRatingCoeffItem armor = new ConfRatingCoeffItem();
		public ConfRatingCoeffItem weapon = new ConfRatingCoeffItem();
		public ConfRatingCoeffItem enemy = new ConfRatingCoeffItem();
		public ConfRatingCoeffItem mana = new ConfRatingCoeffItem();
		public ConfRatingCoeffItem enchant = new ConfRatingCoeffItem();
		public ConfRatingCoeffItem affix = new ConfRatingCoeffItem();
		public static uint STATIC_CLASS_ID = 41867465;
		public uint CLASS_ID() {return 41867465;}
		public string CLASS_NAME() {return "ConfRatingCoeff";}
		/// <summary>
		/// A group field set to null is handled here: the group is recreated and then cleared.
		/// After reset, every group exists with all four values at 0.
		/// </summary>
		public void reset()
		{
			if (armor == null) armor = new ConfRatingCoeffItem();
			armor.reset();
			if (weapon == null) weapon = new ConfRatingCoeffItem();
			weapon.reset();
			if (enemy == null) enemy = new ConfRatingCoeffItem();
			enemy.reset();
			if (mana == null) mana = new ConfRatingCoeffItem();
			mana.reset();
			if (enchant == null) enchant = new ConfRatingCoeffItem();
			enchant.reset();
			if (affix == null) affix = new ConfRatingCoeffItem();
			affix.reset();
		}
		//! GENERATED_BODY IMeta {{{ //
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.BeginArray(getFieldsCount());
			if (err != MetaIoError.SUCCESS) return err;
			err = writeFields(writer);
			if (err != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}
		/// <summary>
		/// Groups go through write, not writeFields, so each one adds its own BeginArray and
		/// EndArray. A group must not be null here, because nothing on this path recreates it.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = armor.write(writer);
			if (err != MetaIoError.SUCCESS) return err;
			err = weapon.write(writer);
			if (err != MetaIoError.SUCCESS) return err;
			err = enemy.write(writer);
			if (err != MetaIoError.SUCCESS) return err;
			err = mana.write(writer);
			if (err != MetaIoError.SUCCESS) return err;
			err = enchant.write(writer);
			if (err != MetaIoError.SUCCESS) return err;
			err = affix.write(writer);
			if (err != MetaIoError.SUCCESS) return err;
			return err;
		}
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if (err != MetaIoError.SUCCESS) return err;
			err = readFields(reader);
			if (err != MetaIoError.SUCCESS) return err;
			err = reader.EndArray();
			if (err != MetaIoError.SUCCESS) return err;
			return err;
		}
		/// <summary>
		/// reset ensures all six groups exist before their reads run. A failure in a group's field
		/// reads is logged twice: first by the group, naming its field, then here, naming the
		/// group, for example "ConfRatingCoeffItem.mult" then "ConfRatingCoeff.enemy".
		/// </summary>
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			err = armor.read(reader);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfRatingCoeff.armor', " + err); return err;}
			err = weapon.read(reader);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfRatingCoeff.weapon', " + err); return err;}
			err = enemy.read(reader);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfRatingCoeff.enemy', " + err); return err;}
			err = mana.read(reader);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfRatingCoeff.mana', " + err); return err;}
			err = enchant.read(reader);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfRatingCoeff.enchant', " + err); return err;}
			err = affix.read(reader);
			if (err != MetaIoError.SUCCESS) {MetaHelper.LogError("Failed read 'ConfRatingCoeff.affix', " + err); return err;}
			return err;
		}
		/// <summary>
		/// This counts the six groups, not their 24 floats, because each group is one nested array
		/// element.
		/// </summary>
		public int getFieldsCount() {return 6;}
		//! GENERATED_BODY IMeta }}} //
		public void copyFrom(ConfRatingCoeff other)
		{
			// reset makes sure every local group exists. Copying field by field leaves this
			// container and other with separate group objects, so later edits to one do not touch
			// the other. other and all its groups must be non-null.
			reset();
			armor.copyFrom(other.armor);
			weapon.copyFrom(other.weapon);
			enemy.copyFrom(other.enemy);
			mana.copyFrom(other.mana);
			enchant.copyFrom(other.enchant);
			affix.copyFrom(other.affix);
		}
	}
}
