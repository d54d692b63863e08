/*
 * Holds serializable config records for billing groups, per-currency billing table choices and
 * per-level XP steps. Each record's write emits an array sized by getFieldsCount, and writeFields
 * then emits the fields in a fixed order. readFields calls reset and reads the same fields back in
 * that order, so the write and read sequences must be changed together. ConfBilling,
 * ConfBillingMapping and ConfLevels extend ConfBase: they handle the ConfBase fields first, then
 * one nested array of child records, each handled by the child's own write or read. copyFrom
 * resets the target and rebuilds nested records as new instances, while any reader or writer
 * result other than SUCCESS ends the call and is returned.
 */
using System.Collections.Generic;
namespace game {
/// <summary>
/// One billing group: an id, a list of ConfBillingItem entries, and a title and description that
/// each come either from a single string or from a string list.
/// </summary>
public class ConfBillingGroup : IMetaStruct
{
	/// <summary>
	/// Holds the same literal that CLASS_ID returns; the two must be kept equal, and since the
	/// field is not readonly, assigning it elsewhere would make them differ.
	/// </summary>
	public static uint STATIC_CLASS_ID = 156854403u;

	/// <summary>
	/// Backing value for the title property; when non-empty it takes precedence over __title.
	/// </summary>
	public string _title = string.Empty;
	public string _description = string.Empty;
	public string id = string.Empty;
	/// <summary>
	/// Used by the title getter only when _title is empty.
	/// </summary>
	public List<string> __title = new List<string>();
	public List<string> __description = new List<string>();
	public List<ConfBillingItem> items = new List<ConfBillingItem>();

	/// <summary>
	/// The getter uses MetaHelper.L_T(_title) when _title has at least one character; otherwise it
	/// uses MetaHelper.L_FromList(__title). Setting "" therefore switches the getter back to the
	/// list path, and __title is never changed by the setter.
	/// </summary>
	public string title
	{
		get {
			return _title.Length != 0 ? MetaHelper.L_T(_title) : MetaHelper.L_FromList(__title) ; }
		set { _title = value ; }
	}
	/// <summary>
	/// Chooses its source the same way title does, using _description and __description.
	/// </summary>
	public string description
	{
		get {
			return _description.Length != 0 ? MetaHelper.L_T(_description) : MetaHelper.L_FromList(__description) ; }
		set { _description = value ; }
	}

	public uint CLASS_ID()
	{
		return 156854403u;
	}

	public string CLASS_NAME()
	{
		return "ConfBillingGroup";
	}

	/// <summary>
	/// Lists that are null are recreated before they are cleared, so readFields and copyFrom, which
	/// both call reset first, can Add to them without a null check.
	/// </summary>
	public void reset()
	{
		if (items == null) items = new List<ConfBillingItem>();
		items.Clear();

		_title = string.Empty;

		_description = string.Empty;

		id = string.Empty;

		if (__title == null) __title = new List<string>();
		__title.Clear();

		if (__description == null) __description = new List<string>();
		__description.Clear();

	}

	/// <summary>
	/// Wraps the fields in an array whose declared length is getFieldsCount (6 here). Any failure
	/// from BeginArray or writeFields is returned before EndArray is written.
	/// </summary>
	public MetaIoError write(IDataWriter writer) {
		MetaIoError ret = writer.BeginArray(getFieldsCount());
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = writeFields(writer);
		if (ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return writer.EndArray();
	}
	/// <summary>
	/// Order on the wire: items array, _title, _description, id, __title array, __description
	/// array, which is six values and matches getFieldsCount. The raw backing strings are written,
	/// not the resolved title and description properties.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer) {
		MetaIoError ret = MetaIoError.SUCCESS;
		// A null list is written as an empty array of size 0, so readers always find an array at
		// this position.
		if((ret = writer.BeginArray(items != null ? items.Count : 0 )) != MetaIoError.SUCCESS){
			return ret;
		}
		for(int i = 0; items != null && i < items.Count; ++i){
			// Each item writes its own bracketed array, so items nest as arrays inside this one.
			if((ret = items[i].write(writer)) != MetaIoError.SUCCESS){
				return ret;
			}
		}
		if((ret = writer.EndArray()) != MetaIoError.SUCCESS){
			return ret;
		}

		if((ret = writer.WriteString(_title)) != MetaIoError.SUCCESS){
			return ret;
		}

		if((ret = writer.WriteString(_description)) != MetaIoError.SUCCESS){
			return ret;
		}

		if((ret = writer.WriteString(id)) != MetaIoError.SUCCESS){
			return ret;
		}
		if((ret = writer.BeginArray(__title != null ? __title.Count : 0 )) != MetaIoError.SUCCESS){
			return ret;
		}
		for(int i = 0; __title != null && i < __title.Count; ++i){
			if((ret = writer.WriteString(__title[i])) != MetaIoError.SUCCESS){
				return ret;
			}
		}
		if((ret = writer.EndArray()) != MetaIoError.SUCCESS){
			return ret;
		}

		if((ret = writer.BeginArray(__description != null ? __description.Count : 0 )) != MetaIoError.SUCCESS){
			return ret;
		}
		for(int i = 0; __description != null && i < __description.Count; ++i){
			if((ret = writer.WriteString(__description[i])) != MetaIoError.SUCCESS){
				return ret;
			}
		}
		if((ret = writer.EndArray()) != MetaIoError.SUCCESS){
			return ret;
		}

		return ret;
	}

	/// <summary>
	/// Mirrors write: it opens the outer array, reads the fields and closes the array. It does not
	/// compare the array length with getFieldsCount.
	/// </summary>
	public MetaIoError read(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		ret = reader.BeginArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = readFields(reader);
		if(ret != MetaIoError.SUCCESS){
			return ret;
		}
		ret = reader.EndArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return ret;
	}


	/// <summary>
	/// Calls reset first, so reading into an existing instance replaces its contents instead of
	/// appending. If a step fails, the fields read before it keep their new values and the rest
	/// stay at their reset defaults.
	/// </summary>
	public MetaIoError readFields(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		reset();
		if((ret = reader.BeginArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingGroup.items.BeginArray', " + ret);
			return ret;
		}
		{int __temp_size=0;
		// The array size must be read before any elements; it controls how many elements the loop
		// below pulls.
		ret = reader.GetArraySize(ref __temp_size);
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		// Capacity only grows here. For a size of 3, capacity is raised to at least 3, and the
		// countdown loop then runs for 3, 2 and 1, adding three items. A size of 0 or less skips
		// the loop.
		if (items.Capacity < __temp_size)
			items.Capacity = __temp_size;
		for(;__temp_size>0;--__temp_size){
			// A fresh instance per element, so each list entry is a separate object. A failed
			// element read is not added.
			ConfBillingItem __temp = new ConfBillingItem();
			if((ret = __temp.read(reader)) != MetaIoError.SUCCESS){
				MetaHelper.LogError("Failed read 'ConfBillingGroup.items.[]', " + ret);
				return ret;
			}
			items.Add(__temp);
		}}
		if((ret = reader.EndArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingGroup.items.EndArray', " + ret);
			return ret;
		}
		// The three strings are read in the same order writeFields wrote them, after the items
		// array closes.
		if((ret = reader.ReadString(ref _title)) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingGroup._title', " + ret);
			return ret;
		}
		if((ret = reader.ReadString(ref _description)) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingGroup._description', " + ret);
			return ret;
		}
		if((ret = reader.ReadString(ref id)) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingGroup.id', " + ret);
			return ret;
		}
		if((ret = reader.BeginArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingGroup.__title.BeginArray', " + ret);
			return ret;
		}
		{int __temp_size=0;
		ret = reader.GetArraySize(ref __temp_size);
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		if (__title.Capacity < __temp_size)
			__title.Capacity = __temp_size;
		for(;__temp_size>0;--__temp_size){
			// Each element starts as string.Empty before ReadString fills it by reference.
			string __temp = string.Empty;
			if((ret = reader.ReadString(ref __temp)) != MetaIoError.SUCCESS){
				MetaHelper.LogError("Failed read 'ConfBillingGroup.__title.[]', " + ret);
				return ret;
			}
			__title.Add(__temp);
		}}
		if((ret = reader.EndArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingGroup.__title.EndArray', " + ret);
			return ret;
		}
		if((ret = reader.BeginArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingGroup.__description.BeginArray', " + ret);
			return ret;
		}
		{int __temp_size=0;
		ret = reader.GetArraySize(ref __temp_size);
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		if (__description.Capacity < __temp_size)
			__description.Capacity = __temp_size;
		for(;__temp_size>0;--__temp_size){
			string __temp = string.Empty;
			if((ret = reader.ReadString(ref __temp)) != MetaIoError.SUCCESS){
				MetaHelper.LogError("Failed read 'ConfBillingGroup.__description.[]', " + ret);
				return ret;
			}
			__description.Add(__temp);
		}}
		if((ret = reader.EndArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingGroup.__description.EndArray', " + ret);
			return ret;
		}
		return ret;
	}



	/// <summary>
	/// Must equal the number of values writeFields emits, because write uses it as the outer array
	/// length.
	/// </summary>
	public int getFieldsCount(){
		return 6;
	}

	/// <summary>
	/// Rebuilds items as new ConfBillingItem copies, so later edits to either object's items do not
	/// reach the other. Strings are assigned directly, and the string lists are refilled element by
	/// element into this object's own lists. A null list on other is treated as empty, but a null
	/// other throws.
	/// </summary>
	public void copyFrom(ConfBillingGroup other)
	{
		reset();
		for(var i = 0; other.items != null && i < other.items.Count; ++i){
			ConfBillingItem copy_items = new ConfBillingItem();
			copy_items.copyFrom(other.items[i]);
			items.Add(copy_items);
		}

		_title = other._title;
		_description = other._description;
		id = other.id;

		for(var i = 0; other.__title != null && i < other.__title.Count; ++i){
			__title.Add(other.__title[i]);
		}

		for(var i = 0; other.__description != null && i < other.__description.Count; ++i){
			__description.Add(other.__description[i]);
		}

	}
}
}
namespace game {
/// <summary>
/// Container of billing groups that sits on top of the ConfBase fields.
/// </summary>
public class ConfBilling : ConfBase, IMetaStruct
{
	public static uint STATIC_CLASS_ID = 135776445u;

	/// <summary>
	/// Each group is serialized as its own nested array inside this field's array.
	/// </summary>
	public List<ConfBillingGroup> groups = new List<ConfBillingGroup>();

	public uint CLASS_ID()
	{
		return 135776445u;
	}

	public string CLASS_NAME()
	{
		return "ConfBilling";
	}

	/// <summary>
	/// Declared with new, so it hides ConfBase.reset instead of overriding it. A call through a
	/// ConfBase-typed reference runs only the base version and leaves groups untouched.
	/// </summary>
	public new void reset()
	{
		base.reset();
		if (groups == null) groups = new List<ConfBillingGroup>();
		groups.Clear();

	}

	/// <summary>
	/// Uses this class's getFieldsCount (3) and writeFields, both hidden with new, because the call
	/// is made on the ConfBilling type.
	/// </summary>
	public MetaIoError write(IDataWriter writer) {
		MetaIoError ret = writer.BeginArray(getFieldsCount());
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = writeFields(writer);
		if (ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return writer.EndArray();
	}
	/// <summary>
	/// ConfBase fields are written before groups. readFields reads them in the same order, so the
	/// base part must come first in both methods.
	/// </summary>
	public new MetaIoError writeFields(IDataWriter writer) {
		MetaIoError ret = MetaIoError.SUCCESS;
		if((ret = base.writeFields(writer)) != MetaIoError.SUCCESS) {
			return ret;
		}
		if((ret = writer.BeginArray(groups != null ? groups.Count : 0 )) != MetaIoError.SUCCESS){
			return ret;
		}
		for(int i = 0; groups != null && i < groups.Count; ++i){
			if((ret = groups[i].write(writer)) != MetaIoError.SUCCESS){
				return ret;
			}
		}
		if((ret = writer.EndArray()) != MetaIoError.SUCCESS){
			return ret;
		}

		return ret;
	}

	public MetaIoError read(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		ret = reader.BeginArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = readFields(reader);
		if(ret != MetaIoError.SUCCESS){
			return ret;
		}
		ret = reader.EndArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return ret;
	}


	/// <summary>
	/// reset here clears groups and also calls base.reset before base.readFields consumes the
	/// ConfBase fields. After that, the groups array is read.
	/// </summary>
	public new MetaIoError readFields(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		reset();
		if((ret = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return ret;
		}
		if((ret = reader.BeginArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBilling.groups.BeginArray', " + ret);
			return ret;
		}
		{int __temp_size=0;
		ret = reader.GetArraySize(ref __temp_size);
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		// Same grow-only presizing as in ConfBillingGroup. Each group is read through its own
		// read, which expects its own BeginArray and EndArray.
		if (groups.Capacity < __temp_size)
			groups.Capacity = __temp_size;
		for(;__temp_size>0;--__temp_size){
			ConfBillingGroup __temp = new ConfBillingGroup();
			if((ret = __temp.read(reader)) != MetaIoError.SUCCESS){
				MetaHelper.LogError("Failed read 'ConfBilling.groups.[]', " + ret);
				return ret;
			}
			groups.Add(__temp);
		}}
		if((ret = reader.EndArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBilling.groups.EndArray', " + ret);
			return ret;
		}
		return ret;
	}



	/// <summary>
	/// Outer array length written by write for this class, covering the ConfBase values together
	/// with the groups array.
	/// </summary>
	public new int getFieldsCount(){
		return 3;
	}

	/// <summary>
	/// reset runs before base.copyFrom and the group loop, so groups start empty before the copies
	/// are appended. Each group is a new ConfBillingGroup filled through its own deep copyFrom.
	/// </summary>
	public void copyFrom(ConfBilling other)
	{
		reset();
		base.copyFrom(other);
		for(var i = 0; other.groups != null && i < other.groups.Count; ++i){
			ConfBillingGroup copy_groups = new ConfBillingGroup();
			copy_groups.copyFrom(other.groups[i]);
			groups.Add(copy_groups);
		}
	}
}
}
namespace game {
/// <summary>
/// Per-currency record: a currency code, a table number, and the A/B test tables together with
/// three uint stamp limits.
/// </summary>
public class ConfBillingForCurrency : IMetaStruct
{
	public static uint STATIC_CLASS_ID = 255850831u;

	public string currency_code = string.Empty;
	/// <summary>
	/// Plain uint written with WriteU32, and 0 after reset.
	/// </summary>
	public uint table;
	/// <summary>
	/// Values are written in list order and read back in the same order.
	/// </summary>
	public List<uint> ab_test_tables = new List<uint>();
	public uint ab_test_start_stamp;
	public uint ab_test_end_stamp;
	public uint ab_test_player_reg_stamp_min;

	public uint CLASS_ID()
	{
		return 255850831u;
	}

	public string CLASS_NAME()
	{
		return "ConfBillingForCurrency";
	}

	/// <summary>
	/// Every scalar returns to 0 and the code to string.Empty. The list is kept and cleared, or
	/// recreated if it is null.
	/// </summary>
	public void reset()
	{
		currency_code = string.Empty;

		table = 0;
		if (ab_test_tables == null) ab_test_tables = new List<uint>();
		ab_test_tables.Clear();

		ab_test_start_stamp = 0;

		ab_test_end_stamp = 0;

		ab_test_player_reg_stamp_min = 0;

	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError ret = writer.BeginArray(getFieldsCount());
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = writeFields(writer);
		if (ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return writer.EndArray();
	}
	/// <summary>
	/// Order: currency_code, table, ab_test_tables array, ab_test_start_stamp, ab_test_end_stamp,
	/// ab_test_player_reg_stamp_min. That is six values, matching getFieldsCount.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer) {
		MetaIoError ret = MetaIoError.SUCCESS;
		if((ret = writer.WriteString(currency_code)) != MetaIoError.SUCCESS){
			return ret;
		}

		if((ret = writer.WriteU32(table)) != MetaIoError.SUCCESS){
			return ret;
		}
		// A null list is written as an empty array, the same as an empty list.
		if((ret = writer.BeginArray(ab_test_tables != null ? ab_test_tables.Count : 0 )) != MetaIoError.SUCCESS){
			return ret;
		}
		for(int i = 0; ab_test_tables != null && i < ab_test_tables.Count; ++i){
			if((ret = writer.WriteU32(ab_test_tables[i])) != MetaIoError.SUCCESS){
				return ret;
			}
		}
		if((ret = writer.EndArray()) != MetaIoError.SUCCESS){
			return ret;
		}

		if((ret = writer.WriteU32(ab_test_start_stamp)) != MetaIoError.SUCCESS){
			return ret;
		}

		if((ret = writer.WriteU32(ab_test_end_stamp)) != MetaIoError.SUCCESS){
			return ret;
		}

		if((ret = writer.WriteU32(ab_test_player_reg_stamp_min)) != MetaIoError.SUCCESS){
			return ret;
		}

		return ret;
	}

	/// <summary>
	/// Opens the outer array, delegates to readFields and closes the array. The first failure is
	/// returned.
	/// </summary>
	public MetaIoError read(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		ret = reader.BeginArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = readFields(reader);
		if(ret != MetaIoError.SUCCESS){
			return ret;
		}
		ret = reader.EndArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return ret;
	}


	/// <summary>
	/// Reads in the order writeFields uses, after reset clears the previous state. A failure leaves
	/// the fields after it at 0 or empty.
	/// </summary>
	public MetaIoError readFields(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		reset();
		if((ret = reader.ReadString(ref currency_code)) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingForCurrency.currency_code', " + ret);
			return ret;
		}
		if((ret = reader.ReadU32(ref table)) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingForCurrency.table', " + ret);
			return ret;
		}
		if((ret = reader.BeginArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingForCurrency.ab_test_tables.BeginArray', " + ret);
			return ret;
		}
		{int __temp_size=0;
		// The size read here fixes how many uint elements are consumed. Each element is read into
		// a local and then added.
		ret = reader.GetArraySize(ref __temp_size);
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		if (ab_test_tables.Capacity < __temp_size)
			ab_test_tables.Capacity = __temp_size;
		for(;__temp_size>0;--__temp_size){
			uint __temp = 0;
			if((ret = reader.ReadU32(ref __temp)) != MetaIoError.SUCCESS){
				MetaHelper.LogError("Failed read 'ConfBillingForCurrency.ab_test_tables.[]', " + ret);
				return ret;
			}
			ab_test_tables.Add(__temp);
		}}
		if((ret = reader.EndArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingForCurrency.ab_test_tables.EndArray', " + ret);
			return ret;
		}
		if((ret = reader.ReadU32(ref ab_test_start_stamp)) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingForCurrency.ab_test_start_stamp', " + ret);
			return ret;
		}
		if((ret = reader.ReadU32(ref ab_test_end_stamp)) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingForCurrency.ab_test_end_stamp', " + ret);
			return ret;
		}
		if((ret = reader.ReadU32(ref ab_test_player_reg_stamp_min)) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingForCurrency.ab_test_player_reg_stamp_min', " + ret);
			return ret;
		}
		return ret;
	}



	public int getFieldsCount(){
		return 6;
	}

	/// <summary>
	/// A uint list holds values, so adding each element gives this object an independent list.
	/// Scalars and the string are assigned directly.
	/// </summary>
	public void copyFrom(ConfBillingForCurrency other)
	{
		reset();
		currency_code = other.currency_code;
		table = other.table;
		for(var i = 0; other.ab_test_tables != null && i < other.ab_test_tables.Count; ++i){
			ab_test_tables.Add(other.ab_test_tables[i]);
		}

		ab_test_start_stamp = other.ab_test_start_stamp;
		ab_test_end_stamp = other.ab_test_end_stamp;
		ab_test_player_reg_stamp_min = other.ab_test_player_reg_stamp_min;
	}
}
}
namespace game {
/// <summary>
/// Container of per-currency records on top of the ConfBase fields.
/// </summary>
public class ConfBillingMapping : ConfBase, IMetaStruct
{
	public static uint STATIC_CLASS_ID = 220019827u;

	public List<ConfBillingForCurrency> mapping = new List<ConfBillingForCurrency>();

	public uint CLASS_ID()
	{
		return 220019827u;
	}

	public string CLASS_NAME()
	{
		return "ConfBillingMapping";
	}

	/// <summary>
	/// Hides ConfBase.reset with new; a call through a ConfBase reference skips clearing mapping.
	/// </summary>
	public new void reset()
	{
		base.reset();
		if (mapping == null) mapping = new List<ConfBillingForCurrency>();
		mapping.Clear();

	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError ret = writer.BeginArray(getFieldsCount());
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = writeFields(writer);
		if (ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return writer.EndArray();
	}
	/// <summary>
	/// The ConfBase fields come first, then the mapping array, with each entry written as its own
	/// nested six-value array.
	/// </summary>
	public new MetaIoError writeFields(IDataWriter writer) {
		MetaIoError ret = MetaIoError.SUCCESS;
		if((ret = base.writeFields(writer)) != MetaIoError.SUCCESS) {
			return ret;
		}
		if((ret = writer.BeginArray(mapping != null ? mapping.Count : 0 )) != MetaIoError.SUCCESS){
			return ret;
		}
		for(int i = 0; mapping != null && i < mapping.Count; ++i){
			if((ret = mapping[i].write(writer)) != MetaIoError.SUCCESS){
				return ret;
			}
		}
		if((ret = writer.EndArray()) != MetaIoError.SUCCESS){
			return ret;
		}

		return ret;
	}

	public MetaIoError read(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		ret = reader.BeginArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = readFields(reader);
		if(ret != MetaIoError.SUCCESS){
			return ret;
		}
		ret = reader.EndArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return ret;
	}


	/// <summary>
	/// After reset and the ConfBase fields, reads the mapping array, creating one new
	/// ConfBillingForCurrency per element and adding it only if its read succeeds.
	/// </summary>
	public new MetaIoError readFields(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		reset();
		if((ret = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return ret;
		}
		if((ret = reader.BeginArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingMapping.mapping.BeginArray', " + ret);
			return ret;
		}
		{int __temp_size=0;
		ret = reader.GetArraySize(ref __temp_size);
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		// Presizes the list to the announced count, but never shrinks it.
		if (mapping.Capacity < __temp_size)
			mapping.Capacity = __temp_size;
		for(;__temp_size>0;--__temp_size){
			ConfBillingForCurrency __temp = new ConfBillingForCurrency();
			if((ret = __temp.read(reader)) != MetaIoError.SUCCESS){
				MetaHelper.LogError("Failed read 'ConfBillingMapping.mapping.[]', " + ret);
				return ret;
			}
			mapping.Add(__temp);
		}}
		if((ret = reader.EndArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfBillingMapping.mapping.EndArray', " + ret);
			return ret;
		}
		return ret;
	}



	/// <summary>
	/// Outer array length used by write for this class.
	/// </summary>
	public new int getFieldsCount(){
		return 3;
	}

	/// <summary>
	/// Each mapping entry is copied into a new ConfBillingForCurrency, so the two objects share no
	/// entries.
	/// </summary>
	public void copyFrom(ConfBillingMapping other)
	{
		reset();
		base.copyFrom(other);
		for(var i = 0; other.mapping != null && i < other.mapping.Count; ++i){
			ConfBillingForCurrency copy_mapping = new ConfBillingForCurrency();
			copy_mapping.copyFrom(other.mapping[i]);
			mapping.Add(copy_mapping);
		}
	}
}
}
namespace game {
/// <summary>
/// One level step: a uint level and a double XP delta.
/// </summary>
public class ConfLevel : IMetaStruct
{
	public static uint STATIC_CLASS_ID = 15750798u;

	public uint level;
	/// <summary>
	/// Written with WriteDouble and read with ReadDouble; reset sets it to 0.
	/// </summary>
	public double xp_delta;

	public uint CLASS_ID()
	{
		return 15750798u;
	}

	public string CLASS_NAME()
	{
		return "ConfLevel";
	}

	public void reset()
	{
		level = 0;

		xp_delta = 0;

	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError ret = writer.BeginArray(getFieldsCount());
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = writeFields(writer);
		if (ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return writer.EndArray();
	}
	/// <summary>
	/// Writes level, then xp_delta, which is two values, matching getFieldsCount.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer) {
		MetaIoError ret = MetaIoError.SUCCESS;
		if((ret = writer.WriteU32(level)) != MetaIoError.SUCCESS){
			return ret;
		}

		if((ret = writer.WriteDouble(xp_delta)) != MetaIoError.SUCCESS){
			return ret;
		}

		return ret;
	}

	public MetaIoError read(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		ret = reader.BeginArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = readFields(reader);
		if(ret != MetaIoError.SUCCESS){
			return ret;
		}
		ret = reader.EndArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return ret;
	}


	/// <summary>
	/// Reads level, then xp_delta, after reset zeroes both. If the level read fails, xp_delta stays
	/// 0.
	/// </summary>
	public MetaIoError readFields(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		reset();
		if((ret = reader.ReadU32(ref level)) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfLevel.level', " + ret);
			return ret;
		}
		if((ret = reader.ReadDouble(ref xp_delta)) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfLevel.xp_delta', " + ret);
			return ret;
		}
		return ret;
	}



	public int getFieldsCount(){
		return 2;
	}

	/// <summary>
	/// Both fields are value types, so assigning them copies them.
	/// </summary>
	public void copyFrom(ConfLevel other)
	{
		reset();
		level = other.level;
		xp_delta = other.xp_delta;
	}
}
}
namespace game {
/// <summary>
/// Container of level steps that follows the ConfBase fields.
/// </summary>
public class ConfLevels : ConfBase, IMetaStruct
{
	public static uint STATIC_CLASS_ID = 27169146u;

	public List<ConfLevel> levels = new List<ConfLevel>();

	public uint CLASS_ID()
	{
		return 27169146u;
	}

	public string CLASS_NAME()
	{
		return "ConfLevels";
	}

	/// <summary>
	/// Hides ConfBase.reset with new; levels is cleared only when the call is made on a
	/// ConfLevels-typed reference.
	/// </summary>
	public new void reset()
	{
		base.reset();
		if (levels == null) levels = new List<ConfLevel>();
		levels.Clear();

	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError ret = writer.BeginArray(getFieldsCount());
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = writeFields(writer);
		if (ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return writer.EndArray();
	}
	/// <summary>
	/// Writes the ConfBase fields, then the levels array, with each ConfLevel as a nested two-value
	/// array.
	/// </summary>
	public new MetaIoError writeFields(IDataWriter writer) {
		MetaIoError ret = MetaIoError.SUCCESS;
		if((ret = base.writeFields(writer)) != MetaIoError.SUCCESS) {
			return ret;
		}
		if((ret = writer.BeginArray(levels != null ? levels.Count : 0 )) != MetaIoError.SUCCESS){
			return ret;
		}
		for(int i = 0; levels != null && i < levels.Count; ++i){
			if((ret = levels[i].write(writer)) != MetaIoError.SUCCESS){
				return ret;
			}
		}
		if((ret = writer.EndArray()) != MetaIoError.SUCCESS){
			return ret;
		}

		return ret;
	}

	public MetaIoError read(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		ret = reader.BeginArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		ret = readFields(reader);
		if(ret != MetaIoError.SUCCESS){
			return ret;
		}
		ret = reader.EndArray();
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		return ret;
	}


	/// <summary>
	/// The list order in the stream is kept as is: levels are appended in read order and are not
	/// sorted by the level field.
	/// </summary>
	public new MetaIoError readFields(IDataReader reader) {
		MetaIoError ret = MetaIoError.SUCCESS;
		reset();
		if((ret = base.readFields(reader)) != MetaIoError.SUCCESS) {
			return ret;
		}
		if((ret = reader.BeginArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfLevels.levels.BeginArray', " + ret);
			return ret;
		}
		{int __temp_size=0;
		ret = reader.GetArraySize(ref __temp_size);
		if(ret != MetaIoError.SUCCESS) {
			return ret;
		}
		// Grow-only presizing based on the announced element count.
		if (levels.Capacity < __temp_size)
			levels.Capacity = __temp_size;
		for(;__temp_size>0;--__temp_size){
			ConfLevel __temp = new ConfLevel();
			if((ret = __temp.read(reader)) != MetaIoError.SUCCESS){
				MetaHelper.LogError("Failed read 'ConfLevels.levels.[]', " + ret);
				return ret;
			}
			levels.Add(__temp);
		}}
		if((ret = reader.EndArray()) != MetaIoError.SUCCESS){
			MetaHelper.LogError("Failed read 'ConfLevels.levels.EndArray', " + ret);
			return ret;
		}
		return ret;
	}



	/// <summary>
	/// Outer array length passed to BeginArray by write for this class.
	/// </summary>
	public new int getFieldsCount(){
		return 3;
	}

	/// <summary>
	/// Clears first, copies the ConfBase part, then adds a new ConfLevel copy for each source entry
	/// in order.
	/// </summary>
	public void copyFrom(ConfLevels other)
	{
		reset();
		base.copyFrom(other);
		for(var i = 0; other.levels != null && i < other.levels.Count; ++i){
			ConfLevel copy_levels = new ConfLevel();
			copy_levels.copyFrom(other.levels[i]);
			levels.Add(copy_levels);
		}
	}
}
}
