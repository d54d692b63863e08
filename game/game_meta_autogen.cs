/*
 * Defines configuration records for crafting, script lists, lockboxes and dungeon lockbox loot.
 * Each record can reset to defaults, write itself to an IDataWriter, read itself from an
 * IDataReader and copy from another instance of its own type. Every record is framed as one array:
 * write opens it with getFieldsCount() entries, writeFields emits the values in declaration order,
 * and read mirrors this with BeginArray, readFields and EndArray. Derived records call
 * base.writeFields and base.readFields first, so inherited values sit flat at the front of the
 * same array and the subclass's own values follow. readFields resets the object before reading.
 * Any failed step returns its MetaIoError at once, and most failed field reads are also logged
 * through MetaHelper.
 */
using System;
using System.Collections.Generic;


#pragma warning disable 109 // new instead of override when parent is abstract but not declared virtual
#pragma warning disable 114 // new instead of override
#pragma warning disable 108 // new instead of override when equals name

namespace game {

/// <summary>
/// One crafting item condition made of seven scalar values. The five enum fields are written
/// through WriteI32 and the two UInt32 fields through WriteU32. It holds no object references, so
/// reset and copyFrom allocate nothing.
/// </summary>
public class ConfCraftItem : IMetaStruct{

    public EnumItemType type;
    /// <summary>
    /// Starts at -1, the same value reset assigns, so a freshly constructed instance and a reset
    /// one agree on this field.
    /// </summary>
    public Int32 level = -1;
    public EnumEquipmentSlot equipment_slot;
    public EnumItemQuality quality;
    public EnumSocketType gem;
    public UInt32 can_be_empty;
    public UInt32 empty_ability_sockets;

	// ConfCraftItem
	public const UInt32 STATIC_CLASS_ID = 0x0397909D; // 60264605

	/// <summary>
	/// Returns the class-wide constant, so every instance reports the same identifier; the trailing
	/// comment is the decimal form of the hex literal.
	/// </summary>
	public UInt32 CLASS_ID() {
		return ConfCraftItem.STATIC_CLASS_ID; // 60264605
	}
	public String CLASS_NAME() {
		return "ConfCraftItem";
	}
	
	/// <summary>
	/// Restores every field to its default. readFields and copyFrom both call it first, so values
	/// from an earlier use never survive a read or a copy.
	/// </summary>
	public void reset() {
		type = EnumItemType.NONE;
		level = -1;
		equipment_slot = EnumEquipmentSlot.none;
		quality = EnumItemQuality.COMMON;
		gem = EnumSocketType.NONE;
		can_be_empty = 0;
		empty_ability_sockets = 0;
	}

	/// <summary>
	/// Frames the record as one array whose declared length comes from getFieldsCount, so that
	/// count has to equal the number of values writeFields emits. A failed BeginArray or field
	/// write returns at once without calling EndArray.
	/// </summary>
	public MetaIoError write(IDataWriter writer) 
	{
		MetaIoError result;
		result = writer.BeginArray(this.getFieldsCount());
		if (result != MetaIoError.SUCCESS) return result;
		result = this.writeFields(writer);
		if (result != MetaIoError.SUCCESS) return result;
		return writer.EndArray();
	}

	/// <summary>
	/// Writes the seven values in declaration order with no framing of its own; write supplies the
	/// surrounding array. Enums are cast to Int32, so their numeric values, not their names, reach
	/// the stream.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		// Each write assigns and tests result in one expression; the first non-SUCCESS code is
		// returned and the remaining values are not written.
		if ((result = writer.WriteI32((Int32)type)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteI32(level)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteI32((Int32)equipment_slot)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteI32((Int32)quality)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteI32((Int32)gem)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteU32(can_be_empty)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteU32(empty_ability_sockets)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		// Reached only when all seven writes succeeded, so the value returned here is SUCCESS.
		return result;
	}

	
	/// <summary>
	/// Mirror of write: the stream must hold the array header, the fields in order and the closing
	/// EndArray, which is checked only after every field was read.
	/// </summary>
	public MetaIoError read(IDataReader reader) {
		
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
			return result;

		result = this.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
			return result;


        return result;
	}


	// for inheritance
	public MetaIoError readFields(IDataReader reader) 
	{
		// Reads the values in the same order writeFields wrote them. A change to the order in one
		// method must be made in the other, or every later value is read into the wrong field.
		MetaIoError result = MetaIoError.SUCCESS;

		// Clearing first means a failed read leaves the fields read so far with their new values
		// and the rest at reset defaults, never values from a previous use.
		this.reset();

		// Enums go through an Int32 local because ref needs a variable of exactly the parameter's
		// type. The cast back does no range check, so an unknown number is kept as an undefined
		// enum value.
		var __local0 = (Int32)0;
		var ___error = reader.ReadI32(ref __local0);
		result = ___error;
		if (___error != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfCraftItem.type', " + result.ToString());
			return result;
		}
		type = (EnumItemType)__local0;

		// Plain Int32 and UInt32 fields are read straight into the field by ref, with no
		// temporary.
		var ___error1 = reader.ReadI32(ref level);
		result = ___error1;
		if (___error1 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfCraftItem.level', " + result.ToString());
			return result;
		}

		var __local1 = (Int32)0;
		var ___error2 = reader.ReadI32(ref __local1);
		result = ___error2;
		if (___error2 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfCraftItem.equipment_slot', " + result.ToString());
			return result;
		}
		equipment_slot = (EnumEquipmentSlot)__local1;

		var __local2 = (Int32)0;
		var ___error3 = reader.ReadI32(ref __local2);
		result = ___error3;
		if (___error3 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfCraftItem.quality', " + result.ToString());
			return result;
		}
		quality = (EnumItemQuality)__local2;

		var __local3 = (Int32)0;
		var ___error4 = reader.ReadI32(ref __local3);
		result = ___error4;
		if (___error4 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfCraftItem.gem', " + result.ToString());
			return result;
		}
		gem = (EnumSocketType)__local3;

		var ___error5 = reader.ReadU32(ref can_be_empty);
		result = ___error5;
		if (___error5 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfCraftItem.can_be_empty', " + result.ToString());
			return result;
		}

		var ___error6 = reader.ReadU32(ref empty_ability_sockets);
		result = ___error6;
		if (___error6 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfCraftItem.empty_ability_sockets', " + result.ToString());
			return result;
		}
		return result;	
	}

	/// <summary>
	/// Seven, one per value in writeFields; the trailing comment repeats the class identifier in
	/// decimal, not the count.
	/// </summary>
	public Int32 getFieldsCount() {
		return 7; // 60264605
	}


	////////////////////////
	// Public methods below
	////////////////////////

	// copy all fields from "other" object
	public void copyFrom(ConfCraftItem other)
	{
		// All seven fields are overwritten below; the reset matters more in records with lists,
		// where it empties the list before copies are appended. A null other throws
		// NullReferenceException at the first field access.
		this.reset();

	this.type = other.type;

	this.level = other.level;

	this.equipment_slot = other.equipment_slot;

	this.quality = other.quality;

	this.gem = other.gem;

	this.can_be_empty = other.can_be_empty;

	this.empty_ability_sockets = other.empty_ability_sockets;

	}

}

/// <summary>
/// A crafting prototype: two DataItem values, five UInt32 amounts and a list of ConfCraftItem
/// conditions, stored after the values ProtoBase writes.
/// </summary>
public class ProtoCraft : ProtoBase, IMetaStruct{

    /// <summary>
    /// Both DataItem fields are created here and replaced with new instances on every reset. A
    /// caller still holding an old reference therefore no longer sees this object's data after a
    /// read or copy.
    /// </summary>
    public DataItem source = new DataItem();
    public DataItem product = new DataItem();
    public UInt32 extra_resource_id;
    public UInt32 time;
    public UInt32 rating_cost;
    public UInt32 cost;
    public UInt32 boost_cost;
    /// <summary>
    /// Written as one nested array entry. Read appends into it after reset has emptied it, and
    /// reset never leaves it null.
    /// </summary>
    public List<ConfCraftItem> items = new List<ConfCraftItem>();

	// ProtoCraft
	public new const UInt32 STATIC_CLASS_ID = 0x0F3A6C50; // 255487056

	/// <summary>
	/// CLASS_ID, CLASS_NAME, reset, read, readFields and getFieldsCount are declared new, so they
	/// hide ProtoBase's members. A call through a ProtoBase-typed reference runs the ProtoBase
	/// version, not this one; writeFields, which the base also has, is hidden the same way.
	/// </summary>
	public new UInt32 CLASS_ID() {
		return ProtoCraft.STATIC_CLASS_ID; // 255487056
	}
	public new String CLASS_NAME() {
		return "ProtoCraft";
	}
	
	/// <summary>
	/// base.reset runs first so inherited values are cleared too. The two DataItem fields get fresh
	/// instances, while the list is kept and emptied and is recreated only if it was null.
	/// </summary>
	public new void reset() {
		base.reset();
		this.source = new DataItem();
		this.source.reset();
		this.product = new DataItem();
		this.product.reset();
		extra_resource_id = 0;
		time = 0;
		rating_cost = 0;
		cost = 0;
		boost_cost = 0;
		if (items == null) items = new List<ConfCraftItem>();
		items.Clear();
	}

	/// <summary>
	/// The length declared here, getFieldsCount's 13, has to cover the base values plus the eight
	/// fields written in writeFields.
	/// </summary>
	public MetaIoError write(IDataWriter writer) 
	{
		MetaIoError result;
		result = writer.BeginArray(this.getFieldsCount());
		if (result != MetaIoError.SUCCESS) return result;
		result = this.writeFields(writer);
		if (result != MetaIoError.SUCCESS) return result;
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		// Base values go first, flat in the same array, which is why readFields also calls
		// base.readFields before reading anything of its own.
		if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = source.write(writer)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = product.write(writer)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteU32(extra_resource_id)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteU32(time)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteU32(rating_cost)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteU32(cost)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteU32(boost_cost)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		// A null list is written as an empty array, so the reader still finds a BeginArray and
		// EndArray pair. The loop's own null test keeps it from indexing a missing list.
		if ((result = writer.BeginArray(items != null ? items.Count : 0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; items != null && i < items.Count; i++)
		{
			// Each ConfCraftItem uses its full write, so every element is its own seven-entry
			// array inside the items array.
			if ((result = items[i].write(writer)) != MetaIoError.SUCCESS)
			{
			return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
		{
			return result;
		}
		return result;
	}

	
	public new MetaIoError read(IDataReader reader) {
		
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
			return result;

		result = this.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
			return result;


        return result;
	}


	// for inheritance
	public new MetaIoError readFields(IDataReader reader) 
	{
		MetaIoError result = MetaIoError.SUCCESS;

		// reset runs before base.readFields. After the reads below, source and product are the new
		// instances reset created, filled from the stream.
		this.reset();

		// A failure in the base part is returned without a log line, unlike the field failures
		// below.
		result = base.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		result = source.read(reader);
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCraft.source', " + result.ToString());
			return result;
		}

		result = product.read(reader);
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCraft.product', " + result.ToString());
			return result;
		}

		var ___error2 = reader.ReadU32(ref extra_resource_id);
		result = ___error2;
		if (___error2 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCraft.extra_resource_id', " + result.ToString());
			return result;
		}

		var ___error3 = reader.ReadU32(ref time);
		result = ___error3;
		if (___error3 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCraft.time', " + result.ToString());
			return result;
		}

		var ___error4 = reader.ReadU32(ref rating_cost);
		result = ___error4;
		if (___error4 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCraft.rating_cost', " + result.ToString());
			return result;
		}

		var ___error5 = reader.ReadU32(ref cost);
		result = ___error5;
		if (___error5 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCraft.cost', " + result.ToString());
			return result;
		}

		var ___error6 = reader.ReadU32(ref boost_cost);
		result = ___error6;
		if (___error6 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCraft.boost_cost', " + result.ToString());
			return result;
		}

		// The items list is read as a header, a size, then that many framed ConfCraftItem records,
		// then EndArray. With size 3 the loop runs three times and appends in stream order; with
		// size 0 only EndArray is checked.
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCraft.items.BeginArray', " + result.ToString());
			return result;
		}

        Int32 __local3_length = 0;
        // A GetArraySize failure is returned without logging.
        result = reader.GetArraySize(ref __local3_length);

        if (result != MetaIoError.SUCCESS)
             return result;

        // Capacity is raised once up front, so three Adds need no regrowth; a zero or negative
        // size leaves it unchanged and skips the loop.
        if (items.Capacity < __local3_length)
                items.Capacity = __local3_length;

        while (__local3_length > 0)
        {
	// A new instance per element keeps list entries independent. Its read clears it through reset
	// and checks its own array framing.
	ConfCraftItem __local3 = new ConfCraftItem();
		result = __local3.read(reader);
		// A failed element stops the read with the elements read so far still in items.
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCraft.items.[]', " + result.ToString());
			return result;
		}
		items.Add(__local3);
        __local3_length--;
		}

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCraft.items.EndArray', " + result.ToString());
			return result;
		}
		return result;	
	}

	/// <summary>
	/// 13 must equal the ProtoBase values plus the eight written by this class's writeFields.
	/// </summary>
	public new Int32 getFieldsCount() {
		return 13; // 255487056
	}


	////////////////////////
	// Public methods below
	////////////////////////

	// copy all fields from "other" object
	public void copyFrom(ProtoCraft other)
	{
		// reset first gives fresh source and product instances, so their copyFrom fills new
		// objects and this copy shares no DataItem with other.
		this.reset();

		// The inherited part is copied after reset and before this class's own fields.
		base.copyFrom(other);

	this.source.copyFrom(other.source);

	this.product.copyFrom(other.product);

	this.extra_resource_id = other.extra_resource_id;

	this.time = other.time;

	this.rating_cost = other.rating_cost;

	this.cost = other.cost;

	this.boost_cost = other.boost_cost;

	// Array items
		for (Int32 index = 0; other.items != null && index < other.items.Count; index += 1)
		{
		    // Each item is copied into a new ConfCraftItem, so later changes to other's items do
		    // not reach this list. A null other.items copies nothing.
		    ConfCraftItem __local0 = new ConfCraftItem();

		__local0.copyFrom(other.items[index]);
		this.items.Add(__local0);
		}

	}

}

/// <summary>
/// A ProtoBase record holding a list of ScriptBase objects whose concrete types can differ per
/// element. Serialization and copying therefore go through type-aware helpers instead of calling
/// the element's own methods directly.
/// </summary>
public class ProtoScript : ProtoBase, IMetaStruct{

    public List<ScriptBase> script = new List<ScriptBase>();

	// ProtoScript
	public new const UInt32 STATIC_CLASS_ID = 0x0D54F7D1; // 223672273

	public new UInt32 CLASS_ID() {
		return ProtoScript.STATIC_CLASS_ID; // 223672273
	}
	public new String CLASS_NAME() {
		return "ProtoScript";
	}
	
	public new void reset() {
		base.reset();
		// The list instance is kept and emptied, and is recreated only if it was null.
		if (script == null) script = new List<ScriptBase>();
		script.Clear();
	}

	public MetaIoError write(IDataWriter writer) 
	{
		MetaIoError result;
		result = writer.BeginArray(this.getFieldsCount());
		if (result != MetaIoError.SUCCESS) return result;
		result = this.writeFields(writer);
		if (result != MetaIoError.SUCCESS) return result;
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		// A null list is written as an empty array, the same as the other record lists.
		if ((result = writer.BeginArray(script != null ? script.Count : 0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; script != null && i < script.Count; i++)
		{
			// Elements go through MetaHelper.writeGeneric rather than their own write. This
			// mirrors the readGeneric call in readFields, which returns object and needs a cast
			// back to ScriptBase.
			if ((result = MetaHelper.writeGeneric(writer, script[i])) != MetaIoError.SUCCESS)
			{
			return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
		{
			return result;
		}
		return result;
	}

	
	public new MetaIoError read(IDataReader reader) {
		
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
			return result;

		result = this.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
			return result;


        return result;
	}


	// for inheritance
	public new MetaIoError readFields(IDataReader reader) 
	{
		MetaIoError result = MetaIoError.SUCCESS;

		this.reset();

		result = base.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		// Same layout as the other lists: header, size, that many elements, EndArray.
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoScript.script.BeginArray', " + result.ToString());
			return result;
		}

        Int32 __local1_length = 0;
        result = reader.GetArraySize(ref __local1_length);

        if (result != MetaIoError.SUCCESS)
             return result;

        // Capacity is raised once for the announced size; zero or a negative size leaves it
        // unchanged and skips the loop.
        if (script.Capacity < __local1_length)
                script.Capacity = __local1_length;

        while (__local1_length > 0)
        {
	ScriptBase __local1 = new ScriptBase();
		__local1 = (ScriptBase)MetaHelper.readGeneric(reader, ref result);
        // A null element or an error ends the read at once, without logging and without EndArray,
        // and returns whatever result readGeneric left.
        if (__local1 == null || result != MetaIoError.SUCCESS)
            return result;

		script.Add(__local1);
        __local1_length--;
		}

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoScript.script.EndArray', " + result.ToString());
			return result;
		}
		return result;	
	}

	/// <summary>
	/// Six entries: the ProtoBase values plus one for the script array.
	/// </summary>
	public new Int32 getFieldsCount() {
		return 6; // 223672273
	}


	////////////////////////
	// Public methods below
	////////////////////////

	// copy all fields from "other" object
	public void copyFrom(ProtoScript other)
	{
		// Emptying the list first means copies are appended to an empty list rather than after old
		// entries.
		this.reset();

		base.copyFrom(other);


	// Array script
		for (Int32 index = 0; other.script != null && index < other.script.Count; index += 1)
		{
		    // Each copy is an instance of the source element's own subclass, built with its copyFrom.
		    ScriptBase __local0 = (ScriptBase)System.Activator.CreateInstance(other.script[index].GetType());

		((dynamic)__local0).copyFrom((dynamic)other.script[index]);
		// The dynamic call above binds copyFrom at run time using both objects' actual types. A
		// subclass with no matching copyFrom fails there with a RuntimeBinderException, and a null
		// element fails earlier at GetType.
		this.script.Add(__local0);
		}

	}

}

/// <summary>
/// A ProtoItem record extended by one UInt32, min_level, written after all of ProtoItem's values in
/// the same array.
/// </summary>
public class ProtoLockbox : ProtoItem, IMetaStruct{

    public UInt32 min_level;

	// ProtoLockbox
	public new const UInt32 STATIC_CLASS_ID = 0x0ADC4657; // 182208087

	public new UInt32 CLASS_ID() {
		return ProtoLockbox.STATIC_CLASS_ID; // 182208087
	}
	public new String CLASS_NAME() {
		return "ProtoLockbox";
	}
	
	/// <summary>
	/// base.reset clears ProtoItem's values before min_level is zeroed.
	/// </summary>
	public new void reset() {
		base.reset();
		min_level = 0;
	}

	public MetaIoError write(IDataWriter writer) 
	{
		MetaIoError result;
		result = writer.BeginArray(this.getFieldsCount());
		if (result != MetaIoError.SUCCESS) return result;
		result = this.writeFields(writer);
		if (result != MetaIoError.SUCCESS) return result;
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		// ProtoItem's values are written first and min_level is appended as the last entry.
		if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteU32(min_level)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		return result;
	}

	
	public new MetaIoError read(IDataReader reader) {
		
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
			return result;

		result = this.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
			return result;


        return result;
	}


	// for inheritance
	public new MetaIoError readFields(IDataReader reader) 
	{
		MetaIoError result = MetaIoError.SUCCESS;

		this.reset();

		// The base part is read first to match the write order; its failure is returned without a
		// log line.
		result = base.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		var ___error1 = reader.ReadU32(ref min_level);
		result = ___error1;
		if (___error1 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoLockbox.min_level', " + result.ToString());
			return result;
		}
		return result;	
	}

	/// <summary>
	/// 28 entries: ProtoItem's values plus min_level as the last one.
	/// </summary>
	public new Int32 getFieldsCount() {
		return 28; // 182208087
	}


	////////////////////////
	// Public methods below
	////////////////////////

	// copy all fields from "other" object
	public void copyFrom(ProtoLockbox other)
	{
		this.reset();

		base.copyFrom(other);

	this.min_level = other.min_level;

	}

}

/// <summary>
/// A ProtoLockbox with a list of ConfLootConfig entries, appended as one nested array after all of
/// ProtoLockbox's values.
/// </summary>
public class ProtoCommonLockbox : ProtoLockbox, IMetaStruct{

    public List<ConfLootConfig> loot = new List<ConfLootConfig>();

	// ProtoCommonLockbox
	public new const UInt32 STATIC_CLASS_ID = 0x0E483B06; // 239614726

	public new UInt32 CLASS_ID() {
		return ProtoCommonLockbox.STATIC_CLASS_ID; // 239614726
	}
	public new String CLASS_NAME() {
		return "ProtoCommonLockbox";
	}
	
	/// <summary>
	/// base.reset runs through ProtoLockbox and ProtoItem before the loot list is emptied.
	/// </summary>
	public new void reset() {
		base.reset();
		if (loot == null) loot = new List<ConfLootConfig>();
		loot.Clear();
	}

	public MetaIoError write(IDataWriter writer) 
	{
		MetaIoError result;
		result = writer.BeginArray(this.getFieldsCount());
		if (result != MetaIoError.SUCCESS) return result;
		result = this.writeFields(writer);
		if (result != MetaIoError.SUCCESS) return result;
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		if ((result = base.writeFields(writer)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		// A null list is written as an empty array; each element then writes its own framed
		// record.
		if ((result = writer.BeginArray(loot != null ? loot.Count : 0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; loot != null && i < loot.Count; i++)
		{
			if ((result = loot[i].write(writer)) != MetaIoError.SUCCESS)
			{
			return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
		{
			return result;
		}
		return result;
	}

	
	public new MetaIoError read(IDataReader reader) {
		
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
			return result;

		result = this.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
			return result;


        return result;
	}


	// for inheritance
	public new MetaIoError readFields(IDataReader reader) 
	{
		MetaIoError result = MetaIoError.SUCCESS;

		this.reset();

		result = base.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		// The loot list is read as a header, a size, then that many framed ConfLootConfig records,
		// then EndArray.
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCommonLockbox.loot.BeginArray', " + result.ToString());
			return result;
		}

        Int32 __local1_length = 0;
        result = reader.GetArraySize(ref __local1_length);

        if (result != MetaIoError.SUCCESS)
             return result;

        // Capacity is raised once for the announced size; zero or a negative size leaves it
        // unchanged and skips the loop.
        if (loot.Capacity < __local1_length)
                loot.Capacity = __local1_length;

        while (__local1_length > 0)
        {
	ConfLootConfig __local1 = new ConfLootConfig();
		result = __local1.read(reader);
		// A failed element stops the read with the entries read so far still in loot.
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCommonLockbox.loot.[]', " + result.ToString());
			return result;
		}
		loot.Add(__local1);
        __local1_length--;
		}

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ProtoCommonLockbox.loot.EndArray', " + result.ToString());
			return result;
		}
		return result;	
	}

	/// <summary>
	/// 29 is ProtoLockbox's 28 plus one for the loot array, so a field added to ProtoLockbox has to
	/// change both counts.
	/// </summary>
	public new Int32 getFieldsCount() {
		return 29; // 239614726
	}


	////////////////////////
	// Public methods below
	////////////////////////

	// copy all fields from "other" object
	public void copyFrom(ProtoCommonLockbox other)
	{
		this.reset();

		base.copyFrom(other);


	// Array loot
		for (Int32 index = 0; other.loot != null && index < other.loot.Count; index += 1)
		{
		    // Each entry is copied into a new ConfLootConfig, so the two lists share no elements.
		    ConfLootConfig __local0 = new ConfLootConfig();

		__local0.copyFrom(other.loot[index]);
		this.loot.Add(__local0);
		}

	}

}

/// <summary>
/// Pairs an item quality with a ConfReward, giving two entries in its array; the second holds
/// whatever loot.write emits.
/// </summary>
public class ConfDungeonLockboxQualitySection : IMetaStruct{

    public EnumItemQuality quality;
    public ConfReward loot = new ConfReward();

	// ConfDungeonLockboxQualitySection
	public const UInt32 STATIC_CLASS_ID = 0x001267CD; // 1206221

	public UInt32 CLASS_ID() {
		return ConfDungeonLockboxQualitySection.STATIC_CLASS_ID; // 1206221
	}
	public String CLASS_NAME() {
		return "ConfDungeonLockboxQualitySection";
	}
	
	/// <summary>
	/// Unlike ProtoCraft's DataItem fields, loot keeps its instance and is reset in place, so
	/// references to it stay attached to this object.
	/// </summary>
	public void reset() {
		quality = EnumItemQuality.COMMON;
		if (loot == null) loot = new ConfReward();
		loot.reset();
	}

	public MetaIoError write(IDataWriter writer) 
	{
		MetaIoError result;
		result = writer.BeginArray(this.getFieldsCount());
		if (result != MetaIoError.SUCCESS) return result;
		result = this.writeFields(writer);
		if (result != MetaIoError.SUCCESS) return result;
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		if ((result = writer.WriteI32((Int32)quality)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = loot.write(writer)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		return result;
	}

	
	public MetaIoError read(IDataReader reader) {
		
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
			return result;

		result = this.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
			return result;


        return result;
	}


	// for inheritance
	public MetaIoError readFields(IDataReader reader) 
	{
		MetaIoError result = MetaIoError.SUCCESS;

		this.reset();

		var __local0 = (Int32)0;
		var ___error = reader.ReadI32(ref __local0);
		result = ___error;
		if (___error != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfDungeonLockboxQualitySection.quality', " + result.ToString());
			return result;
		}
		quality = (EnumItemQuality)__local0;

		// loot reads into the instance reset just cleared, and its failure is logged here under
		// this field's name.
		result = loot.read(reader);
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfDungeonLockboxQualitySection.loot', " + result.ToString());
			return result;
		}
		return result;	
	}

	/// <summary>
	/// Two entries: quality and the nested loot record.
	/// </summary>
	public Int32 getFieldsCount() {
		return 2; // 1206221
	}


	////////////////////////
	// Public methods below
	////////////////////////

	// copy all fields from "other" object
	public void copyFrom(ConfDungeonLockboxQualitySection other)
	{
		this.reset();

	this.quality = other.quality;

	// ConfReward.copyFrom fills the existing loot instance rather than replacing it.
	this.loot.copyFrom(other.loot);

	}

}

/// <summary>
/// A weapon type paired with a UInt32 named set: two plain values with no nested data.
/// </summary>
public class ConfDungeonLockboxSuperset : IMetaStruct{

    public EnumWeaponType type;
    public UInt32 set;

	// ConfDungeonLockboxSuperset
	public const UInt32 STATIC_CLASS_ID = 0x00C73EDF; // 13057759

	public UInt32 CLASS_ID() {
		return ConfDungeonLockboxSuperset.STATIC_CLASS_ID; // 13057759
	}
	public String CLASS_NAME() {
		return "ConfDungeonLockboxSuperset";
	}
	
	public void reset() {
		type = EnumWeaponType.NONE;
		set = 0;
	}

	public MetaIoError write(IDataWriter writer) 
	{
		MetaIoError result;
		result = writer.BeginArray(this.getFieldsCount());
		if (result != MetaIoError.SUCCESS) return result;
		result = this.writeFields(writer);
		if (result != MetaIoError.SUCCESS) return result;
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		if ((result = writer.WriteI32((Int32)type)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteU32(set)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		return result;
	}

	
	public MetaIoError read(IDataReader reader) {
		
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
			return result;

		result = this.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
			return result;


        return result;
	}


	// for inheritance
	public MetaIoError readFields(IDataReader reader) 
	{
		MetaIoError result = MetaIoError.SUCCESS;

		this.reset();

		// The enum is read through an Int32 local and cast back without a range check.
		var __local0 = (Int32)0;
		var ___error = reader.ReadI32(ref __local0);
		result = ___error;
		if (___error != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfDungeonLockboxSuperset.type', " + result.ToString());
			return result;
		}
		type = (EnumWeaponType)__local0;

		var ___error1 = reader.ReadU32(ref set);
		result = ___error1;
		if (___error1 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfDungeonLockboxSuperset.set', " + result.ToString());
			return result;
		}
		return result;	
	}

	public Int32 getFieldsCount() {
		// Two entries: type and set.
		return 2; // 13057759
	}


	////////////////////////
	// Public methods below
	////////////////////////

	// copy all fields from "other" object
	public void copyFrom(ConfDungeonLockboxSuperset other)
	{
		this.reset();

	this.type = other.type;

	this.set = other.set;

	}

}

/// <summary>
/// An item quality, a UInt32 named times and a list of equipment categories; the list is written as
/// one nested array of Int32 values.
/// </summary>
public class ConfDungeonLockboxLootSection : IMetaStruct{

    public EnumItemQuality quality;
    public UInt32 times;
    public List<EnumEquipmentCategory> superset = new List<EnumEquipmentCategory>();

	// ConfDungeonLockboxLootSection
	public const UInt32 STATIC_CLASS_ID = 0x0FD7974E; // 265787214

	public UInt32 CLASS_ID() {
		return ConfDungeonLockboxLootSection.STATIC_CLASS_ID; // 265787214
	}
	public String CLASS_NAME() {
		return "ConfDungeonLockboxLootSection";
	}
	
	public void reset() {
		quality = EnumItemQuality.COMMON;
		times = 0;
		// The list instance is kept and emptied, and is recreated only if it was null.
		if (superset == null) superset = new List<EnumEquipmentCategory>();
		superset.Clear();
	}

	public MetaIoError write(IDataWriter writer) 
	{
		MetaIoError result;
		result = writer.BeginArray(this.getFieldsCount());
		if (result != MetaIoError.SUCCESS) return result;
		result = this.writeFields(writer);
		if (result != MetaIoError.SUCCESS) return result;
		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError result = MetaIoError.SUCCESS;
		if ((result = writer.WriteI32((Int32)quality)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.WriteU32(times)) != MetaIoError.SUCCESS)
		{
			return result;
		}

		if ((result = writer.BeginArray(superset != null ? superset.Count : 0)) != MetaIoError.SUCCESS)
		{
			return result;
		}
		for (Int32 i = 0; superset != null && i < superset.Count; i++)
		{
			// Enum elements are written as raw Int32 values with no per-element framing, unlike
			// the record lists above.
			if ((result = writer.WriteI32((Int32)superset[i])) != MetaIoError.SUCCESS)
			{
			return result;
			}
		}
		if ((result = writer.EndArray()) != MetaIoError.SUCCESS)
		{
			return result;
		}
		return result;
	}

	
	public MetaIoError read(IDataReader reader) {
		
		var result = MetaIoError.SUCCESS;
		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
			return result;

		result = this.readFields(reader);
		if (result != MetaIoError.SUCCESS)
			return result;

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
			return result;


        return result;
	}


	// for inheritance
	public MetaIoError readFields(IDataReader reader) 
	{
		MetaIoError result = MetaIoError.SUCCESS;

		this.reset();

		var __local0 = (Int32)0;
		var ___error = reader.ReadI32(ref __local0);
		result = ___error;
		if (___error != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfDungeonLockboxLootSection.quality', " + result.ToString());
			return result;
		}
		quality = (EnumItemQuality)__local0;

		var ___error1 = reader.ReadU32(ref times);
		result = ___error1;
		if (___error1 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfDungeonLockboxLootSection.times', " + result.ToString());
			return result;
		}

		result = reader.BeginArray();
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfDungeonLockboxLootSection.superset.BeginArray', " + result.ToString());
			return result;
		}

        Int32 __local2_length = 0;
        result = reader.GetArraySize(ref __local2_length);

        if (result != MetaIoError.SUCCESS)
             return result;

        // Capacity is raised once for the announced size; zero or a negative size leaves it
        // unchanged and skips the loop.
        if (superset.Capacity < __local2_length)
                superset.Capacity = __local2_length;

        while (__local2_length > 0)
        {
	// Each element is read into an Int32 temporary and cast with no check that the number is a
	// defined EnumEquipmentCategory. A size of 2 reads exactly two integers before EndArray.
	EnumEquipmentCategory __local2 = EnumEquipmentCategory.NONE;
		var __local3 = (Int32)0;
		var ___error3 = reader.ReadI32(ref __local3);
		result = ___error3;
		if (___error3 != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfDungeonLockboxLootSection.superset.[]', " + result.ToString());
			return result;
		}
		__local2 = (EnumEquipmentCategory)__local3;

		superset.Add(__local2);
        __local2_length--;
		}

		result = reader.EndArray();
		if (result != MetaIoError.SUCCESS)
		{
			MetaHelper.LogError("Failed read 'ConfDungeonLockboxLootSection.superset.EndArray', " + result.ToString());
			return result;
		}
		return result;	
	}

	/// <summary>
	/// Three entries: quality, times and the superset array.
	/// </summary>
	public Int32 getFieldsCount() {
		return 3; // 265787214
	}


	////////////////////////
	// Public methods below
	////////////////////////

	// copy all fields from "other" object
	public void copyFrom(ConfDungeonLockboxLootSection other)
	{
		this.reset();

	this.quality = other.quality;

	this.times = other.times;

	// Array superset
		for (Int32 index = 0; other.superset != null && index < other.superset.Count; index += 1)
		{
		// Enum values are copied by value, so no new objects are needed, unlike the record lists.
		EnumEquipmentCategory __local0 = EnumEquipmentCategory.NONE;


		__local0 = other.superset[index];
		this.superset.Add(__local0);
		}

	}

}

}
