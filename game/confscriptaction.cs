/*
 * Holds two strings and a float, written as three values in one outer array and read back in the
 * same order. readFields resets first, so on a failure the fields after the failing one stay empty
 * or zero. copyFrom copies the three values after a reset.
 */
using MetaLib;

namespace game
{

public class ConfScriptAction : IMetaStruct
{
// params
public string id = string.Empty;
public string trigger = string.Empty;
public float time = 0.0f;

    public ConfScriptAction()
    {
    }

public static uint STATIC_CLASS_ID = 26281785u;
public uint CLASS_ID() { return 26281785u; }
public string CLASS_NAME() { return "ConfScriptAction"; }

public void reset()
{
id = string.Empty;
trigger = string.Empty;
time = 0.0f;
}

public MetaIoError write(IDataWriter writer)
{ var error = writer.BeginArray( getFieldsCount() ); if( error != MetaIoError.SUCCESS ) return error;
error = writeFields( writer ); if( error != MetaIoError.SUCCESS ) return error;
error = writer.EndArray(); if( error != MetaIoError.SUCCESS ) return error;
return MetaIoError.SUCCESS; }
public MetaIoError writeFields(IDataWriter writer)
{
var error = MetaIoError.SUCCESS;
// The order here (id, trigger, time) must stay in step with readFields and with getFieldsCount's
// 3. Reordering only one side makes every reader assign values to the wrong fields.
if( (error = writer.WriteString(id)) != MetaIoError.SUCCESS ) return error;
if( (error = writer.WriteString(trigger)) != MetaIoError.SUCCESS ) return error;
if( (error = writer.WriteFloat(time)) != MetaIoError.SUCCESS ) return error;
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
if( (error = reader.ReadString(ref id)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfScriptAction.id', " + error ); return error; }
if( (error = reader.ReadString(ref trigger)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfScriptAction.trigger', " + error ); return error; }
if( (error = reader.ReadFloat(ref time)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfScriptAction.time', " + error ); return error; }
return error;
}
public int getFieldsCount() { return 3;}
/// <summary>
/// The strings are shared by reference, which is harmless because .NET strings are immutable. A
/// null other throws NullReferenceException.
/// </summary>
public void copyFrom(ConfScriptAction other)
{
reset();
id = other.id;
trigger = other.trigger;
time = other.time;
}
}

}
