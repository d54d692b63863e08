/*
 * Defines two record types and the lists that hold them. Equipment ratings are pairs of unsigned
 * id and rating, and craft time entries hold three unsigned values collected in an upgrades list.
 * Every class follows the same IMetaStruct pattern: write opens an array sized by getFieldsCount
 * and calls writeFields, and read opens the array and calls readFields, which resets and then
 * reads the fields in the order they were written. The two list classes extend ConfBase, so their
 * base fields come first in both directions, and their copyFrom builds new elements rather than
 * sharing them.
 */
using System.Collections.Generic;

namespace game
{
/// <summary>
/// A flat record with no base class. Its getFieldsCount of 2 matches exactly the two U32 values
/// that writeFields emits.
/// </summary>
public class ConfEquipmentRating:IMetaStruct
{
	
	public uint proto_id;
	public uint rating;
	
	
	public ConfEquipmentRating()
	{
	}
	
	public static uint STATIC_CLASS_ID = 0xEA15738;
	
	public uint CLASS_ID()
	{
		return 0xEA15738;
	}
	
	public string CLASS_NAME()
	{
		return "ConfEquipmentRating";
	}
	
	/// <summary>
	/// Zeroes both fields. readFields calls this first, so it always starts from zeros before the
	/// stream values arrive.
	/// </summary>
	public void reset()
	{
		proto_id = 0;
		rating = 0;
	}
	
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
	/// Writes proto_id and then rating as U32 values. readFields reads them back in the same order,
	/// so swapping either side would swap the two values.
	/// </summary>
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		
		err = writer.WriteU32( proto_id );
		if( err != MetaIoError.SUCCESS )
		{
			return err;
		}
		err = writer.WriteU32( rating );
		if( err != MetaIoError.SUCCESS )
		{
			return err;
		}
		return err;
	}
	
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
	/// Logs and returns on the first failing field. If the rating read fails, proto_id already
	/// holds the value read from the stream.
	/// </summary>
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		err = reader.ReadU32( ref proto_id );
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfEquipmentRating.proto_id', " + err );
			return err;
		}
		err = reader.ReadU32( ref rating );
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfEquipmentRating.rating', " + err );
			return err;
		}
		return err;
	}
	
	public int getFieldsCount()
	{
		return 2;
	}
	
	/// <summary>
	/// Copies both values. The reset beforehand has no lasting effect, because both fields are
	/// overwritten right after it.
	/// </summary>
	public void copyFrom(ConfEquipmentRating other)
	{
		reset();
		proto_id = other.proto_id;
		rating = other.rating;
	}
}

/// <summary>
/// List wrapper that extends ConfBase. items is created at construction, and reset recreates it if
/// it is null.
/// </summary>
public class ConfEquipmentRatings:ConfBase,IMetaStruct
{
	
	public System.Collections.Generic.List<ConfEquipmentRating> items = new System.Collections.Generic.List<ConfEquipmentRating>();
	
	
	public ConfEquipmentRatings()
	{
	}
	
	public static uint STATIC_CLASS_ID = 0x392D6C2;
	
	public uint CLASS_ID()
	{
		return 0x392D6C2;
	}
	
	public string CLASS_NAME()
	{
		return "ConfEquipmentRatings";
	}
	
	public void reset()
	{
		base.reset();
		if( items == null )
		{
			items = new System.Collections.Generic.List<ConfEquipmentRating>();
		}
		items.Clear();
	}
	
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
	
	public MetaIoError writeFields(IDataWriter writer)
	{
		int i;
		MetaIoError err = MetaIoError.SUCCESS;
		
		err = base.writeFields(writer);
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		// A null items list is written as an empty array so the slot still exists for the reader.
		// Each entry then writes its own enclosing two-value array through
		// ConfEquipmentRating.write.
		err = writer.BeginArray( items != null ? items.Count : 0 );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		for( i = 0; items != null && i < items.Count; i++ )
		{
			err = items[i].write(writer);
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
		return err;
	}
	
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
	/// reset clears the base state and items before base.readFields refills the base part; the
	/// items array header then gives the count. For example, a header of 2 raises capacity to 2 and
	/// reads two ConfEquipmentRating records through read, so each must arrive as its own two-value
	/// array. A failure logs the field path, except for the base and GetArraySize failures, which
	/// return without a log.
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
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfEquipmentRatings.items.BeginArray', " + err );
			return err;
		}
		int items_count = 0;
		err = reader.GetArraySize( ref items_count );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		if( items.Capacity < items_count )
		{
			items.Capacity = items_count;
		}
		while( items_count > 0 )
		{
			ConfEquipmentRating items_array_item = new ConfEquipmentRating();
			err = items_array_item.read(reader);
			if( err != MetaIoError.SUCCESS )
			{
				MetaHelper.LogError( "Failed read 'ConfEquipmentRatings.items.[]', " + err );
				return err;
			}
			items.Add(items_array_item);
			items_count--;
		}
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfEquipmentRatings.items.EndArray', " + err );
			return err;
		}
		return err;
	}
	
	/// <summary>
	/// There is one list field here, so the remaining entries of the declared size belong to values
	/// written by base.writeFields. Change this number in step with writeFields.
	/// </summary>
	public int getFieldsCount()
	{
		return 3;
	}
	
	/// <summary>
	/// Each item is copied into a fresh ConfEquipmentRating, so later changes to other's items do
	/// not show up here.
	/// </summary>
	public void copyFrom(ConfEquipmentRatings other)
	{
		int i;
		reset();
		base.copyFrom(other);
		for( i = 0; other.items != null && i < other.items.Count; i++ )
		{
			ConfEquipmentRating items_array_item = new ConfEquipmentRating();
			items_array_item.copyFrom(other.items[i]);
			items.Add(items_array_item);
		}
	}
}

/// <summary>
/// A record of three U32 values, written and read in the order gold_min, seconds, boost. reset sets
/// all three to 0, and getFieldsCount of 3 matches them.
/// </summary>
public class ConfCraftTime:IMetaStruct
{
	
	public uint gold_min;
	public uint seconds;
	public uint boost;
	
	
	public ConfCraftTime()
	{
	}
	
	public static uint STATIC_CLASS_ID = 0x3182DC6;
	
	public uint CLASS_ID()
	{
		return 0x3182DC6;
	}
	
	public string CLASS_NAME()
	{
		return "ConfCraftTime";
	}
	
	public void reset()
	{
		gold_min = 0;
		seconds = 0;
		boost = 0;
	}
	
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
	
	public MetaIoError writeFields(IDataWriter writer)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		
		err = writer.WriteU32( gold_min );
		if( err != MetaIoError.SUCCESS )
		{
			return err;
		}
		err = writer.WriteU32( seconds );
		if( err != MetaIoError.SUCCESS )
		{
			return err;
		}
		err = writer.WriteU32( boost );
		if( err != MetaIoError.SUCCESS )
		{
			return err;
		}
		return err;
	}
	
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
	/// Stops at the first failing value and logs its name. Fields after the failure keep the zero
	/// set by reset.
	/// </summary>
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		err = reader.ReadU32( ref gold_min );
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfCraftTime.gold_min', " + err );
			return err;
		}
		err = reader.ReadU32( ref seconds );
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfCraftTime.seconds', " + err );
			return err;
		}
		err = reader.ReadU32( ref boost );
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfCraftTime.boost', " + err );
			return err;
		}
		return err;
	}
	
	public int getFieldsCount()
	{
		return 3;
	}
	
	public void copyFrom(ConfCraftTime other)
	{
		reset();
		gold_min = other.gold_min;
		seconds = other.seconds;
		boost = other.boost;
	}
}

/// <summary>
/// Holds ConfCraftTime entries in upgrades. Its serialization mirrors ConfEquipmentRatings: base
/// fields come first, then the list as one nested array of three-value records.
/// </summary>
public class ConfCraftCosts:ConfBase,IMetaStruct
{
	
	public System.Collections.Generic.List<ConfCraftTime> upgrades = new System.Collections.Generic.List<ConfCraftTime>();
	
	
	public ConfCraftCosts()
	{
	}
	
	public static uint STATIC_CLASS_ID = 0xB500987;
	
	public uint CLASS_ID()
	{
		return 0xB500987;
	}
	
	public string CLASS_NAME()
	{
		return "ConfCraftCosts";
	}
	
	public void reset()
	{
		base.reset();
		if( upgrades == null )
		{
			upgrades = new System.Collections.Generic.List<ConfCraftTime>();
		}
		upgrades.Clear();
	}
	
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
	
	public MetaIoError writeFields(IDataWriter writer)
	{
		int i;
		MetaIoError err = MetaIoError.SUCCESS;
		
		err = base.writeFields(writer);
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		// A null upgrades list is written as a zero-length array, so readFields still finds the
		// array header it expects.
		err = writer.BeginArray( upgrades != null ? upgrades.Count : 0 );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		for( i = 0; upgrades != null && i < upgrades.Count; i++ )
		{
			err = upgrades[i].write(writer);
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
		return err;
	}
	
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
	
	public MetaIoError readFields(IDataReader reader)
	{
		MetaIoError err = MetaIoError.SUCCESS;
		reset();
		err = base.readFields(reader);
		if( err != MetaIoError.SUCCESS )
		{
			return err;
		}
		err = reader.BeginArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfCraftCosts.upgrades.BeginArray', " + err );
			return err;
		}
		int upgrades_count = 0;
		err = reader.GetArraySize( ref upgrades_count );
		if(err != MetaIoError.SUCCESS)
		{
			return err;
		}
		// Reserves room once for the announced count before the appends; a count of 0 leaves
		// capacity unchanged and the list empty.
		if( upgrades.Capacity < upgrades_count )
		{
			upgrades.Capacity = upgrades_count;
		}
		while( upgrades_count > 0 )
		{
			ConfCraftTime upgrades_array_item = new ConfCraftTime();
			err = upgrades_array_item.read(reader);
			if( err != MetaIoError.SUCCESS )
			{
				MetaHelper.LogError( "Failed read 'ConfCraftCosts.upgrades.[]', " + err );
				return err;
			}
			upgrades.Add(upgrades_array_item);
			upgrades_count--;
		}
		err = reader.EndArray();
		if( err != MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'ConfCraftCosts.upgrades.EndArray', " + err );
			return err;
		}
		return err;
	}
	
	public int getFieldsCount()
	{
		return 3;
	}
	
	/// <summary>
	/// Builds a new ConfCraftTime for each entry of other and copies the three values into it, so
	/// the two lists never share entries.
	/// </summary>
	public void copyFrom(ConfCraftCosts other)
	{
		int i;
		reset();
		base.copyFrom(other);
		for( i = 0; other.upgrades != null && i < other.upgrades.Count; i++ )
		{
			ConfCraftTime upgrades_array_item = new ConfCraftTime();
			upgrades_array_item.copyFrom(other.upgrades[i]);
			upgrades.Add(upgrades_array_item);
		}
	}
}

}
