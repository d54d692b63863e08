/*
 * Shop record: write and read wrap getFieldsCount fields in one array, ConfBase's first, then
 * boosters and lockboxes, each as a nested array of ConfShopItem records, read back in the written
 * order through WriteList and ReadList; copyFrom gives fresh items.
 */
using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// The shop's offer: its booster and lockbox rows, written after the ConfBase fields as two
	/// arrays.
	/// </summary>
	public class ConfShop : ConfBase, IMetaStruct
	{
		public List<ConfShopItem> boosters = new List<ConfShopItem>();
		public List<ConfShopItem> lockboxes = new List<ConfShopItem>();

		public ConfShop()
		{
		}

		/// <summary>
		/// Declared here, not inherited, because AutogenBundle reads only the field each type
		/// declares itself.
		/// </summary>
		public static new uint STATIC_CLASS_ID = 106886700;
		public new uint CLASS_ID() { return 106886700; }
		public new string CLASS_NAME() { return "ConfShop"; }

		public new void reset()
		{
			base.reset();
			boosters.Clear();
			lockboxes.Clear();
		}

		public new MetaIoError write(IDataWriter writer)
		{
			MetaIoError err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}

		/// <summary>
		/// Writes the count as the array size, then each item as its own record; the first error is
		/// returned at once.
		/// </summary>
		static MetaIoError WriteList(IDataWriter writer, List<ConfShopItem> list)
		{
			MetaIoError err;
			if((err = writer.BeginArray(list.Count)) != MetaIoError.SUCCESS) return err;
			for(int i = 0; i < list.Count; ++i)
				if((err = list[i].write(writer)) != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}

		/// <summary>
		/// Appends to list without clearing it, so readFields resets both lists before calling it;
		/// an item whose read fails is logged by list name and not added.
		/// </summary>
		static MetaIoError ReadList(IDataReader reader, List<ConfShopItem> list, string name)
		{
			MetaIoError err;
			int count = 0;
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS || (err = reader.GetArraySize(ref count)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfShop." + name + ".BeginArray', " + err);
				return err;
			}
			for(; count > 0; --count)
			{
				var item = new ConfShopItem();
				if((err = item.read(reader)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfShop." + name + ".[]', " + err); return err; }
				list.Add(item);
			}
			return reader.EndArray();
		}

		public new MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
			// Example: one booster and no lockboxes give a 4-element array, ConfBase's fields then
			// [booster] and [].
			if((err = WriteList(writer, boosters)) != MetaIoError.SUCCESS) return err;
			return WriteList(writer, lockboxes);
		}

		public new MetaIoError read(IDataReader reader)
		{
			MetaIoError err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) return err;
			err = readFields(reader);
			if(err != MetaIoError.SUCCESS) return err;
			return reader.EndArray();
		}

		public new MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err;
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
			// boosters is read before lockboxes, matching writeFields; swapping either side would
			// load each list with the other's rows.
			if((err = ReadList(reader, boosters, "boosters")) != MetaIoError.SUCCESS) return err;
			return ReadList(reader, lockboxes, "lockboxes");
		}

		public new int getFieldsCount()
		{
			// ConfBase's 2 fields and these 2.
			return 4;
		}

		public void copyFrom(ConfShop other)
		{
			reset();
			base.copyFrom(other);
			for(int i = 0; i < other.boosters.Count; ++i)
			{
				// Each row gets a new ConfShopItem filled by its copyFrom, so this shop never
				// shares an item object with other.
				var item = new ConfShopItem();
				item.copyFrom(other.boosters[i]);
				boosters.Add(item);
			}
			for(int i = 0; i < other.lockboxes.Count; ++i)
			{
				var item = new ConfShopItem();
				item.copyFrom(other.lockboxes[i]);
				lockboxes.Add(item);
			}
		}
	}
}
