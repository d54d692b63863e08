/*
 * Holds eleven int flag fields and exposes them by index through Get and Set, which every other
 * method goes through. reset sets each flag to -1, writeFields writes each as an i32 in index
 * order, readFields reads them back in that order, and copyFrom copies index by index. write and
 * read add the array framing using getFieldsCount, which must equal Count so the framed length
 * matches what writeFields emits.
 */
namespace game
{
	/// <summary>
	/// A unit's flags. A record's flag is 1 (set), 0 (cleared) or -1 (don't care, the reset
	/// value); a unit's own flags count how many sources set them (Unit.SetFlags). Written as one
	/// i32 per flag in the order of Get's index.
	/// </summary>
	public class ConfUnitFlags : IMetaStruct
	{
		public int is_responsive = -1;
		public int is_mobile = -1;
		public int is_invincible = -1;
		public int ignore_obstacles = -1;
		public int can_be_bumped = -1;
		public int hide_health_bar = -1;
		public int can_use_abilities = -1;
		public int can_be_interrupted = -1;
		public int allow_modifiers_stat_effects = -1;
		public int allow_dot_stat_effects = -1;
		public int allow_disabling_stat_effects = -1;

		public ConfUnitFlags()
		{
		}

		public static uint STATIC_CLASS_ID = 74573925;
		public uint CLASS_ID() { return 74573925; }
		public string CLASS_NAME() { return "ConfUnitFlags"; }

		/// <summary>
		/// Count and getFieldsCount both return 11. Adding a flag needs a new field, a case in Get
		/// and in Set, and a change to both counts.
		/// </summary>
		public int Count()
		{
			return 11;
		}

		public int Get(int i)
		{
			switch(i)
			{
				case 0: return is_responsive;
				case 1: return is_mobile;
				case 2: return is_invincible;
				case 3: return ignore_obstacles;
				case 4: return can_be_bumped;
				case 5: return hide_health_bar;
				case 6: return can_use_abilities;
				case 7: return can_be_interrupted;
				case 8: return allow_modifiers_stat_effects;
				case 9: return allow_dot_stat_effects;
				case 10: return allow_disabling_stat_effects;
			}
			// Any index outside 0..10 throws, so the loops here stop below Count().
			throw new System.ArgumentOutOfRangeException("i");
		}

		public void Set(int i, int v)
		{
			switch(i)
			{
				case 0: is_responsive = v; return;
				case 1: is_mobile = v; return;
				case 2: is_invincible = v; return;
				case 3: ignore_obstacles = v; return;
				case 4: can_be_bumped = v; return;
				case 5: hide_health_bar = v; return;
				case 6: can_use_abilities = v; return;
				case 7: can_be_interrupted = v; return;
				case 8: allow_modifiers_stat_effects = v; return;
				case 9: allow_dot_stat_effects = v; return;
				case 10: allow_disabling_stat_effects = v; return;
			}
			throw new System.ArgumentOutOfRangeException("i");
		}

		public void reset()
		{
			for(int i = 0; i < Count(); ++i)
				Set(i, -1);
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			for(int i = 0; i < Count(); ++i)
				if((err = writer.WriteI32(Get(i))) != MetaIoError.SUCCESS) return err;
			return err;
		}

		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) return err;
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS) return err;
			return reader.EndArray();
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			// Resetting first means a failure at index i leaves flags i through 10 at -1. For
			// example, a failure at 3 keeps flags 0 to 2 as read and leaves 3 to 10 at -1.
			reset();
			for(int i = 0; i < Count(); ++i)
			{
				int v = 0;
				if((err = reader.ReadI32(ref v)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfUnitFlags[" + i + "]', " + err); return err; }
				Set(i, v);
			}
			return err;
		}

		public int getFieldsCount()
		{
			return 11;
		}

		public void copyFrom(ConfUnitFlags other)
		{
			for(int i = 0; i < Count(); ++i)
				Set(i, other.Get(i));
		}
	}
}
