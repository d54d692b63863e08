/*
 * Extends the item prototype with a list of unsigned mana values. Each method runs the ProtoItem
 * version first and then handles mana_value. On the stream, the list therefore follows every
 * ProtoItem field inside the same outer array, whose declared size getFieldsCount raises by one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace game
{
	public class ProtoManaJewel : ProtoItem, IMetaStruct
	{
		public List<uint> mana_value = new List<uint>();

		public ProtoManaJewel() {}

		public static uint STATIC_CLASS_ID = 16765647;

		public uint CLASS_ID()
		{
			return 16765647;
		}

		public string CLASS_NAME()
		{
			return "ProtoManaJewel";
		}

		public void reset()
		{
			base.reset();

			// As in the parent, the list is recreated only if it is null, and otherwise it is
			// cleared in place.
			if(mana_value == null) { mana_value = new List<uint>(); }
			mana_value.Clear();
		}

		public MetaIoError write(IDataWriter writer)
		{
			MetaIoError err;

			err = writer.BeginArray(getFieldsCount());
			if(err != MetaIoError.SUCCESS) { return err; }

			err = writeFields(writer);
			if(err != MetaIoError.SUCCESS) { return err; }

			return writer.EndArray();
		}

		public MetaIoError writeFields(IDataWriter writer)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			if((err = base.writeFields(writer)) != MetaIoError.SUCCESS) { return err; }	// parent class fields

			// A null list is written as an empty array, so reading gives back an empty list rather
			// than null.
			if((err = writer.BeginArray((mana_value != null) ? mana_value.Count : 0)) != MetaIoError.SUCCESS) { return err; }
			for(int i = 0; mana_value != null && i < mana_value.Count; i++)
			{
				if((err = writer.WriteU32(mana_value[i])) != MetaIoError.SUCCESS) { return err; }
			}
			if((err = writer.EndArray()) != MetaIoError.SUCCESS) { return err; }

			return err;
		}
		
		public MetaIoError read(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			err = reader.BeginArray();
			if(err != MetaIoError.SUCCESS) { return err; }

			err = readFields(reader);
			if(err != MetaIoError.SUCCESS) { return err; }

			err = reader.EndArray();
			if(err != MetaIoError.SUCCESS) { return err; }

			return err;
		}

		public MetaIoError readFields(IDataReader reader)
		{
			MetaIoError err = MetaIoError.SUCCESS;

			reset();

			// The parent's fields are read first, so mana_value is taken from the end of the
			// stream's field sequence.
			if((err = base.readFields(reader)) != MetaIoError.SUCCESS) { return err; }	// parent class fields
			
			if((err = reader.BeginArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoManaJewel.mana_value.BeginArray', " + err); return err; }
			int mana_valueSize = 0;
			if((err = reader.GetArraySize(ref mana_valueSize)) != MetaIoError.SUCCESS) { return err; }
			// Capacity is grown to the reported size before the loop. With a size of 2, the loop
			// reads two values while the counter goes 2, then 1.
			if(mana_value.Capacity < mana_valueSize) { mana_value.Capacity = mana_valueSize; }
			while(mana_valueSize > 0)
			{
				UInt32 element = 0;
				
				if((err = reader.ReadU32(ref element)) != MetaIoError.SUCCESS)
				{
					MetaHelper.LogError("Failed read 'ProtoManaJewel.mana_value.[]', " + err);
					return err;
				}
				mana_value.Add(element);
				--mana_valueSize;
			}
			if((err = reader.EndArray()) != MetaIoError.SUCCESS) { MetaHelper.LogError("Failed read 'ProtoManaJewel.mana_value.EndArray', " + err); return err; }

			return err;
		}

		/// <summary>
		/// The base count of 27 plus the one mana_value field, making 28.
		/// </summary>
		public int getFieldsCount()
		{
			return 28;
		}

		public void copyFrom(ProtoManaJewel other)
		{
			reset();
			// After reset, the ProtoItem part is copied first and the mana values are then
			// appended one by one, so the list holds exactly other's values in the same order.
			base.copyFrom(other);	// parent class fields
			for(int i0 = 0; other.mana_value != null && i0 < other.mana_value.Count; ++i0)
			{
				mana_value.Add(other.mana_value[i0]);
			}
		}
	}
}
