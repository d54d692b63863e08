/*
 * Debug-settings record: write puts one array of getFieldsCount fields, ConfBase's first and
 * give_items last as a nested u32 array, and read takes them back in the same order; the new
 * members hide ConfBase's, so a call through a ConfBase-typed reference runs ConfBase's version,
 * not these.
 */
using System.Collections.Generic;

namespace game
{
	/// <summary>Debug settings: the proto ids of the items the debug menu drops. Written after the ConfBase fields.</summary>
	public class ConfDebug : ConfBase, IMetaStruct
	{
		public List<uint> give_items = new List<uint>();

		public ConfDebug()
		{
		}

		/// <summary>
		/// AutogenBundle finds this through reflection on the field each type declares itself, so
		/// the id must not repeat another record's.
		/// </summary>
		public static new uint STATIC_CLASS_ID = 113237306;
		public new uint CLASS_ID() { return 113237306; }
		public new string CLASS_NAME() { return "ConfDebug"; }

		public new void reset()
		{
			base.reset();
			give_items.Clear();
		}

		public new MetaIoError write(IDataWriter writer)
		{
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
			// Example: ids 5 and 9 are written as the 2-element array [5, 9], the last element of
			// the outer array.
			if((err = writer.BeginArray(give_items.Count)) != MetaIoError.SUCCESS) return err;
			for(int i = 0; i < give_items.Count; ++i)
				if((err = writer.WriteU32(give_items[i])) != MetaIoError.SUCCESS) return err;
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
			// Reset first, so a read that fails part-way leaves give_items holding only the ids
			// read so far.
			reset();
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS) return err;
			int count = 0;
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS || (err = reader.GetArraySize(ref count)) != MetaIoError.SUCCESS)
			{
				MetaHelper.LogError("Failed read 'ConfDebug.give_items.BeginArray', " + err);
				return err;
			}
			for(; count > 0; --count)
			{
				uint id = 0;
				if((err = reader.ReadU32(ref id)) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ConfDebug.give_items.[]', " + err); return err; }
				give_items.Add(id);
			}
			return reader.EndArray();
		}

		public new int getFieldsCount()
		{
			// ConfBase's 2 fields and give_items.
			return 3;
		}

		public void copyFrom(ConfDebug other)
		{
			// Reset is needed because AddRange appends: without it the ids would be added to those
			// already held.
			reset();
			base.copyFrom(other);
			give_items.AddRange(other.give_items);
		}
	}
}
