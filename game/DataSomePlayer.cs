/*
 * Serializes a player record together with a list of equipped items as a two-element array. The
 * first element is whatever player.write produces, and the second is a nested array holding one
 * element per item. read reverses this, building a new DataItem for each element read. reset and
 * copyFrom keep the same List instance and only change its contents, so any outside holder of
 * equip sees those changes.
 */
using System.Collections.Generic;

namespace game {
	public class DataSomePlayer : IMetaStruct {

		public static uint STATIC_CLASS_ID = 20154979;

		/// <summary>
		/// Both members start non-null, and reset keeps them so; writeFields calls player.write
		/// without a null check.
		/// </summary>
		public DataPlayer	player = new DataPlayer ();
		public List<DataItem> equip = new List<DataItem>();
		
		public uint CLASS_ID()
		{
			return 20154979;
		}
		
		public string CLASS_NAME()
		{
			return "DataSomePlayer";
		}
		
		public void reset()
		{
			DataSomePlayer self = this;

			// The player object is replaced rather than cleared in place, so a reference to the
			// old player held elsewhere keeps its data.
			self.player = new DataPlayer ();
			player.reset ();
			// The list is recreated only if something set it to null; otherwise Clear empties the
			// existing instance and keeps its capacity.
			if (equip == null) {
				equip = new List<DataItem> ();
			}
			equip.Clear ();

		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;
			
			err = writer.BeginArray(getFieldsCount());
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			err = writeFields(writer);
			if (err != MetaIoError.SUCCESS) {
				return err;
			}

			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			// player.write produces its own framed element, which becomes the first of this
			// record's two fields.
			if ((err = player.write(writer)) != MetaIoError.SUCCESS) {
				return err;
			}

			// A null equip is written as an empty array, so readers still find the second element.
			// Example: with 2 items the header says 2, followed by two item records.
			if ((err = writer.BeginArray(equip != null ? equip.Count : 0)) != MetaIoError.SUCCESS) {
				return err;
			}

			for (int i = 0; equip != null && i < equip.Count; i++) {
				if ((err = equip[i].write(writer)) != MetaIoError.SUCCESS) {
					return err;
				}
			}

			if ((err = writer.EndArray()) != MetaIoError.SUCCESS) {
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

			err = readFields (reader);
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

			reset ();

			// The nested player is read in full before the equip array starts, matching the write
			// order.
			if ((err = player.read(reader)) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataSomePlayer.player', " + err);
				return err;
			}

			if ((err = reader.BeginArray()) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataSomePlayer.equip.BeginArray', " + err);
				return err;
			}
			{
				int n = 0;
				// n is the element count reported by the reader. Capacity is raised up front so
				// that adding n items does not grow the list repeatedly; a count of 0 skips the
				// loop entirely.
				if ((err = reader.GetArraySize(ref n)) != MetaIoError.SUCCESS) {
					return err;
				}
				if (equip.Capacity < n) {
					equip.Capacity = n;
				}
				// Each element gets a fresh DataItem. If one fails, the error is returned and
				// equip keeps the items read before it.
				for (; n > 0; n--) {
					DataItem val = new DataItem ();
					if ((err = val.read(reader)) != MetaIoError.SUCCESS) {
						MetaHelper.LogError ("Failed read 'DataSomePlayer.equip.[]', " + err);
						return err;
					}
					equip.Add (val);
				}
			}
			if ((err = reader.EndArray()) != MetaIoError.SUCCESS) {
				MetaHelper.LogError ("Failed read 'DataSomePlayer.equip.EndArray', " + err);
				return err;
			}

			return err;
		}

		/// <summary>Gets the fields count.</summary>
		/// <returns>The fields count.</returns>
		public int getFieldsCount ()
		{
			// Two fields: the player and the equip array, regardless of how many items it holds.
			return 2;
		}

		/// <summary>
		/// reset replaces player and empties equip before copying. Each item is copied through a
		/// new DataItem, so the two lists do not share item instances.
		/// </summary>
		public void copyFrom(DataSomePlayer other)
		{
			reset();
			player.copyFrom(other.player);
			for (int i = 0; other.equip != null && i < other.equip.Count; i++) {
				var v = new DataItem();
				v.copyFrom(other.equip[i]);
				equip.Add(v);
			}
		}
	}
}
