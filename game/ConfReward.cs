/*
 * Describes a reward node with six numeric fields and two nested lists of further ConfReward
 * nodes, one_of and all, so a reward forms a tree. write, read and copyFrom recurse into both
 * lists, each child wrapped in its own array, and the recursion goes as deep as the tree. Eight
 * values are serialized in a fixed order: the six numbers first, then one_of, then all.
 */
using System;
using System.Collections.Generic;

namespace game
{
public class ConfReward : IMetaStruct
{ 
 	/// <summary>
 	/// p, p_max, amount and times start non-zero here; reset repeats the same values, so a default
 	/// change must be made in both places.
 	/// </summary>
 	public uint p = 100;
	public uint p_max = 100;
	public uint proto_id;
	public uint amount = 1;
	public uint amount2;
	public uint times = 1;
	public List<ConfReward> one_of = new List<ConfReward>();
	public List<ConfReward> all = new List<ConfReward>();
public ConfReward() {
}
public static uint STATIC_CLASS_ID = 6653744;
public uint CLASS_ID() {return 6653744;}
public string CLASS_NAME() {return "ConfReward";}
/// <summary>
/// Restores the initializer defaults rather than zero: p and p_max become 100, amount and times 1,
/// proto_id and amount2 0, and both lists empty.
/// </summary>
public void reset() {
	p = 100;
	p_max = 100;
	proto_id = 0;
	amount = 1;
	amount2 = 0;
	times = 1;
if(one_of == null) one_of = new List<ConfReward>();
	 one_of.Clear();
if(all == null) all = new List<ConfReward>();
	 all.Clear();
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
	// All six numbers are unsigned 32-bit, matching the ReadU32 calls in readFields one for one.
	if((er = writer.WriteU32(p)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteU32(p_max)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteU32(proto_id)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteU32(amount)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteU32(amount2)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteU32(times)) != MetaIoError.SUCCESS) return er;
	// one_of is written before all; a null list is written as zero entries.
	if((er = writer.BeginArray(one_of == null ? 0 : one_of.Count)) != MetaIoError.SUCCESS) return er;
	for(int __one_of = 0; one_of != null && __one_of < one_of.Count; __one_of++) {
		if((er = one_of[__one_of].write(writer)) != MetaIoError.SUCCESS) return er;
	}
	if((er = writer.EndArray()) != MetaIoError.SUCCESS) return er;
	if((er = writer.BeginArray(all == null ? 0 : all.Count)) != MetaIoError.SUCCESS) return er;
	for(int __all = 0; all != null && __all < all.Count; __all++) {
		if((er = all[__all].write(writer)) != MetaIoError.SUCCESS) return er;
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
	// Fields after a failing read keep these defaults, for example times stays 1 if reading stops
	// at amount, instead of holding values from a previous read.
	reset();
	if((er = reader.ReadU32(ref p)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfReward.p', " + er); return er;	}
	if((er = reader.ReadU32(ref p_max)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfReward.p_max', " + er); return er;	}
	if((er = reader.ReadU32(ref proto_id)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfReward.proto_id', " + er); return er;	}
	if((er = reader.ReadU32(ref amount)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfReward.amount', " + er); return er;	}
	if((er = reader.ReadU32(ref amount2)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfReward.amount2', " + er); return er;	}
	if((er = reader.ReadU32(ref times)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfReward.times', " + er); return er;	}
	if((er = reader.BeginArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfReward.one_of.BeginArray', " + er); return er;	}
	{
		int array_size = 0;
		if((er = reader.GetArraySize(ref array_size)) != MetaIoError.SUCCESS)
			return er;
		if (one_of.Capacity < array_size) one_of.Capacity = array_size;
		while(array_size > 0) {
			// Each child is read through read, which reaches readFields and so recurses into that
			// child's own one_of and all lists.
			ConfReward conftmp_one_of = new ConfReward();
 			if((er = conftmp_one_of.read(reader)) != MetaIoError.SUCCESS)
			{ MetaHelper.LogError("Failed read 'ConfReward.one_of.[]', " + er); return er;	}
			one_of.Add(conftmp_one_of);
			array_size--;
		}
	}
	if((er = reader.EndArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfReward.one_of.EndArray', " + er); return er;	}
	if((er = reader.BeginArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfReward.all.BeginArray', " + er); return er;	}
	{
		int array_size = 0;
		if((er = reader.GetArraySize(ref array_size)) != MetaIoError.SUCCESS)
			return er;
		if (all.Capacity < array_size) all.Capacity = array_size;
		while(array_size > 0) {
			ConfReward conftmp_all = new ConfReward();
 			if((er = conftmp_all.read(reader)) != MetaIoError.SUCCESS)
			{ MetaHelper.LogError("Failed read 'ConfReward.all.[]', " + er); return er;	}
			all.Add(conftmp_all);
			array_size--;
		}
	}
	if((er = reader.EndArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfReward.all.EndArray', " + er); return er;	}
return er;
}
public int getFieldsCount() {
// Eight values: p, p_max, proto_id, amount, amount2, times, one_of and all.
return 8;
}
/// <summary>
/// Builds a new ConfReward for every node of other's tree, so the copy shares no nested objects
/// with the source; other must not be null.
/// </summary>
public void copyFrom(ConfReward other) {
	reset();
	p = other.p;
	p_max = other.p_max;
	proto_id = other.proto_id;
	amount = other.amount;
	amount2 = other.amount2;
	times = other.times;
	for(int __one_of = 0; other.one_of != null && __one_of < other.one_of.Count; __one_of++) {
		var _copy_one_of = new ConfReward();
		_copy_one_of.copyFrom(other.one_of[__one_of]);
		one_of.Add(_copy_one_of);
	}
	for(int __all = 0; other.all != null && __all < other.all.Count; __all++) {
		var _copy_all = new ConfReward();
		_copy_all.copyFrom(other.all[__all]);
		all.Add(_copy_all);
	}
return;
}

} // proto
}
