/*
 * Holds a list of loot options and moves it to and from a stream through IDataWriter and
 * IDataReader. write and read wrap writeFields and readFields in one array. ProtoBase's fields
 * come first, then items as a nested array in which each option writes its own value. Each step
 * returns the first error it meets. copyFrom builds a deep copy.
 */
using System.Collections.Generic;

namespace game
{
	/// <summary>
	/// A loot selector: options that each hold a level range [levels[0], levels[1]] and the loot
	/// for it. Written after ProtoBase's fields.
	/// </summary>
	public class ProtoLootOptions : ProtoBase, IMetaStruct
	{
		public List<ConfLootOption> items = new List<ConfLootOption>();

		public ProtoLootOptions()
		{
		}

		public static new uint STATIC_CLASS_ID = 90189591;
		public new uint CLASS_ID() { return 90189591; }
		public new string CLASS_NAME() { return "ProtoLootOptions"; }

		public new void reset()
		{
			base.reset();
			items.Clear();
		}

		public new MetaIoError write(IDataWriter writer)
		{
			// The header count is written before the fields, so it must equal what writeFields
			// emits: 5 base fields plus the items array gives 6.
			MetaIoError err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS) return err;
			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
		}

		public new MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err;
			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) return err;
			if((err = writer.BeginArray(items.Count)) != MetaIoError.SUCCESS) return err;
			for(int i = 0; i < items.Count; ++i)
				if((err = items[i].write(writer)) != MetaIoError.SUCCESS) return err;
			return writer.EndArray();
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
			// Clearing first means reading into a reused object replaces its items instead of
			// appending to them.
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
			int count = 0;
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS || (err = reader.GetArraySize(ref count)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ProtoLootOptions.items.BeginArray', " + err);
				return err;
			}
			// The loop runs once per element that GetArraySize reports. A count of zero or less
			// adds no items.
			for(; count > 0; --count)
			{
				var item = new ConfLootOption();
				if((err = item.read(reader)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoLootOptions.items.[]', " + err); return err; }
				items.Add(item);
			}
			return reader.EndArray();
		}

		public new int getFieldsCount()
		{
			// ProtoBase's 5 fields and items.
			return 6;
		}

		public void copyFrom(ProtoLootOptions other)
		{
			reset();
			base.copyFrom(other);
			// Each option is a new ConfLootOption filled from the source, so the two lists share
			// no option objects.
			for(int i = 0; i < other.items.Count; ++i)
			{
				var item = new ConfLootOption();
				item.copyFrom(other.items[i]);
				items.Add(item);
			}
		}
	}
}
