/*
 * Extends ConfBase with a list of ConfDlcGroup entries; reset, writeFields, readFields and
 * copyFrom each handle the base part first and then the groups, so base values precede the groups
 * array on the wire. Each group carries its own ConfDlcItem list, so reading or copying walks
 * summary, groups and items in turn.
 */
using System;
using System.Collections.Generic;

namespace game
{
public class ConfDlcSummary : ConfBase , IMetaStruct
{ 
 	public List<ConfDlcGroup> groups = new List<ConfDlcGroup>();
public ConfDlcSummary() {
}
public static uint STATIC_CLASS_ID = 58307928;
public uint CLASS_ID() {return 58307928;}
public string CLASS_NAME() {return "ConfDlcSummary";}
public void reset() {
	base.reset();
if(groups == null) groups = new List<ConfDlcGroup>();
	 groups.Clear();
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
	// Base values must come before the groups array because readFields reads them in that order.
	er = base.writeFields(writer); 
	if (er != MetaIoError.SUCCESS) return er;
	if((er = writer.BeginArray(groups == null ? 0 : groups.Count)) != MetaIoError.SUCCESS) return er;
	for(int __groups = 0; groups != null && __groups < groups.Count; __groups++) {
		if((er = groups[__groups].write(writer)) != MetaIoError.SUCCESS) return er;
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
	// reset also calls base.reset, so both parts start from defaults before reading.
	reset();
	er = base.readFields(reader);
	if (er != MetaIoError.SUCCESS) return er;
	if((er = reader.BeginArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfDlcSummary.groups.BeginArray', " + er); return er;	}
	{
		int array_size = 0;
		if((er = reader.GetArraySize(ref array_size)) != MetaIoError.SUCCESS)
			return er;
		// A count of zero leaves groups empty and goes straight to EndArray.
		if (groups.Capacity < array_size) groups.Capacity = array_size;
		while(array_size > 0) {
			ConfDlcGroup conftmp_groups = new ConfDlcGroup();
 			if((er = conftmp_groups.read(reader)) != MetaIoError.SUCCESS)
			{ MetaHelper.LogError("Failed read 'ConfDlcSummary.groups.[]', " + er); return er;	}
			groups.Add(conftmp_groups);
			array_size--;
		}
	}
	if((er = reader.EndArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfDlcSummary.groups.EndArray', " + er); return er;	}
return er;
}
public int getFieldsCount() {
// write uses this as the outer array size, so it must equal the values base.writeFields emits plus
// one for groups.
return 3;
}
public void copyFrom(ConfDlcSummary other) {
	reset();
	// Base values are copied after reset; groups are rebuilt as new ConfDlcGroup objects, each
	// deep-copying its items.
	base.copyFrom(other);
	for(int __groups = 0; other.groups != null && __groups < other.groups.Count; __groups++) {
		var _copy_groups = new ConfDlcGroup();
		_copy_groups.copyFrom(other.groups[__groups]);
		groups.Add(_copy_groups);
	}
return;
}

} // proto
}
