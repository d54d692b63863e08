/*
 * Defines three configuration records that can be written out and read back through the
 * IMetaStruct interface as positional arrays. In each record, write and read wrap writeFields and
 * readFields in a BeginArray/EndArray pair whose declared size comes from getFieldsCount. Fields
 * carry no names on the wire and go in declaration order, so the reader and writer sequences must
 * match exactly. Enum fields travel as 32-bit ints, and each list becomes a nested array of its
 * elements. Every step stops at the first non-SUCCESS result and returns it, and readFields also
 * logs the failing field through MetaHelper.LogError.
 */
using System;
using System.Collections.Generic;
using MetaEmbedded;

namespace game {

/// <summary>
/// Pairs an item quality with a float multiplier, serialized as the two-element array [quality as
/// int, mult].
/// </summary>
public class ConfRatingQualityMult : IMetaStruct {
	public ConfRatingQualityMult() {
	}

	/// <summary>
	/// Holds the same number that CLASS_ID returns, so a change to one must be made to the other.
	/// </summary>
	public static UInt32 STATIC_CLASS_ID =  241667564;
	public UInt32 CLASS_ID() {
		return 241667564;
	}

	public String CLASS_NAME() {
		return "ConfRatingQualityMult";
	}

	/// <summary>
	/// Sets the default state, quality COMMON and mult 0. Both readFields and copyFrom call it
	/// first so no earlier values survive.
	/// </summary>
	public void reset() {
		quality = EnumItemQuality.COMMON;
		mult = 0f;
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		// The header size must equal the number of values writeFields emits, here 2, or a reader
		// expecting that count will see a mismatched array.
		err = writer.BeginArray(getFieldsCount());
		if(err != MetaIoError.SUCCESS) return err;

		err = writeFields(writer);
		if(err != MetaIoError.SUCCESS) return err;

		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		// The enum is written as its underlying int, and readFields casts it back without a range
		// check, so any int read becomes an EnumItemQuality value.
		if((err = writer.WriteI32((int)quality)) != MetaIoError.SUCCESS) return err;
		if((err = writer.WriteFloat(mult)) != MetaIoError.SUCCESS) return err;
		return err;
	}

	public MetaIoError read(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if(err != MetaIoError.SUCCESS) return err;

		err = readFields(reader);
		if(err != MetaIoError.SUCCESS) return err;

		err = reader.EndArray();
		if(err != MetaIoError.SUCCESS) return err;

		return err;
	}

	public MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		// Because reset runs first, a failed read leaves the unread fields at their defaults. For
		// example, if mult fails, quality keeps its freshly read value while mult stays 0.
		reset();
		{
			int tempInt = 0;
			// quality is assigned only when the read succeeds; otherwise it keeps the COMMON value
			// set by reset.
			if((err = reader.ReadI32(ref tempInt)) != 0) MetaHelper.LogError("Failed read 'ConfRatingQualityMult.quality', " + err); else quality = (EnumItemQuality)tempInt;
			if(err != MetaIoError.SUCCESS) return err;
		}
		if((err = reader.ReadFloat(ref mult)) != 0) MetaHelper.LogError("Failed read 'ConfRatingQualityMult.mult', " + err);
		if(err != MetaIoError.SUCCESS) return err;
		return err;
	}

	public int getFieldsCount() {
		return 2;
	}

	/// <summary>
	/// other must be non-null; both fields are plain values, so the copy shares nothing with it.
	/// </summary>
	public void copyFrom(ConfRatingQualityMult other) {
		reset();
		quality = other.quality;
		mult = other.mult;
	}

	public EnumItemQuality quality;
	public float mult;
}

/// <summary>
/// Stores a quality, an upgrade count and two lists of coefficients and levels. The record is
/// written as four fields, with each list counted as a single nested-array field.
/// </summary>
public class ConfArmorUpgradeSpec : IMetaStruct {
	public ConfArmorUpgradeSpec() {
	}

	public static UInt32 STATIC_CLASS_ID =  73447450;
	public UInt32 CLASS_ID() {
		return 73447450;
	}

	public String CLASS_NAME() {
		return "ConfArmorUpgradeSpec";
	}

	/// <summary>
	/// Existing list instances are kept and cleared rather than replaced, and are created only when
	/// null, so the lists are non-null after every reset.
	/// </summary>
	public void reset() {
		quality = EnumItemQuality.COMMON;
		upgrades = 0;
		if(coeffs == null) coeffs = new List<float>(); coeffs.Clear();
		if(levels == null) levels = new List<uint>(); levels.Clear();
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		err = writer.BeginArray(getFieldsCount());
		if(err != MetaIoError.SUCCESS) return err;

		err = writeFields(writer);
		if(err != MetaIoError.SUCCESS) return err;

		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		if((err = writer.WriteI32((int)quality)) != MetaIoError.SUCCESS) return err;
		if((err = writer.WriteU32(upgrades)) != MetaIoError.SUCCESS) return err;
		// A null list is written as an empty array, so a round trip turns null into an empty list
		// rather than null.
		if((err = writer.BeginArray(coeffs == null ? 0 : coeffs.Count)) != MetaIoError.SUCCESS) return err;
		for(int i=0; coeffs != null && i < coeffs.Count; ++i)
			if((err = writer.WriteFloat(coeffs[i])) != MetaIoError.SUCCESS) return err;
		if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
		if((err = writer.BeginArray(levels == null ? 0 : levels.Count)) != MetaIoError.SUCCESS) return err;
		for(int i=0; levels != null && i < levels.Count; ++i)
			if((err = writer.WriteU32(levels[i])) != MetaIoError.SUCCESS) return err;
		if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
		return err;
	}

	public MetaIoError read(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if(err != MetaIoError.SUCCESS) return err;

		err = readFields(reader);
		if(err != MetaIoError.SUCCESS) return err;

		err = reader.EndArray();
		if(err != MetaIoError.SUCCESS) return err;

		return err;
	}

	public MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		{
			int tempInt = 0;
			if((err = reader.ReadI32(ref tempInt)) != 0) MetaHelper.LogError("Failed read 'ConfArmorUpgradeSpec.quality', " + err); else quality = (EnumItemQuality)tempInt;
			if(err != MetaIoError.SUCCESS) return err;
		}
		if((err = reader.ReadU32(ref upgrades)) != 0) MetaHelper.LogError("Failed read 'ConfArmorUpgradeSpec.upgrades', " + err);
		if(err != MetaIoError.SUCCESS) return err;
		if((err = reader.BeginArray()) != 0) MetaHelper.LogError("Failed read 'ConfArmorUpgradeSpec.coeffs.BeginArray', " + err);
		if(err != MetaIoError.SUCCESS) return err;
		{
			int qCount = 0;
			// The count comes from the array header just opened. Capacity is raised to it before
			// the elements are added, and a count of zero or less skips the loop and leaves the
			// list empty.
			if((err = reader.GetArraySize(ref qCount)) != MetaIoError.SUCCESS) return err;
			if(coeffs.Capacity < qCount) coeffs.Capacity = qCount;
			while(qCount > 0) { --qCount;
				float temp = 0f;
				if((err = reader.ReadFloat(ref temp)) != 0) MetaHelper.LogError("Failed read 'ConfArmorUpgradeSpec.coeffs.[]', " + err);
				if(err != MetaIoError.SUCCESS) return err;
				// Elements are appended in wire order, so the list keeps the writer's order. A
				// failure part way returns with only the elements read so far.
				coeffs.Add(temp);
			}
		}
		if((err = reader.EndArray()) != 0) MetaHelper.LogError("Failed read 'ConfArmorUpgradeSpec.coeffs.EndArray', " + err);
		if(err != MetaIoError.SUCCESS) return err;
		// levels is read only after the coeffs array is fully closed, which matches the order used
		// in writeFields.
		if((err = reader.BeginArray()) != 0) MetaHelper.LogError("Failed read 'ConfArmorUpgradeSpec.levels.BeginArray', " + err);
		if(err != MetaIoError.SUCCESS) return err;
		{
			int qCount = 0;
			if((err = reader.GetArraySize(ref qCount)) != MetaIoError.SUCCESS) return err;
			if(levels.Capacity < qCount) levels.Capacity = qCount;
			while(qCount > 0) { --qCount;
				uint temp = 0;
				if((err = reader.ReadU32(ref temp)) != 0) MetaHelper.LogError("Failed read 'ConfArmorUpgradeSpec.levels.[]', " + err);
				if(err != MetaIoError.SUCCESS) return err;
				levels.Add(temp);
			}
		}
		if((err = reader.EndArray()) != 0) MetaHelper.LogError("Failed read 'ConfArmorUpgradeSpec.levels.EndArray', " + err);
		if(err != MetaIoError.SUCCESS) return err;
		return err;
	}

	public int getFieldsCount() {
		// Counts quality, upgrades, coeffs and levels, with each list as one entry whatever its
		// length.
		return 4;
	}

	public void copyFrom(ConfArmorUpgradeSpec other) {
		reset();
		quality = other.quality;
		upgrades = other.upgrades;
		// Copies element by element into this object's own lists, so the two objects never share a
		// list. A null list in other yields an empty list here.
		for(int i = 0; other.coeffs != null && i < other.coeffs.Count; ++i)
			coeffs.Add(other.coeffs[i]);
		for(int i = 0; other.levels != null && i < other.levels.Count; ++i)
			levels.Add(other.levels[i]);
	}

	public EnumItemQuality quality;
	public uint upgrades;
	public List<float> coeffs = new List<float>();
	public List<uint> levels = new List<uint>();
}

/// <summary>
/// Same layout as ConfArmorUpgradeSpec without the coeffs list: quality, upgrades, then levels as a
/// nested array, three fields in all.
/// </summary>
public class ConfWeaponUpgradeSpec : IMetaStruct {
	public ConfWeaponUpgradeSpec() {
	}

	public static UInt32 STATIC_CLASS_ID =  203957496;
	public UInt32 CLASS_ID() {
		return 203957496;
	}

	public String CLASS_NAME() {
		return "ConfWeaponUpgradeSpec";
	}

	public void reset() {
		quality = EnumItemQuality.COMMON;
		upgrades = 0;
		// Keeps the levels instance and empties it, creating it only when null, so readFields and
		// copyFrom can add to it directly.
		if(levels == null) levels = new List<uint>(); levels.Clear();
	}

	public MetaIoError write(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		err = writer.BeginArray(getFieldsCount());
		if(err != MetaIoError.SUCCESS) return err;

		err = writeFields(writer);
		if(err != MetaIoError.SUCCESS) return err;

		return writer.EndArray();
	}

	public MetaIoError writeFields(IDataWriter writer) {
		MetaIoError err = MetaIoError.SUCCESS;
		if((err = writer.WriteI32((int)quality)) != MetaIoError.SUCCESS) return err;
		if((err = writer.WriteU32(upgrades)) != MetaIoError.SUCCESS) return err;
		// Writes the element count as the header, or 0 when levels is null. Then each uint follows
		// before EndArray closes the nested array.
		if((err = writer.BeginArray(levels == null ? 0 : levels.Count)) != MetaIoError.SUCCESS) return err;
		for(int i=0; levels != null && i < levels.Count; ++i)
			if((err = writer.WriteU32(levels[i])) != MetaIoError.SUCCESS) return err;
		if((err = writer.EndArray()) != MetaIoError.SUCCESS) return err;
		return err;
	}

	public MetaIoError read(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		err = reader.BeginArray();
		if(err != MetaIoError.SUCCESS) return err;

		err = readFields(reader);
		if(err != MetaIoError.SUCCESS) return err;

		err = reader.EndArray();
		if(err != MetaIoError.SUCCESS) return err;

		return err;
	}

	public MetaIoError readFields(IDataReader reader) {
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		{
			int tempInt = 0;
			if((err = reader.ReadI32(ref tempInt)) != 0) MetaHelper.LogError("Failed read 'ConfWeaponUpgradeSpec.quality', " + err); else quality = (EnumItemQuality)tempInt;
			if(err != MetaIoError.SUCCESS) return err;
		}
		if((err = reader.ReadU32(ref upgrades)) != 0) MetaHelper.LogError("Failed read 'ConfWeaponUpgradeSpec.upgrades', " + err);
		if(err != MetaIoError.SUCCESS) return err;
		if((err = reader.BeginArray()) != 0) MetaHelper.LogError("Failed read 'ConfWeaponUpgradeSpec.levels.BeginArray', " + err);
		if(err != MetaIoError.SUCCESS) return err;
		{
			int qCount = 0;
			if((err = reader.GetArraySize(ref qCount)) != MetaIoError.SUCCESS) return err;
			// Pre-sizes levels to the declared count. For example, a header of 5 gives capacity 5
			// and then exactly five ReadU32 calls unless one of them fails.
			if(levels.Capacity < qCount) levels.Capacity = qCount;
			while(qCount > 0) { --qCount;
				uint temp = 0;
				if((err = reader.ReadU32(ref temp)) != 0) MetaHelper.LogError("Failed read 'ConfWeaponUpgradeSpec.levels.[]', " + err);
				if(err != MetaIoError.SUCCESS) return err;
				levels.Add(temp);
			}
		}
		if((err = reader.EndArray()) != 0) MetaHelper.LogError("Failed read 'ConfWeaponUpgradeSpec.levels.EndArray', " + err);
		if(err != MetaIoError.SUCCESS) return err;
		return err;
	}

	public int getFieldsCount() {
		// Counts quality, upgrades and levels and must stay equal to what writeFields emits.
		return 3;
	}

	public void copyFrom(ConfWeaponUpgradeSpec other) {
		reset();
		quality = other.quality;
		upgrades = other.upgrades;
		// Appends other's levels one by one into this object's own list, which reset has just
		// cleared.
		for(int i = 0; other.levels != null && i < other.levels.Count; ++i)
			levels.Add(other.levels[i]);
	}

	public EnumItemQuality quality;
	public uint upgrades;
	public List<uint> levels = new List<uint>();
}
} // namespace game
