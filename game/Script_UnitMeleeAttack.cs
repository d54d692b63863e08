/*
 * Adds five fields to ScriptBase: a nested ConfAttackSoundFX sfx, a byte knock_down, a string
 * prefab_hit, a float multiply_damage and a nested ConfRange fixed_damage. writeFields emits base
 * fields and then sfx, knock_down, prefab_hit, multiply_damage and fixed_damage, and readFields
 * consumes the same sequence after a reset. reset makes sure sfx exists before anything uses it,
 * and readFields and copyFrom both call reset first. Any non-zero MetaIoError stops the operation
 * and is returned.
 */
using MsgPack.Serialization;

namespace game
{
	public class Script_UnitMeleeAttack : ScriptBase , IMetaStruct
	{
		public byte knock_down;

		/// <summary>
		/// Unlike the default-initialized nested fields, this is created with new, and reset
		/// re-creates it if it is null, because write, read and copyFrom all call methods on it.
		/// </summary>
		public ConfAttackSoundFX sfx = new ConfAttackSoundFX();

		/// <summary>
		/// Starts empty, both here and after reset, and is serialized with WriteString.
		/// </summary>
		public string prefab_hit = string.Empty;

		/// <summary>
		/// Defaults to 1 rather than 0, here and in reset.
		/// </summary>
		public float multiply_damage = 1f;

		public ConfRange fixed_damage = default(ConfRange);

		public static uint STATIC_CLASS_ID = 107421793u;

		public uint CLASS_ID()
		{
			return 107421793u;
		}

		public string CLASS_NAME()
		{
			return "Script_UnitMeleeAttack";
		}

		public void reset()
		{
			base.reset();
			// This is a public field that can be set to null from outside; re-creating it here
			// ensures that sfx.reset and every later method call have an instance to work on.
			if (sfx == null)
			{
				sfx = new ConfAttackSoundFX();
			}
			sfx.reset();
			knock_down = 0;
			prefab_hit = string.Empty;
			multiply_damage = 1f;
            // fixed_damage is overwritten with its default value and then reset, so it starts from
            // ConfRange's own reset state.
            Script_UnitMeleeAttack s_this = this;
			ConfRange confrange;
			confrange = default(ConfRange);
			s_this.fixed_damage = confrange;
			fixed_damage.reset();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError metaIoError = writer.BeginArray(getFieldsCount());
			if (metaIoError != 0)
			{
				return metaIoError;
			}
			metaIoError = writeFields(writer);
			if (metaIoError != 0)
			{
				return metaIoError;
			}
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			if ((metaIoError = base.writeFields(writer)) != 0)
			{
				return metaIoError;
			}
			// The wire order is sfx, knock_down, prefab_hit, multiply_damage, fixed_damage, with
			// sfx placed before knock_down even though it is declared after it; readFields must
			// keep this same order.
			if ((metaIoError = sfx.write(writer)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteU8(knock_down)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteString(prefab_hit)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = writer.WriteFloat(multiply_damage)) != 0)
			{
				return metaIoError;
			}
			if ((metaIoError = fixed_damage.write(writer)) != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			metaIoError = reader.BeginArray();
			if (metaIoError != 0)
			{
				return metaIoError;
			}
			metaIoError = readFields(reader);
			if (metaIoError != 0)
			{
				return metaIoError;
			}
			metaIoError = reader.EndArray();
			if (metaIoError != 0)
			{
				return metaIoError;
			}
			return metaIoError;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError metaIoError = MetaIoError.SUCCESS;
			reset();
			MetaIoError metaIoError2;
			if ((metaIoError2 = base.readFields(reader)) != 0)
			{
				metaIoError = metaIoError2;
				return metaIoError;
			}
			MetaIoError metaIoError3;
			// Reading stops at the first failure; for example, if prefab_hit fails, sfx and
			// knock_down hold the values already read, multiply_damage stays 1, and fixed_damage
			// keeps its reset state.
			if ((metaIoError3 = sfx.read(reader)) != 0)
			{
				metaIoError = metaIoError3;
				MetaHelper.LogError("Failed read 'Script_UnitMeleeAttack.sfx', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError4;
			if ((metaIoError4 = reader.ReadU8(ref knock_down)) != 0)
			{
				metaIoError = metaIoError4;
				MetaHelper.LogError("Failed read 'Script_UnitMeleeAttack.knock_down', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError5;
			if ((metaIoError5 = reader.ReadString(ref prefab_hit)) != 0)
			{
				metaIoError = metaIoError5;
				MetaHelper.LogError("Failed read 'Script_UnitMeleeAttack.prefab_hit', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError6;
			if ((metaIoError6 = reader.ReadFloat(ref multiply_damage)) != 0)
			{
				metaIoError = metaIoError6;
				MetaHelper.LogError("Failed read 'Script_UnitMeleeAttack.multiply_damage', " + metaIoError);
				return metaIoError;
			}
			MetaIoError metaIoError7;
			if ((metaIoError7 = fixed_damage.read(reader)) != 0)
			{
				metaIoError = metaIoError7;
				MetaHelper.LogError("Failed read 'Script_UnitMeleeAttack.fixed_damage', " + metaIoError);
				return metaIoError;
			}
			return metaIoError;
		}

		public int getFieldsCount()
		{
			// The 5 counts sfx, knock_down, prefab_hit, multiply_damage and fixed_damage, and
			// excludes the inherited fields.
			return 5;
		}

		public void copyFrom(Script_UnitMeleeAttack other)
		{
			reset();
			base.copyFrom(other);
			// sfx is copied into this object's own instance. prefab_hit takes the other object's
			// string reference, which cannot be affected by later changes to the other object's
			// field because .NET strings are immutable.
			sfx.copyFrom(other.sfx);
			knock_down = other.knock_down;
			prefab_hit = other.prefab_hit;
			multiply_damage = other.multiply_damage;
			fixed_damage.copyFrom(other.fixed_damage);
		}
	}
}
