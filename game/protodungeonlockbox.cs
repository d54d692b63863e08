/*
 * Extends ProtoLockbox with three ordered lists of dungeon lockbox configuration: quality
 * sections, superset entries and loot entries. On the wire the base class's fields come first, and
 * the three lists follow as nested arrays, all inside one outer array whose size comes from
 * getFieldsCount. The members are declared with new, so they hide the ProtoLockbox ones instead of
 * overriding them. readFields and copyFrom reset this class first and then hand the inherited part
 * to ProtoLockbox before handling the lists.
 */
using MetaLib;

namespace game
{

public class ProtoDungeonLockbox : ProtoLockbox, IMetaStruct
{
// params
public System.Collections.Generic.List<ConfDungeonLockboxQualitySection> quality_sections = new
 System.Collections.Generic.List<ConfDungeonLockboxQualitySection>();
public System.Collections.Generic.List<ConfDungeonLockboxSuperset> superset = new
 System.Collections.Generic.List<ConfDungeonLockboxSuperset>();
public System.Collections.Generic.List<ConfDungeonLockboxLoot> loot = new
 System.Collections.Generic.List<ConfDungeonLockboxLoot>();

    public ProtoDungeonLockbox()
    {
    }

public static uint STATIC_CLASS_ID = 152767120u;
/// <summary>
/// These are hidden with new, not overridden. A call through a ProtoLockbox-typed reference runs
/// the base version. A call through this type, or through IMetaStruct (which the class lists
/// again), runs these.
/// </summary>
public new uint CLASS_ID() { return 152767120u; }
public new string CLASS_NAME() { return "ProtoDungeonLockbox"; }

public new void reset()
{
// The inherited part is reset first. Then each list is emptied, and any list that is null is
// recreated.
base.reset();
if( quality_sections == null ) quality_sections = new System.Collections.Generic.List<ConfDungeonLockboxQualitySection>();
quality_sections.Clear();
if( superset == null ) superset = new System.Collections.Generic.List<ConfDungeonLockboxSuperset>();
superset.Clear();
if( loot == null ) loot = new System.Collections.Generic.List<ConfDungeonLockboxLoot>();
loot.Clear();
}

public new MetaIoError write(IDataWriter writer)
{ var error = writer.BeginArray( getFieldsCount() ); if( error != MetaIoError.SUCCESS ) return error;
error = writeFields( writer ); if( error != MetaIoError.SUCCESS ) return error;
error = writer.EndArray(); if( error != MetaIoError.SUCCESS ) return error;
return MetaIoError.SUCCESS; }
public new MetaIoError writeFields(IDataWriter writer)
{
var error = MetaIoError.SUCCESS;
// Base fields go first. readFields calls base.readFields before reading the lists, and the two
// orders must agree or every later value is misread.
if( (error = base.writeFields(writer)) != MetaIoError.SUCCESS ) return error;
// Each list is a nested array: a count, then one structure per element. The three arrays keep the
// order quality_sections, superset, loot, which readFields repeats.
if( (error = writer.BeginArray( quality_sections != null ? quality_sections.Count : 0 )) != MetaIoError.SUCCESS ) return error;
for( int i = 0;quality_sections != null && i < quality_sections.Count;i ++ )
{
 if( (error = quality_sections[ i ].write( writer )) != MetaIoError.SUCCESS ) return error;
}
if( (error = writer.EndArray()) != MetaIoError.SUCCESS ) return error;
if( (error = writer.BeginArray( superset != null ? superset.Count : 0 )) != MetaIoError.SUCCESS ) return error;
for( int i = 0;superset != null && i < superset.Count;i ++ )
{
 if( (error = superset[ i ].write( writer )) != MetaIoError.SUCCESS ) return error;
}
if( (error = writer.EndArray()) != MetaIoError.SUCCESS ) return error;
if( (error = writer.BeginArray( loot != null ? loot.Count : 0 )) != MetaIoError.SUCCESS ) return error;
for( int i = 0;loot != null && i < loot.Count;i ++ )
{
 if( (error = loot[ i ].write( writer )) != MetaIoError.SUCCESS ) return error;
}
if( (error = writer.EndArray()) != MetaIoError.SUCCESS ) return error;
return error;
}

public new MetaIoError read(IDataReader reader)
{
var error = MetaIoError.SUCCESS;
error = reader.BeginArray(); if( error != MetaIoError.SUCCESS ) return error;
error = readFields( reader ); if( error != MetaIoError.SUCCESS ) return error;
error = reader.EndArray(); if( error != MetaIoError.SUCCESS ) return error;
return error;
}
public new MetaIoError readFields(IDataReader reader)
{
var error = MetaIoError.SUCCESS;
reset();
if( (error = base.readFields(reader)) != MetaIoError.SUCCESS ) return error;
if( (error = reader.BeginArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoDungeonLockbox.quality_sections.BeginArray', " + error ); return error; }
int array_size_quality_sections = 0;
if( (error = reader.GetArraySize(ref array_size_quality_sections)) != MetaIoError.SUCCESS ) return error;
// For 5 quality sections the capacity is raised to 5 once. A size already covered by the current
// capacity leaves the list as it is.
if( quality_sections.Capacity < array_size_quality_sections ) quality_sections.Capacity = array_size_quality_sections;
for( ;array_size_quality_sections > 0;array_size_quality_sections-- )
{
 var val_quality_sections = new ConfDungeonLockboxQualitySection();
 // A failing element stops the whole read. superset and loot then stay empty, because reset ran
 // first.
 if( (error = val_quality_sections.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoDungeonLockbox.quality_sections.[]', " + error ); return error; }
 quality_sections.Add( val_quality_sections );
}
if( (error = reader.EndArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoDungeonLockbox.quality_sections.EndArray', " + error ); return error; }
if( (error = reader.BeginArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoDungeonLockbox.superset.BeginArray', " + error ); return error; }
int array_size_superset = 0;
if( (error = reader.GetArraySize(ref array_size_superset)) != MetaIoError.SUCCESS ) return error;
if( superset.Capacity < array_size_superset ) superset.Capacity = array_size_superset;
for( ;array_size_superset > 0;array_size_superset-- )
{
 var val_superset = new ConfDungeonLockboxSuperset();
 if( (error = val_superset.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoDungeonLockbox.superset.[]', " + error ); return error; }
 superset.Add( val_superset );
}
if( (error = reader.EndArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoDungeonLockbox.superset.EndArray', " + error ); return error; }
// Each loot entry is a ConfDungeonLockboxLoot, which reads its own level and its nested section
// list inside this array.
if( (error = reader.BeginArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoDungeonLockbox.loot.BeginArray', " + error ); return error; }
int array_size_loot = 0;
if( (error = reader.GetArraySize(ref array_size_loot)) != MetaIoError.SUCCESS ) return error;
if( loot.Capacity < array_size_loot ) loot.Capacity = array_size_loot;
for( ;array_size_loot > 0;array_size_loot-- )
{
 var val_loot = new ConfDungeonLockboxLoot();
 if( (error = val_loot.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoDungeonLockbox.loot.[]', " + error ); return error; }
 loot.Add( val_loot );
}
if( (error = reader.EndArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoDungeonLockbox.loot.EndArray', " + error ); return error; }
return error;
}
/// <summary>
/// Must equal the number of values writeFields emits, because write uses it to size the outer
/// array. That is the three lists here plus the base fields, which are 28.
/// </summary>
public new int getFieldsCount() { return 31;}
public void copyFrom(ProtoDungeonLockbox other)
{
// reset runs before base.copyFrom so the lists start empty. The loops below then append a fresh
// copy of every source element instead of adding to old contents.
reset();
base.copyFrom( other );
for( int i = 0; other.quality_sections != null && i < other.quality_sections.Count;i ++ )
{
var members_quality_sections = new ConfDungeonLockboxQualitySection();
members_quality_sections.copyFrom( other.quality_sections[i] );
quality_sections.Add( members_quality_sections );
}
for( int i = 0; other.superset != null && i < other.superset.Count;i ++ )
{
var members_superset = new ConfDungeonLockboxSuperset();
members_superset.copyFrom( other.superset[i] );
superset.Add( members_superset );
}
// Each ConfDungeonLockboxLoot copy builds new section objects for its own list, so no loot data is
// shared with other.
for( int i = 0; other.loot != null && i < other.loot.Count;i ++ )
{
var members_loot = new ConfDungeonLockboxLoot();
members_loot.copyFrom( other.loot[i] );
loot.Add( members_loot );
}
}
}

}
