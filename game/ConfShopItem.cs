/*
 * Serializes a shop row as an array framed by write and read, with writeFields and readFields
 * handling the two members in order. read reaches readFields, which resets first, so values read
 * before a failure are kept and everything after it stays at its default. copyFrom fills this
 * row's own ItemAmount through ItemAmount.copyFrom instead of taking other's instance.
 */
namespace game
{
	/// <summary>One shop row: the item sold and its price. Written as [item, u32 price].</summary>
	public class ConfShopItem : IMetaStruct
	{
		public ItemAmount item = new ItemAmount();
		public uint price;

		public ConfShopItem()
		{
			// The item's own reset runs at construction, so a new row starts in the same state
			// reset() gives.
			item.reset();
		}

		public static uint STATIC_CLASS_ID = 46068647;
		public uint CLASS_ID() { return 46068647; }
		public string CLASS_NAME() { return "ConfShopItem"; }

		public void reset()
		{
			item.reset();
			price = 0;
		}

		public MetaIoError write(IDataWriter writer)
		{
			// The array length comes from getFieldsCount, so it must match the number of values
			// writeFields emits, which is 2 here.
			MetaIoError err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err;
			if((err = item.write(writer)) != MetaIoError.SUCCESS) return err;
			return writer.WriteU32(price);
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
			MetaIoError err;
			// Because of this reset, a read that fails at price leaves price at 0 instead of a
			// stale value.
			reset();
			if((err = item.read(reader)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfShopItem.item', " + err); return err; }
			if((err = reader.ReadU32(ref price)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfShopItem.price', " + err); return err; }
			return err;
		}

		public int getFieldsCount()
		{
			return 2;
		}

		public void copyFrom(ConfShopItem other)
		{
			item.copyFrom(other.item);
			price = other.price;
		}
	}
}
