/*
 * Holds a configuration record (id, title, price fields, a reward list and two icons) and moves it
 * to and from an IDataWriter/IDataReader as one array of ten values in a fixed order. write and
 * read only add the enclosing BeginArray/EndArray around writeFields and readFields, and those two
 * must list the fields in exactly the same order and types. readFields and copyFrom both start
 * with reset, so a reused instance carries nothing over.
 */
using System;
using System.Collections.Generic;

namespace game
{
public class ConfBillingItem : IMetaStruct
{ 
 	public string id = string.Empty;
	public string _title = string.Empty;
	public List<string> __title = new List<string>();
	public uint usd_price;
	public byte best;
	public List<ItemAmount> reward = new List<ItemAmount>();
	public uint profit_percent;
	public ConfAtlasItem icon = new ConfAtlasItem();
	public ConfAtlasItem icon_no_bg = new ConfAtlasItem();
	public byte custom_success_ui_bg;
	/// <summary>
	/// The getter prefers _title: with _title "x" it returns MetaHelper.L_T("x") and ignores
	/// __title; only when _title is empty is __title passed to MetaHelper.L_FromList. The setter
	/// changes _title only.
	/// </summary>
	public string title {
		get { return _title.Length > 0 ? MetaHelper.L_T(_title) : MetaHelper.L_FromList(__title); }
		set { _title = value; }
	}
public ConfBillingItem() {
}
/// <summary>
/// CLASS_ID returns this same literal, so the two must change together.
/// </summary>
public static uint STATIC_CLASS_ID = 34400151;
public uint CLASS_ID() {return 34400151;}
public string CLASS_NAME() {return "ConfBillingItem";}
/// <summary>
/// Lists and nested atlas items are recreated if null and cleared or reset otherwise, so readFields
/// and copyFrom can append to them without null checks.
/// </summary>
public void reset() {
	id = string.Empty;
	_title = string.Empty;
	usd_price = 0;
	best = 0;
if(reward == null) reward = new List<ItemAmount>();
	 reward.Clear();
	profit_percent = 0;
if(icon == null) icon = new ConfAtlasItem();
	 icon.reset();
if(icon_no_bg == null) icon_no_bg = new ConfAtlasItem();
	 icon_no_bg.reset();
	custom_success_ui_bg = 0;
if(__title == null) __title = new List<string>();
	 __title.Clear();
}
public MetaIoError write(IDataWriter writer) {
	// The declared size comes from getFieldsCount, so it has to match the number of values
	// writeFields emits.
	MetaIoError er = writer.BeginArray(getFieldsCount());
	if (er != MetaIoError.SUCCESS) return er;
	er = writeFields(writer);
	if (er != MetaIoError.SUCCESS) return er;
	return writer.EndArray();
}
/// <summary>
/// The first non-SUCCESS result stops writing and is returned, leaving a partial record in the
/// writer.
/// </summary>
public MetaIoError writeFields(IDataWriter writer) {
	MetaIoError er = MetaIoError.SUCCESS;
	if((er = writer.WriteString(id)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteString(_title)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteU32(usd_price)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteU8(best)) != MetaIoError.SUCCESS) return er;
	// A null list is written as an empty array, so the reader sees a count of zero.
	if((er = writer.BeginArray(reward == null ? 0 : reward.Count)) != MetaIoError.SUCCESS) return er;
	for(int __reward = 0; reward != null && __reward < reward.Count; __reward++) {
		if((er = reward[__reward].write(writer)) != MetaIoError.SUCCESS) return er;
	}
	if((er = writer.EndArray()) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteU32(profit_percent)) != MetaIoError.SUCCESS) return er;
	if((er = icon.write(writer)) != MetaIoError.SUCCESS) return er;
	if((er = icon_no_bg.write(writer)) != MetaIoError.SUCCESS) return er;
	if((er = writer.WriteU8(custom_success_ui_bg)) != MetaIoError.SUCCESS) return er;
	// __title goes last although it is declared third, and readFields reads it last too; moving it
	// on one side only would shift every later value.
	if((er = writer.BeginArray(__title == null ? 0 : __title.Count)) != MetaIoError.SUCCESS) return er;
	for(int ___title = 0; __title != null && ___title < __title.Count; ___title++) {
		if((er = writer.WriteString(__title[___title])) != MetaIoError.SUCCESS) return er;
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
/// <summary>
/// Each failed read is logged with the field's qualified name and returned at once; fields after
/// the failure keep the defaults set by reset.
/// </summary>
public MetaIoError readFields(IDataReader reader) {
	MetaIoError er = MetaIoError.SUCCESS;
	// Without this, reward and __title would keep entries from an earlier read, since the loops
	// below only Add.
	reset();
	if((er = reader.ReadString(ref id)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.id', " + er); return er;	}
	if((er = reader.ReadString(ref _title)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem._title', " + er); return er;	}
	if((er = reader.ReadU32(ref usd_price)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.usd_price', " + er); return er;	}
	if((er = reader.ReadU8(ref best)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.best', " + er); return er;	}
	if((er = reader.BeginArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.reward.BeginArray', " + er); return er;	}
	{
		int array_size = 0;
		if((er = reader.GetArraySize(ref array_size)) != MetaIoError.SUCCESS)
			return er;
		// Pre-sizes from the reported count; a count of zero skips the loop and leaves the list
		// empty.
		if (reward.Capacity < array_size) reward.Capacity = array_size;
		while(array_size > 0) {
			ItemAmount conftmp_reward = new ItemAmount();
 			if((er = conftmp_reward.read(reader)) != MetaIoError.SUCCESS)
			{ MetaHelper.LogError("Failed read 'ConfBillingItem.reward.[]', " + er); return er;	}
			reward.Add(conftmp_reward);
			array_size--;
		}
	}
	if((er = reader.EndArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.reward.EndArray', " + er); return er;	}
	if((er = reader.ReadU32(ref profit_percent)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.profit_percent', " + er); return er;	}
	if((er = icon.read(reader)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.icon', " + er); return er;	}
	if((er = icon_no_bg.read(reader)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.icon_no_bg', " + er); return er;	}
	if((er = reader.ReadU8(ref custom_success_ui_bg)) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.custom_success_ui_bg', " + er); return er;	}
	if((er = reader.BeginArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.__title.BeginArray', " + er); return er;	}
	{
		int array_size = 0;
		if((er = reader.GetArraySize(ref array_size)) != MetaIoError.SUCCESS)
			return er;
		if (__title.Capacity < array_size) __title.Capacity = array_size;
		while(array_size > 0) {
			string conftmp___title = string.Empty;
 			if((er = reader.ReadString(ref conftmp___title)) != MetaIoError.SUCCESS)
			{ MetaHelper.LogError("Failed read 'ConfBillingItem.__title.[]', " + er); return er;	}
			__title.Add(conftmp___title);
			array_size--;
		}
	}
	if((er = reader.EndArray()) != MetaIoError.SUCCESS)
	{ MetaHelper.LogError("Failed read 'ConfBillingItem.__title.EndArray', " + er); return er;	}
return er;
}
/// <summary>
/// Ten values: id, _title, usd_price, best, reward, profit_percent, icon, icon_no_bg,
/// custom_success_ui_bg and __title.
/// </summary>
public int getFieldsCount() {
return 10;
}
/// <summary>
/// other must not be null. Rewards become new ItemAmount objects, icons go through the existing
/// objects' copyFrom, and title strings are shared, which is harmless because strings are
/// immutable.
/// </summary>
public void copyFrom(ConfBillingItem other) {
	reset();
	id = other.id;
	_title = other._title;
	usd_price = other.usd_price;
	best = other.best;
	for(int __reward = 0; other.reward != null && __reward < other.reward.Count; __reward++) {
		var _copy_reward = new ItemAmount();
		_copy_reward.copyFrom(other.reward[__reward]);
		reward.Add(_copy_reward);
	}
	profit_percent = other.profit_percent;
	icon.copyFrom(other.icon);
	icon_no_bg.copyFrom(other.icon_no_bg);
	custom_success_ui_bg = other.custom_success_ui_bg;
	for(int ___title = 0; other.__title != null && ___title < other.__title.Count; ___title++) {
		__title.Add(other.__title[___title]);
	}
return;
}

} // proto
}
