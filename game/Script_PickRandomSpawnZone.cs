/*
 * Serializes a script record made of a ConfVarName and two unsigned 32-bit values, written after
 * the ScriptBase fields and read back in the same order. readFields resets the record before
 * reading, and copyFrom resets and then copies each field, so neither carries old values forward.
 */
namespace game
{
	public class Script_PickRandomSpawnZone : ScriptBase, IMetaStruct
	{
		public ConfVarName var = new ConfVarName();
		public uint as_string;
		public uint on_screen;

		public Script_PickRandomSpawnZone(){}
		public static uint STATIC_CLASS_ID=0x1f9ec1f;

		public uint CLASS_ID()
		{
			return 0x1f9ec1f;
		}
		public string CLASS_NAME()
		{
			return "Script_PickRandomSpawnZone";
		}

		public void reset()
		{
			base.reset();
			// var is kept and reset in place when present, unlike the ConfTarget and ConfMatcher
			// fields elsewhere, so an outside reference to it stays attached to this record.
			if(var == null) { var = new ConfVarName(); }
			var.reset();
			as_string=0;
			on_screen=0;
		}
		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS){ return err; }
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS){ return err; }
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS){ return err; }
			if((err = var.write(writer)) != MetaIoError.SUCCESS){ return err; }
			// Both values are written as plain U32 with no range check, and readFields accepts any
			// 32-bit value back.
			if((err = writer.WriteU32(as_string)) != MetaIoError.SUCCESS){ return err; }
			if((err = writer.WriteU32(on_screen)) != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS){ return err; }
			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS){ return err; }
			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS){ return err; }
			// If the var read fails, the failure is logged with the field name, and the two U32
			// fields stay at 0 from the earlier reset.
			if((err = var.read(reader)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_PickRandomSpawnZone.var', "+err);
				return err;
			}
			if((err = reader.ReadU32(ref as_string)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_PickRandomSpawnZone.as_string', "+err);
				return err;
			}
			if((err = reader.ReadU32(ref on_screen)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'Script_PickRandomSpawnZone.on_screen', "+err);
				return err;
			}
			return err;
		}

		public int getFieldsCount()
		{
			return 3;
		}

		public void copyFrom(Script_PickRandomSpawnZone other)
		{
			reset();
			base.copyFrom(other);
			var.copyFrom(other.var);
			as_string = other.as_string;
			on_screen = other.on_screen;
		}
	}
}
