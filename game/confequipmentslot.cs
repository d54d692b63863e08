/*
 * Describes one equipment slot as an enum value, two strings and a nested ConfTransform. All four
 * are serialized in that fixed order inside one outer array. Nothing on the wire names the fields,
 * so readFields must consume exactly what writeFields emits, field for field. copyFrom resets and
 * then copies each value.
 */
using MetaLib;

namespace game
{

public class ConfEquipmentSlot : IMetaStruct
{
// params
public EnumEquipmentSlot name;
public string bone = string.Empty;
public ConfTransform transform = new ConfTransform();
public string as_body_part = string.Empty;

    public ConfEquipmentSlot()
    {
    }

public static uint STATIC_CLASS_ID = 119009228u;
public uint CLASS_ID() { return 119009228u; }
public string CLASS_NAME() { return "ConfEquipmentSlot"; }

public void reset()
{
name = EnumEquipmentSlot.none;
bone = string.Empty;
// reset swaps in a new ConfTransform instead of clearing the existing one, so anything still
// holding the old instance keeps its values. copyFrom then fills this new instance.
transform = new ConfTransform();
transform.reset();
as_body_part = string.Empty;
}

public MetaIoError write(IDataWriter writer)
{ var error = writer.BeginArray( getFieldsCount() ); if( error != MetaIoError.SUCCESS ) return error;
error = writeFields( writer ); if( error != MetaIoError.SUCCESS ) return error;
error = writer.EndArray(); if( error != MetaIoError.SUCCESS ) return error;
return MetaIoError.SUCCESS; }
public MetaIoError writeFields(IDataWriter writer)
{
var error = MetaIoError.SUCCESS;
// The enum travels as its underlying int.
if( (error = writer.WriteI32((int)name)) != MetaIoError.SUCCESS ) return error;
if( (error = writer.WriteString(bone)) != MetaIoError.SUCCESS ) return error;
if( (error = transform.write( writer )) != MetaIoError.SUCCESS ) return error;
if( (error = writer.WriteString(as_body_part)) != MetaIoError.SUCCESS ) return error;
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
int enum_name = 0;
if( (error = reader.ReadI32(ref enum_name)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfEquipmentSlot.name', " + error ); return error; }
// The cast accepts any int, so a number with no named EnumEquipmentSlot member is kept as that raw
// value rather than rejected.
name = (EnumEquipmentSlot)enum_name;
if( (error = reader.ReadString(ref bone)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfEquipmentSlot.bone', " + error ); return error; }
if( (error = transform.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfEquipmentSlot.transform', " + error ); return error; }
if( (error = reader.ReadString(ref as_body_part)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ConfEquipmentSlot.as_body_part', " + error ); return error; }
return error;
}
/// <summary>
/// The count is four: name, bone, the transform as one nested value, and as_body_part. It must
/// match writeFields, because write sizes the outer array with it.
/// </summary>
public int getFieldsCount() { return 4;}
public void copyFrom(ConfEquipmentSlot other)
{
reset();
name = other.name;
bone = other.bone;
transform.copyFrom( other.transform );
as_body_part = other.as_body_part;
}
}

}
