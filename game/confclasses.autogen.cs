/*
 * Holds upgrade and quality multiplier tables and armor and weapon upgrade specs as eight lists,
 * and moves them through the meta serialization interfaces. write wraps writeFields in one outer
 * array sized by getFieldsCount. writeFields first lets the base class emit its fields, then
 * writes each list as a nested array in a fixed order. readFields resets everything, reads the
 * base fields, then rebuilds each list in that same order, so the write and read orders must stay
 * identical. copyFrom resets and then deep-copies each list element by element; the float ratios
 * are copied by value.
 */
using System.Collections.Generic;

namespace game
{
/// <summary>
/// Upgrade configuration record that extends ConfBase. Its eight public lists are created at
/// construction, and reset recreates any that were set to null, so readFields and copyFrom can
/// always Add to them.
/// </summary>
public class ConfUpgrades:ConfBase,IMetaStruct
{
	
	/// <summary>
	/// ConfRatingUpgradeMult is also the element type of ability_upgrade_mult and
	/// ability_evolve_mult. The three lists are still written and read independently, each as its
	/// own nested array.
	/// </summary>
	public System.Collections.Generic.List<ConfRatingUpgradeMult> item_upgrade_mult = new System.Collections.Generic.List<ConfRatingUpgradeMult>();
	public System.Collections.Generic.List<ConfRatingQualityMult> item_quality_mult = new System.Collections.Generic.List<ConfRatingQualityMult>();
	public System.Collections.Generic.List<ConfRatingUpgradeMult> ability_upgrade_mult = new System.Collections.Generic.List<ConfRatingUpgradeMult>();
	public System.Collections.Generic.List<ConfRatingUpgradeMult> ability_evolve_mult = new System.Collections.Generic.List<ConfRatingUpgradeMult>();
	public System.Collections.Generic.List<ConfRatingQualityMult> ability_quality_mult = new System.Collections.Generic.List<ConfRatingQualityMult>();
	public System.Collections.Generic.List<ConfArmorUpgradeSpec> armor_upgrades = new System.Collections.Generic.List<ConfArmorUpgradeSpec>();
	public System.Collections.Generic.List<ConfWeaponUpgradeSpec> weapon_upgrades = new System.Collections.Generic.List<ConfWeaponUpgradeSpec>();
	/// <summary>
	/// Plain floats, unlike the other lists. They are written with WriteFloat and read with
	/// ReadFloat directly, rather than through an element object's own write and read.
	/// </summary>
	public System.Collections.Generic.List<float> weapon_upgrades_ratio = new System.Collections.Generic.List<float>();
	
	
	public ConfUpgrades()
	{
	}
	
	/// <summary>
	/// Holds the same value that CLASS_ID returns, so the id is available without an instance; keep
	/// the two equal.
	/// </summary>
	public static uint STATIC_CLASS_ID = 0x5DCE046;
	
	public uint CLASS_ID()
	{
		return 0x5DCE046;
	}
	
	public string CLASS_NAME()
	{
		return "ConfUpgrades";
	}
	
	/// <summary>
	/// Clears the base state first, then empties each list in place. A list that was set to null is
	/// replaced with a new empty one, so after reset no list field is null. readFields and copyFrom
	/// call this before filling, so reading into a used instance replaces the old data rather than
	/// appending to it.
	/// </summary>
	public void reset()
	{
		base.reset();
		if( item_upgrade_mult == null )
		{
			item_upgrade_mult = new System.Collections.Generic.List<ConfRatingUpgradeMult>();
		}
		item_upgrade_mult.Clear();
		if( item_quality_mult == null )
		{
			item_quality_mult = new System.Collections.Generic.List<ConfRatingQualityMult>();
		}
		item_quality_mult.Clear();
		if( ability_upgrade_mult == null )
		{
			ability_upgrade_mult = new System.Collections.Generic.List<ConfRatingUpgradeMult>();
		}
		ability_upgrade_mult.Clear();
		if( ability_evolve_mult == null )
		{
			ability_evolve_mult = new System.Collections.Generic.List<ConfRatingUpgradeMult>();
		}
		ability_evolve_mult.Clear();
		if( ability_quality_mult == null )
		{
			ability_quality_mult = new System.Collections.Generic.List<ConfRatingQualityMult>();
		}
		ability_quality_mult.Clear();
		if( armor_upgrades == null )
		{
			armor_upgrades = new System.Collections.Generic.List<ConfArmorUpgradeSpec>();
		}
		armor_upgrades.Clear();
		if( weapon_upgrades == null )
		{
			weapon_upgrades = new System.Collections.Generic.List<ConfWeaponUpgradeSpec>();
		}
		weapon_upgrades.Clear();
		if( weapon_upgrades_ratio == null )
		{
			weapon_upgrades_ratio = new System.Collections.Generic.List<float>();
		}
		weapon_upgrades_ratio.Clear();
	}
	
	/// <summary>
	/// Emits one enclosing array whose declared size comes from getFieldsCount, then the fields,
	/// then closes it. On the first error it returns that code at once, and no EndArray is issued
	/// for the array already begun.
	/// </summary>
	public MetaIoError write(IDataWriter writer)
	{
		MetaIoError err;
		
		err = writer.BeginArray( getFieldsCount() );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		err = writeFields( writer );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		return writer.EndArray();
	}
	
	/// <summary>
	/// Writes the base fields before this class's own fields, which is the order readFields
	/// expects. Each list goes out as BeginArray(count), then its elements, then EndArray. A null
	/// list is written as an empty array with count 0, so the reader still finds an array in that
	/// slot. For example, three entries in item_upgrade_mult give BeginArray(3), three element
	/// writes and EndArray. Any non-success code stops the whole write and is returned unchanged.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer)
	{
		int i;
		MetaIoError err = MetaIoError.SUCCESS;
		
		// The base fields come first in both writeFields and readFields, so this ordering is part
		// of the stream format.
		err = base.writeFields(writer);
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		err = writer.BeginArray( item_upgrade_mult != null ? item_upgrade_mult.Count : 0 );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		// The null check is repeated in the loop condition, so a null list skips the loop instead
		// of throwing. This matches the zero count just written.
		for( i = 0; item_upgrade_mult != null && i < item_upgrade_mult.Count; i++ )
		{
			err = item_upgrade_mult[i].write(writer);
			if( err != MetaIoError.SUCCESS )
			{
				return err;
			}
		}
		err = writer.EndArray();
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		err = writer.BeginArray( item_quality_mult != null ? item_quality_mult.Count : 0 );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		for( i = 0; item_quality_mult != null && i < item_quality_mult.Count; i++ )
		{
			err = item_quality_mult[i].write(writer);
			if( err != MetaIoError.SUCCESS )
			{
				return err;
			}
		}
		err = writer.EndArray();
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		err = writer.BeginArray( ability_upgrade_mult != null ? ability_upgrade_mult.Count : 0 );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		for( i = 0; ability_upgrade_mult != null && i < ability_upgrade_mult.Count; i++ )
		{
			err = ability_upgrade_mult[i].write(writer);
			if( err != MetaIoError.SUCCESS )
			{
				return err;
			}
		}
		err = writer.EndArray();
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		err = writer.BeginArray( ability_evolve_mult != null ? ability_evolve_mult.Count : 0 );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		for( i = 0; ability_evolve_mult != null && i < ability_evolve_mult.Count; i++ )
		{
			err = ability_evolve_mult[i].write(writer);
			if( err != MetaIoError.SUCCESS )
			{
				return err;
			}
		}
		err = writer.EndArray();
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		err = writer.BeginArray( ability_quality_mult != null ? ability_quality_mult.Count : 0 );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		for( i = 0; ability_quality_mult != null && i < ability_quality_mult.Count; i++ )
		{
			err = ability_quality_mult[i].write(writer);
			if( err != MetaIoError.SUCCESS )
			{
				return err;
			}
		}
		err = writer.EndArray();
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		err = writer.BeginArray( armor_upgrades != null ? armor_upgrades.Count : 0 );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		for( i = 0; armor_upgrades != null && i < armor_upgrades.Count; i++ )
		{
			err = armor_upgrades[i].write(writer);
			if( err != MetaIoError.SUCCESS )
			{
				return err;
			}
		}
		err = writer.EndArray();
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		err = writer.BeginArray( weapon_upgrades != null ? weapon_upgrades.Count : 0 );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		for( i = 0; weapon_upgrades != null && i < weapon_upgrades.Count; i++ )
		{
			err = weapon_upgrades[i].write(writer);
			if( err != MetaIoError.SUCCESS )
			{
				return err;
			}
		}
		err = writer.EndArray();
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		err = writer.BeginArray( weapon_upgrades_ratio != null ? weapon_upgrades_ratio.Count : 0 );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		// Each ratio is written as one float, in list order.
		for( i = 0; weapon_upgrades_ratio != null && i < weapon_upgrades_ratio.Count; i++ )
		{
			err = writer.WriteFloat( weapon_upgrades_ratio[i] );
			if( err != MetaIoError.SUCCESS )
			{
				return err;
			}
		}
		err = writer.EndArray();
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		// err is SUCCESS here, because every failing step has already returned.
		return err;
	}
	
	/// <summary>
	/// Expects the enclosing array that write produces and checks that it closes after the fields.
	/// These wrapper steps return errors without logging; only readFields logs.
	/// </summary>
	public MetaIoError read(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			return err;
		}
		err = readFields(reader);
		if( err != MetaIoError.SUCCESS )
		{
			return err;
		}
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			return err;
		}
		return err;
	}
	
	/// <summary>
	/// Resets first so the lists start empty, then reads the base fields, then the eight lists in
	/// write order. Failures from BeginArray, from an element or from EndArray are logged with the
	/// field path before returning. Failures of base.readFields or GetArraySize return without a
	/// log here. A failure partway through leaves the lists read so far filled and the later ones
	/// empty.
	/// </summary>
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		err = base.readFields(reader);
		if( err != MetaIoError.SUCCESS )
		{
			return err;
		}
		// Each list starts with its own BeginArray. A failure here means the stream does not
		// follow the write order at this slot, and it is logged with the field name.
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.item_upgrade_mult.BeginArray', " + err );
			return err;
		}
		int item_upgrade_mult_count = 0;
		// The size comes from the header of the array just opened. A count of 0 or less leaves the
		// list empty, because the loop below does not run.
		err = reader.GetArraySize( ref item_upgrade_mult_count );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		// Capacity is only raised, never lowered, so room is reserved once before the appends. For
		// example, a count of 5 with capacity 0 sets capacity to 5, and the five Adds then need no
		// regrowth.
		if( item_upgrade_mult.Capacity < item_upgrade_mult_count )
		{
			item_upgrade_mult.Capacity = item_upgrade_mult_count;
		}
		// Counts down rather than indexing. Each element is a fresh object that reads itself from
		// the stream and is appended only if its read succeeds, so the list order matches the
		// stream order.
		while( item_upgrade_mult_count > 0 )
		{
			ConfRatingUpgradeMult item_upgrade_mult_array_item = new ConfRatingUpgradeMult();
			err = item_upgrade_mult_array_item.read(reader);
			if( err != MetaIoError.SUCCESS )
			{
				MetaHelper.LogError( "Failed read 'ConfUpgrades.item_upgrade_mult.[]', " + err );
				return err;
			}
			item_upgrade_mult.Add(item_upgrade_mult_array_item);
			item_upgrade_mult_count--;
		}
		// Closing each list's array before opening the next keeps the reader on the following
		// field.
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.item_upgrade_mult.EndArray', " + err );
			return err;
		}
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.item_quality_mult.BeginArray', " + err );
			return err;
		}
		int item_quality_mult_count = 0;
		err = reader.GetArraySize( ref item_quality_mult_count );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		if( item_quality_mult.Capacity < item_quality_mult_count )
		{
			item_quality_mult.Capacity = item_quality_mult_count;
		}
		while( item_quality_mult_count > 0 )
		{
			ConfRatingQualityMult item_quality_mult_array_item = new ConfRatingQualityMult();
			err = item_quality_mult_array_item.read(reader);
			if( err != MetaIoError.SUCCESS )
			{
				MetaHelper.LogError( "Failed read 'ConfUpgrades.item_quality_mult.[]', " + err );
				return err;
			}
			item_quality_mult.Add(item_quality_mult_array_item);
			item_quality_mult_count--;
		}
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.item_quality_mult.EndArray', " + err );
			return err;
		}
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.ability_upgrade_mult.BeginArray', " + err );
			return err;
		}
		int ability_upgrade_mult_count = 0;
		err = reader.GetArraySize( ref ability_upgrade_mult_count );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		if( ability_upgrade_mult.Capacity < ability_upgrade_mult_count )
		{
			ability_upgrade_mult.Capacity = ability_upgrade_mult_count;
		}
		while( ability_upgrade_mult_count > 0 )
		{
			ConfRatingUpgradeMult ability_upgrade_mult_array_item = new ConfRatingUpgradeMult();
			err = ability_upgrade_mult_array_item.read(reader);
			if( err != MetaIoError.SUCCESS )
			{
				MetaHelper.LogError( "Failed read 'ConfUpgrades.ability_upgrade_mult.[]', " + err );
				return err;
			}
			ability_upgrade_mult.Add(ability_upgrade_mult_array_item);
			ability_upgrade_mult_count--;
		}
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.ability_upgrade_mult.EndArray', " + err );
			return err;
		}
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.ability_evolve_mult.BeginArray', " + err );
			return err;
		}
		int ability_evolve_mult_count = 0;
		err = reader.GetArraySize( ref ability_evolve_mult_count );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		if( ability_evolve_mult.Capacity < ability_evolve_mult_count )
		{
			ability_evolve_mult.Capacity = ability_evolve_mult_count;
		}
		while( ability_evolve_mult_count > 0 )
		{
			ConfRatingUpgradeMult ability_evolve_mult_array_item = new ConfRatingUpgradeMult();
			err = ability_evolve_mult_array_item.read(reader);
			if( err != MetaIoError.SUCCESS )
			{
				MetaHelper.LogError( "Failed read 'ConfUpgrades.ability_evolve_mult.[]', " + err );
				return err;
			}
			ability_evolve_mult.Add(ability_evolve_mult_array_item);
			ability_evolve_mult_count--;
		}
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.ability_evolve_mult.EndArray', " + err );
			return err;
		}
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.ability_quality_mult.BeginArray', " + err );
			return err;
		}
		int ability_quality_mult_count = 0;
		err = reader.GetArraySize( ref ability_quality_mult_count );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		if( ability_quality_mult.Capacity < ability_quality_mult_count )
		{
			ability_quality_mult.Capacity = ability_quality_mult_count;
		}
		while( ability_quality_mult_count > 0 )
		{
			ConfRatingQualityMult ability_quality_mult_array_item = new ConfRatingQualityMult();
			err = ability_quality_mult_array_item.read(reader);
			if( err != MetaIoError.SUCCESS )
			{
				MetaHelper.LogError( "Failed read 'ConfUpgrades.ability_quality_mult.[]', " + err );
				return err;
			}
			ability_quality_mult.Add(ability_quality_mult_array_item);
			ability_quality_mult_count--;
		}
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.ability_quality_mult.EndArray', " + err );
			return err;
		}
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.armor_upgrades.BeginArray', " + err );
			return err;
		}
		int armor_upgrades_count = 0;
		err = reader.GetArraySize( ref armor_upgrades_count );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		if( armor_upgrades.Capacity < armor_upgrades_count )
		{
			armor_upgrades.Capacity = armor_upgrades_count;
		}
		while( armor_upgrades_count > 0 )
		{
			ConfArmorUpgradeSpec armor_upgrades_array_item = new ConfArmorUpgradeSpec();
			err = armor_upgrades_array_item.read(reader);
			if( err != MetaIoError.SUCCESS )
			{
				MetaHelper.LogError( "Failed read 'ConfUpgrades.armor_upgrades.[]', " + err );
				return err;
			}
			armor_upgrades.Add(armor_upgrades_array_item);
			armor_upgrades_count--;
		}
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.armor_upgrades.EndArray', " + err );
			return err;
		}
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.weapon_upgrades.BeginArray', " + err );
			return err;
		}
		int weapon_upgrades_count = 0;
		err = reader.GetArraySize( ref weapon_upgrades_count );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		if( weapon_upgrades.Capacity < weapon_upgrades_count )
		{
			weapon_upgrades.Capacity = weapon_upgrades_count;
		}
		while( weapon_upgrades_count > 0 )
		{
			ConfWeaponUpgradeSpec weapon_upgrades_array_item = new ConfWeaponUpgradeSpec();
			err = weapon_upgrades_array_item.read(reader);
			if( err != MetaIoError.SUCCESS )
			{
				MetaHelper.LogError( "Failed read 'ConfUpgrades.weapon_upgrades.[]', " + err );
				return err;
			}
			weapon_upgrades.Add(weapon_upgrades_array_item);
			weapon_upgrades_count--;
		}
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.weapon_upgrades.EndArray', " + err );
			return err;
		}
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.weapon_upgrades_ratio.BeginArray', " + err );
			return err;
		}
		int weapon_upgrades_ratio_count = 0;
		err = reader.GetArraySize( ref weapon_upgrades_ratio_count );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		if( weapon_upgrades_ratio.Capacity < weapon_upgrades_ratio_count )
		{
			weapon_upgrades_ratio.Capacity = weapon_upgrades_ratio_count;
		}
		while( weapon_upgrades_ratio_count > 0 )
		{
			// Each float starts at 0.0f and is filled by ReadFloat; if that read fails, the value
			// is not appended.
			float weapon_upgrades_ratio_el = 0.0f;
			err = reader.ReadFloat( ref weapon_upgrades_ratio_el );
			if( err != MetaIoError.SUCCESS )
			{
				MetaHelper.LogError( "Failed read 'ConfUpgrades.weapon_upgrades_ratio.[]', " + err );
				return err;
			}
			weapon_upgrades_ratio.Add(weapon_upgrades_ratio_el);
			weapon_upgrades_ratio_count--;
		}
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfUpgrades.weapon_upgrades_ratio.EndArray', " + err );
			return err;
		}
		return err;
	}
	
	/// <summary>
	/// This is the size declared for the enclosing array in write. It counts every value
	/// writeFields emits, including those from base.writeFields, which is why it exceeds the eight
	/// lists declared here. Adding or removing a field means changing this number in step with
	/// writeFields and readFields.
	/// </summary>
	public int getFieldsCount()
	{
		return 10;
	}
	
	/// <summary>
	/// Deep copy: resets this instance, copies the base state, then creates a new element for every
	/// element of other and calls its copyFrom. The two objects therefore share no element
	/// instances. Null lists in other are treated as empty. other itself is dereferenced, so it
	/// must not be null.
	/// </summary>
	public void copyFrom(ConfUpgrades other)
	{
		int i;
		reset();
		base.copyFrom(other);
		for( i = 0; other.item_upgrade_mult != null && i < other.item_upgrade_mult.Count; i++ )
		{
			ConfRatingUpgradeMult item_upgrade_mult_array_item = new ConfRatingUpgradeMult();
			item_upgrade_mult_array_item.copyFrom(other.item_upgrade_mult[i]);
			item_upgrade_mult.Add(item_upgrade_mult_array_item);
		}
		for( i = 0; other.item_quality_mult != null && i < other.item_quality_mult.Count; i++ )
		{
			ConfRatingQualityMult item_quality_mult_array_item = new ConfRatingQualityMult();
			item_quality_mult_array_item.copyFrom(other.item_quality_mult[i]);
			item_quality_mult.Add(item_quality_mult_array_item);
		}
		for( i = 0; other.ability_upgrade_mult != null && i < other.ability_upgrade_mult.Count; i++ )
		{
			ConfRatingUpgradeMult ability_upgrade_mult_array_item = new ConfRatingUpgradeMult();
			ability_upgrade_mult_array_item.copyFrom(other.ability_upgrade_mult[i]);
			ability_upgrade_mult.Add(ability_upgrade_mult_array_item);
		}
		for( i = 0; other.ability_evolve_mult != null && i < other.ability_evolve_mult.Count; i++ )
		{
			ConfRatingUpgradeMult ability_evolve_mult_array_item = new ConfRatingUpgradeMult();
			ability_evolve_mult_array_item.copyFrom(other.ability_evolve_mult[i]);
			ability_evolve_mult.Add(ability_evolve_mult_array_item);
		}
		for( i = 0; other.ability_quality_mult != null && i < other.ability_quality_mult.Count; i++ )
		{
			ConfRatingQualityMult ability_quality_mult_array_item = new ConfRatingQualityMult();
			ability_quality_mult_array_item.copyFrom(other.ability_quality_mult[i]);
			ability_quality_mult.Add(ability_quality_mult_array_item);
		}
		for( i = 0; other.armor_upgrades != null && i < other.armor_upgrades.Count; i++ )
		{
			ConfArmorUpgradeSpec armor_upgrades_array_item = new ConfArmorUpgradeSpec();
			armor_upgrades_array_item.copyFrom(other.armor_upgrades[i]);
			armor_upgrades.Add(armor_upgrades_array_item);
		}
		for( i = 0; other.weapon_upgrades != null && i < other.weapon_upgrades.Count; i++ )
		{
			ConfWeaponUpgradeSpec weapon_upgrades_array_item = new ConfWeaponUpgradeSpec();
			weapon_upgrades_array_item.copyFrom(other.weapon_upgrades[i]);
			weapon_upgrades.Add(weapon_upgrades_array_item);
		}
		// Floats are value types, so Add copies each value directly with no element object.
		for( i = 0; other.weapon_upgrades_ratio != null && i < other.weapon_upgrades_ratio.Count; i++ )
		{
			weapon_upgrades_ratio.Add(other.weapon_upgrades_ratio[i]);
		}
	}
}

}
