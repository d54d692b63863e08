/*
 * Holds the four settings of one script step (party, radius, angle and ttl) and moves them through
 * the msgpack IDataWriter and IDataReader. write opens an array sized by getFieldsCount, lets
 * writeFields emit the ScriptBase fields and then these four in declaration order, and closes the
 * array. read mirrors this through readFields, which must consume values in exactly the same
 * order. Every step returns the first non-SUCCESS MetaIoError and stops there. reset restores the
 * defaults, and both readFields and copyFrom call it before filling the fields.
 */
using msgpack;

namespace game {
	public class Script_AddAttackIntentionSector : ScriptBase, IMetaStruct {
		/// <summary>
		/// Holds the same number that CLASS_ID returns; the two are separate literals, so they must
		/// be changed together.
		/// </summary>
		public static uint STATIC_CLASS_ID = (uint)103619552U;

		public EnumParty party;
		public float radius;
		public float angle;
		public float ttl;

		public Script_AddAttackIntentionSector()
		{
		}

		
		public uint CLASS_ID()
		{
			return 103619552U;
		}

		public string CLASS_NAME()
		{
			return "Script_AddAttackIntentionSector";
		}
		
		/// <summary>
		/// Defaults applied before every read and copy: party becomes QUERY_ALLIES and the three
		/// floats become 0.
		/// </summary>
		public  void reset()
		{
			base.reset();
			party = EnumParty.QUERY_ALLIES;
			radius = 0.0F;
			angle = 0.0F;
			ttl = 0.0F;
		}

		public MetaIoError write(IDataWriter writer)
		{
			// The header count comes from getFieldsCount, which counts only the four fields
			// declared here.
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
		
		/// <summary>
		/// Base fields go first, then party as a 32-bit integer, then radius, angle and ttl as
		/// floats; readFields must read them back in this order.
		/// </summary>
		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			if ((err = base.writeFields(writer)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteI32((int)this.party)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteFloat(this.radius)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteFloat(this.angle)) != MetaIoError.SUCCESS) {
				return err;
			}

			if ((err = writer.WriteFloat(this.ttl)) != MetaIoError.SUCCESS) {
				return err;
			}

			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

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
		
		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			// Resetting first means a read that fails part way leaves every field it has not
			// reached at its reset default, while the earlier fields keep what was read.
			reset();
			
			var errBase = base.readFields(reader);
			err = errBase;
			
			if (errBase != MetaIoError.SUCCESS) {
				return err;
			}
			// party is read into an int temporary because ReadI32 fills an int; the later cast
			// accepts any number, even one with no named EnumParty member.
			int tmpparty = 0;
			var errparty = reader.ReadI32(ref tmpparty);
			err = errparty;
			if (errparty != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_AddAttackIntentionSector.party', " + err);
				return err;
			}
			
			this.party = (EnumParty)tmpparty;
			var errradius = reader.ReadFloat(ref radius);
			err = errradius;
			if (errradius != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_AddAttackIntentionSector.radius', " + err);
				return err;
			}
			var errangle = reader.ReadFloat(ref angle);
			err = errangle;
			if (errangle != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_AddAttackIntentionSector.angle', " + err);
				return err;
			}
			var errttl = reader.ReadFloat(ref ttl);
			err = errttl;
			if (errttl != MetaIoError.SUCCESS) {
				MetaHelper.LogError("Failed read 'Script_AddAttackIntentionSector.ttl', " + err);
				return err;
			}
			

			return err;
		}


		/// <summary>
		/// Counts party, radius, angle and ttl, the fields written after the base fields.
		/// </summary>
		public int getFieldsCount()
		{
			return 4;
		}
		
		
		/// <summary>
		/// reset runs before base.copyFrom, and then the four value fields are assigned one by one.
		/// </summary>
		public void copyFrom(Script_AddAttackIntentionSector other)
		{
			reset();
			base.copyFrom(other);
			this.party = other.party;
			this.radius = other.radius;
			this.angle = other.angle;
			this.ttl = other.ttl;
		}
	}
}
