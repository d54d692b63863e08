/*
 * Holds one level value and an ordered list of ConfDungeonLockboxLootSection entries, and moves
 * them through MetaLib's array-based writer and reader. write and read wrap writeFields and
 * readFields in an outer array that getFieldsCount sizes. Each list element goes through its own
 * write and read calls. copyFrom rebuilds the list from new section objects, so a copy shares
 * neither the list nor its elements with its source.
 */
using MetaLib;

namespace game
{

public class ConfDungeonLockboxLoot : IMetaStruct
{
// params
public uint level;
/// <summary>
/// A null list is tolerated here. writeFields emits it as an empty array, and reset, which
/// readFields and copyFrom call first, replaces it with a new empty list.
/// </summary>
public System.Collections.Generic.List<ConfDungeonLockboxLootSection> items = new
 System.Collections.Generic.List<ConfDungeonLockboxLootSection>();

    public ConfDungeonLockboxLoot()
    {
    }

public static uint STATIC_CLASS_ID = 174989441u;
public uint CLASS_ID() { return 174989441u; }
public string CLASS_NAME() { return "ConfDungeonLockboxLoot"; }

public void reset()
{
level = 0;
if( items == null ) items = new System.Collections.Generic.List<ConfDungeonLockboxLootSection>();
items.Clear();
}

public MetaIoError write(IDataWriter writer)
{ var error = writer.BeginArray( getFieldsCount() ); if( error != MetaIoError.SUCCESS ) return error;
error = writeFields( writer ); if( error != MetaIoError.SUCCESS ) return error;
error = writer.EndArray(); if( error != MetaIoError.SUCCESS ) return error;
return MetaIoError.SUCCESS; }
public MetaIoError writeFields(IDataWriter writer)
{
var error = MetaIoError.SUCCESS;
if( (error = writer.WriteU32(level)) != MetaIoError.SUCCESS ) return error;
// The element count is written before the elements. readFields reads it back with GetArraySize and
// runs exactly that many element reads, so the two must stay in step.
if( (error = writer.BeginArray( items != null ? items.Count : 0 )) != MetaIoError.SUCCESS ) return error;
for( int i = 0;items != null && i < items.Count;i ++ )
{
 if( (error = items[ i ].write( writer )) != MetaIoError.SUCCESS ) return error;
}
if( (error = writer.EndArray()) != MetaIoError.SUCCESS ) return error;
return error;
}

public MetaIoError read(IDataReader reader)
{
var error = MetaIoError.SUCCESS;
error = reader.BeginArray(); if( error != MetaIoError.SUCCESS ) return error;
error = readFields( reader ); if( error != MetaIoError.SUCCESS ) return error;
error = reader.EndArray(); if( error != MetaIoError.SUCCESS ) return error;
return error;
}
public MetaIoError readFields(IDataReader reader)
{
var error = MetaIoError.SUCCESS;
// Resetting first means a read that fails partway leaves only the values read before the failure,
// with everything after it at its reset value.
reset();
if( (error = reader.ReadU32(ref level)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfDungeonLockboxLoot.level', " + error ); return error; }
if( (error = reader.BeginArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfDungeonLockboxLoot.items.BeginArray', " + error ); return error; }
int array_size_items = 0;
if( (error = reader.GetArraySize(ref array_size_items)) != MetaIoError.SUCCESS ) return error;
// Capacity is raised once to the announced count, so 40 sections cost one allocation instead of
// repeated growth. A count of 0 or less skips both this and the loop.
if( items.Capacity < array_size_items ) items.Capacity = array_size_items;
for( ;array_size_items > 0;array_size_items-- )
{
 var val_items = new ConfDungeonLockboxLootSection();
 if( (error = val_items.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfDungeonLockboxLoot.items.[]', " + error ); return error; }
 items.Add( val_items );
}
if( (error = reader.EndArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfDungeonLockboxLoot.items.EndArray', " + error ); return error; }
return error;
}
public int getFieldsCount() { return 2;}
public void copyFrom(ConfDungeonLockboxLoot other)
{
reset();
level = other.level;
for( int i = 0; other.items != null && i < other.items.Count;i ++ )
{
var members_items = new ConfDungeonLockboxLootSection();
members_items.copyFrom( other.items[i] );
items.Add( members_items );
}
}
}

}
