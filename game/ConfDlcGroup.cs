/*
 * Pairs a type string with a list of ConfDlcItem entries and serializes them as a two-value array:
 * the string, then a nested array of items, each written and read through ConfDlcItem's own write
 * and read. readFields calls reset first so items are appended to an empty list, and copyFrom
 * builds fresh ConfDlcItem copies rather than sharing the source's objects.
 */
using System;
using System.Collections.Generic;

namespace game
{
public class ConfDlcGroup : IMetaStruct
{ 
 	public string type = string.Empty;
	public List<ConfDlcItem> items = new List<ConfDlcItem>();
public ConfDlcGroup() {
}
public static uint STATIC_CLASS_ID = 181470930;
public uint CLASS_ID() {return 181470930;}
public string CLASS_NAME() {return "ConfDlcGroup";}
public void reset() {
	type = string.Empty;
if(items == null) items = new List<ConfDlcItem>();
	 items.Clear();
}
public MetaIoError write(IDataWriter writer) {
	MetaIoError er = writer.BeginArray(getFieldsCount());
	if (er != MetaIoError.SUCCESS) return er;
	er = writeFields(writer);
	if (er != MetaIoError.SUCCESS) return er;
	return writer.EndArray();
}
public MetaIoError writeFields(IDataWriter writer) {
	MetaIoError er = MetaIoError.SUCCESS;
	if((er = writer.WriteString(type)) != MetaIoError.SUCCESS) return er;
	// A null items list is written as an array of zero entries.
	if((er = writer.BeginArray(items == null ? 0 : items.Count)) != MetaIoError.SUCCESS) return er;
	for(int __items = 0; items != null && __items < items.Count; __items++) {
		if((er = items[__items].write(writer)) != MetaIoError.SUCCESS) return er;
	}
	if((er = writer.EndArray()) != MetaIoError.SUCCESS) return er;
return er;
}
public MetaIoError read(IDataReader reader) {
	MetaIoError er = MetaIoError.SUCCESS;
	er = reader.BeginArray();
	if (er != MetaIoError.SUCCESS) return er;
	er = readFields(reader);
	if (er != MetaIoError.SUCCESS) return er;
	er = reader.EndArray();
	if (er != MetaIoError.SUCCESS) return er;
	return er;
}
public MetaIoError readFields(IDataReader reader) {
	MetaIoError er = MetaIoError.SUCCESS;
	// Empties items so the loop below, which only appends, does not mix in entries from an earlier
	// read; if an element read fails, the items already added stay in the list.
	reset();
	if((er = reader.ReadString(ref type)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfDlcGroup.type', " + er); return er;	}
	if((er = reader.BeginArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfDlcGroup.items.BeginArray', " + er); return er;	}
	{
		int array_size = 0;
		if((er = reader.GetArraySize(ref array_size)) != MetaIoError.SUCCESS)
			return er;
		// Capacity is grown once from the reported count; for a count of 0 the list stays empty
		// and EndArray is read next.
		if (items.Capacity < array_size) items.Capacity = array_size;
		while(array_size > 0) {
			ConfDlcItem conftmp_items = new ConfDlcItem();
 			if((er = conftmp_items.read(reader)) != MetaIoError.SUCCESS)
			{ MetaHelper.LogError("Failed read 'ConfDlcGroup.items.[]', " + er); return er;	}
			items.Add(conftmp_items);
			array_size--;
		}
	}
	if((er = reader.EndArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfDlcGroup.items.EndArray', " + er); return er;	}
return er;
}
public int getFieldsCount() {
// Two values: type and the items array.
return 2;
}
public void copyFrom(ConfDlcGroup other) {
	reset();
	type = other.type;
	for(int __items = 0; other.items != null && __items < other.items.Count; __items++) {
		var _copy_items = new ConfDlcItem();
		_copy_items.copyFrom(other.items[__items]);
		items.Add(_copy_items);
	}
return;
}

} // proto
}
