/*
 * Pairs an EnumGroundType with a ConfSound and serializes them as two values: the enum as an int,
 * and the sound as its own nested structure. readFields resets first, then reads both in write
 * order. copyFrom copies the enum and copies the sound's contents into this object's existing
 * ConfSound instance.
 */
using MetaLib;

namespace game
{

public class ConfStepSound : IMetaStruct
{
// params
public EnumGroundType ground;
public ConfSound sound = new ConfSound();

    public ConfStepSound()
    {
    }

public static uint STATIC_CLASS_ID = 95032912u;
public uint CLASS_ID() { return 95032912u; }
public string CLASS_NAME() { return "ConfStepSound"; }

public void reset()
{
// LAND is the reset value, so a freshly reset entry, or one whose ground read failed, reports that
// ground type.
ground = EnumGroundType.LAND;
// A null sound is replaced before it is reset. This keeps sound non-null for writeFields,
// readFields and copyFrom, which call into it without a null check.
if( sound == null ) sound = new ConfSound();
sound.reset();
}

public MetaIoError write(IDataWriter writer)
{ var error = writer.BeginArray( getFieldsCount() ); if( error != MetaIoError.SUCCESS ) return error;
error = writeFields( writer ); if( error != MetaIoError.SUCCESS ) return error;
error = writer.EndArray(); if( error != MetaIoError.SUCCESS ) return error;
return MetaIoError.SUCCESS; }
public MetaIoError writeFields(IDataWriter writer)
{
var error = MetaIoError.SUCCESS;
if( (error = writer.WriteI32((int)ground)) != MetaIoError.SUCCESS ) return error;
if( (error = sound.write( writer )) != MetaIoError.SUCCESS ) return error;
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
int enum_ground = 0;
if( (error = reader.ReadI32(ref enum_ground)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfStepSound.ground', " + error ); return error; }
// The cast accepts any int, so values with no named member pass through unchanged.
ground = (EnumGroundType)enum_ground;
if( (error = sound.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfStepSound.sound', " + error ); return error; }
return error;
}
public int getFieldsCount() { return 2;}
public void copyFrom(ConfStepSound other)
{
reset();
ground = other.ground;
sound.copyFrom( other.sound );
}
}

}
