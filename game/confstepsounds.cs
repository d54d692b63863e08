/*
 * Keeps two independent ordered lists of ConfStepSound, left and right. They are serialized as two
 * nested arrays, left first, inside one outer array. Each array carries its element count followed
 * by that many ConfStepSound structures, and each element is written and read through its own
 * write and read. readFields rebuilds both lists from a reset state. copyFrom deep-copies every
 * element into new objects, so the source and the copy can be edited separately.
 */
using MetaLib;

namespace game
{

public class ConfStepSounds : IMetaStruct
{
// params
public System.Collections.Generic.List<ConfStepSound> left = new System.Collections.Generic.List<ConfStepSound>();
public System.Collections.Generic.List<ConfStepSound> right = new System.Collections.Generic.List<ConfStepSound>();

    public ConfStepSounds()
    {
    }

public static uint STATIC_CLASS_ID = 10499305u;
public uint CLASS_ID() { return 10499305u; }
public string CLASS_NAME() { return "ConfStepSounds"; }

public void reset()
{
if( left == null ) left = new System.Collections.Generic.List<ConfStepSound>();
left.Clear();
if( right == null ) right = new System.Collections.Generic.List<ConfStepSound>();
right.Clear();
}

public MetaIoError write(IDataWriter writer)
{ var error = writer.BeginArray( getFieldsCount() ); if( error != MetaIoError.SUCCESS ) return error;
error = writeFields( writer ); if( error != MetaIoError.SUCCESS ) return error;
error = writer.EndArray(); if( error != MetaIoError.SUCCESS ) return error;
return MetaIoError.SUCCESS; }
public MetaIoError writeFields(IDataWriter writer)
{
var error = MetaIoError.SUCCESS;
// The count written must match the elements that follow. A null list writes 0, and the loop's null
// check then writes nothing.
if( (error = writer.BeginArray( left != null ? left.Count : 0 )) != MetaIoError.SUCCESS ) return error;
for( int i = 0;left != null && i < left.Count;i ++ )
{
 if( (error = left[ i ].write( writer )) != MetaIoError.SUCCESS ) return error;
}
if( (error = writer.EndArray()) != MetaIoError.SUCCESS ) return error;
if( (error = writer.BeginArray( right != null ? right.Count : 0 )) != MetaIoError.SUCCESS ) return error;
for( int i = 0;right != null && i < right.Count;i ++ )
{
 if( (error = right[ i ].write( writer )) != MetaIoError.SUCCESS ) return error;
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
reset();
if( (error = reader.BeginArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfStepSounds.left.BeginArray', " + error ); return error; }
int array_size_left = 0;
// GetArraySize reports how many elements the array just opened holds. For example, a size of 3
// runs the loop three times, each time creating a new ConfStepSound and reading one nested
// structure into it.
if( (error = reader.GetArraySize(ref array_size_left)) != MetaIoError.SUCCESS ) return error;
if( left.Capacity < array_size_left ) left.Capacity = array_size_left;
for( ;array_size_left > 0;array_size_left-- )
{
 var val_left = new ConfStepSound();
 // On an element failure the method returns at once. left keeps the elements already added, and
 // right stays empty from reset.
 if( (error = val_left.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfStepSounds.left.[]', " + error ); return error; }
 left.Add( val_left );
}
if( (error = reader.EndArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfStepSounds.left.EndArray', " + error ); return error; }
// right is read only after left's array is closed, mirroring the write order. Swapping the order
// on one side only would load left data into right.
if( (error = reader.BeginArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfStepSounds.right.BeginArray', " + error ); return error; }
int array_size_right = 0;
if( (error = reader.GetArraySize(ref array_size_right)) != MetaIoError.SUCCESS ) return error;
if( right.Capacity < array_size_right ) right.Capacity = array_size_right;
for( ;array_size_right > 0;array_size_right-- )
{
 var val_right = new ConfStepSound();
 if( (error = val_right.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfStepSounds.right.[]', " + error ); return error; }
 right.Add( val_right );
}
if( (error = reader.EndArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfStepSounds.right.EndArray', " + error ); return error; }
return error;
}
public int getFieldsCount() { return 2;}
public void copyFrom(ConfStepSounds other)
{
reset();
// New elements are built and filled through copyFrom, so neither the lists nor their entries are
// shared with other. A null source list gives an empty list here.
for( int i = 0; other.left != null && i < other.left.Count;i ++ )
{
var members_left = new ConfStepSound();
members_left.copyFrom( other.left[i] );
left.Add( members_left );
}
for( int i = 0; other.right != null && i < other.right.Count;i ++ )
{
var members_right = new ConfStepSound();
members_right.copyFrom( other.right[i] );
right.Add( members_right );
}
}
}

}
