/*
 * Extends ProtoBase with projectile data: three prefab strings, a nested ConfAttackSoundFX, a
 * speed, a damage coefficient and a list of hit scripts. The serialized form is ProtoBase's fields
 * followed by these seven values in declaration order, inside one outer array. hit_script holds
 * ScriptBase objects of varying concrete types, so they go through MetaHelper.writeGeneric and
 * readGeneric, and copyFrom clones each one by its runtime type. The members are declared with
 * new, so a call through a ProtoBase-typed reference runs the base versions.
 */
using MetaLib;

namespace game
{

public class ProtoProjectile : ProtoBase, IMetaStruct
{
// params
public string prefab = string.Empty;
public string prefab_cast = string.Empty;
public string prefab_hit = string.Empty;
public ConfAttackSoundFX sfx = new ConfAttackSoundFX();
public float speed = 0.0f;
/// <summary>
/// Unlike speed, this starts at 1.0 both here and in reset, so a reset or partly read projectile
/// carries 1.0 rather than 0.
/// </summary>
public float damage_coeff = 1.0f;
/// <summary>
/// Elements may be any ScriptBase subclass. writeFields, readFields and copyFrom all handle them by
/// runtime type rather than as plain ScriptBase.
/// </summary>
public System.Collections.Generic.List<ScriptBase> hit_script = new System.Collections.Generic.List<ScriptBase>();

    public ProtoProjectile()
    {
    }

public static uint STATIC_CLASS_ID = 260337384u;
public new uint CLASS_ID() { return 260337384u; }
public new string CLASS_NAME() { return "ProtoProjectile"; }

public new void reset()
{
base.reset();
prefab = string.Empty;
prefab_cast = string.Empty;
prefab_hit = string.Empty;
if( sfx == null ) sfx = new ConfAttackSoundFX();
sfx.reset();
speed = 0.0f;
damage_coeff = 1.0f;
if( hit_script == null ) hit_script = new System.Collections.Generic.List<ScriptBase>();
hit_script.Clear();
}

public new MetaIoError write(IDataWriter writer)
{ var error = writer.BeginArray( getFieldsCount() ); if( error != MetaIoError.SUCCESS ) return error;
error = writeFields( writer ); if( error != MetaIoError.SUCCESS ) return error;
error = writer.EndArray(); if( error != MetaIoError.SUCCESS ) return error;
return MetaIoError.SUCCESS; }
public new MetaIoError writeFields(IDataWriter writer)
{
var error = MetaIoError.SUCCESS;
if( (error = base.writeFields(writer)) != MetaIoError.SUCCESS ) return error;
if( (error = writer.WriteString(prefab)) != MetaIoError.SUCCESS ) return error;
if( (error = writer.WriteString(prefab_cast)) != MetaIoError.SUCCESS ) return error;
if( (error = writer.WriteString(prefab_hit)) != MetaIoError.SUCCESS ) return error;
// sfx is written as one nested structure through its own write. It counts as a single value among
// the seven.
if( (error = sfx.write( writer )) != MetaIoError.SUCCESS ) return error;
if( (error = writer.WriteFloat(speed)) != MetaIoError.SUCCESS ) return error;
if( (error = writer.WriteFloat(damage_coeff)) != MetaIoError.SUCCESS ) return error;
if( (error = writer.BeginArray( hit_script != null ? hit_script.Count : 0 )) != MetaIoError.SUCCESS ) return error;
for( int i = 0;hit_script != null && i < hit_script.Count;i ++ )
{
 // Elements go through MetaHelper.writeGeneric instead of their own write. readFields pairs this
 // with MetaHelper.readGeneric.
 if( (error = MetaHelper.writeGeneric( writer, hit_script[ i ] )) != MetaIoError.SUCCESS ) return error;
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
if( (error = reader.ReadString(ref prefab)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoProjectile.prefab', " + error ); return error; }
if( (error = reader.ReadString(ref prefab_cast)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoProjectile.prefab_cast', " + error ); return error; }
if( (error = reader.ReadString(ref prefab_hit)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoProjectile.prefab_hit', " + error ); return error; }
if( (error = sfx.read( reader )) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoProjectile.sfx', " + error ); return error; }
if( (error = reader.ReadFloat(ref speed)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoProjectile.speed', " + error ); return error; }
if( (error = reader.ReadFloat(ref damage_coeff)) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoProjectile.damage_coeff', " + error ); return error; }
if( (error = reader.BeginArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoProjectile.hit_script.BeginArray', " + error ); return error; }
int array_size_hit_script = 0;
if( (error = reader.GetArraySize(ref array_size_hit_script)) != MetaIoError.SUCCESS ) return error;
if( hit_script.Capacity < array_size_hit_script ) hit_script.Capacity = array_size_hit_script;
for( ;array_size_hit_script > 0;array_size_hit_script-- )
{
 var val_hit_script = new ScriptBase();
 // The object readGeneric returns is cast to ScriptBase, and a result of another type would throw
 // InvalidCastException. A null result or an error ends the read without a log line, unlike the
 // other fields.
 if( (val_hit_script = (ScriptBase)MetaHelper.readGeneric( reader, ref error )) == null || error != MetaIoError.SUCCESS ) { return error; }
 hit_script.Add( val_hit_script );
}
if( (error = reader.EndArray()) != MetaIoError.SUCCESS ) { MetaHelper.LogError( "Failed read 'ProtoProjectile.hit_script.EndArray', " + error ); return error; }
return error;
}
/// <summary>
/// Seven fields here plus ProtoBase's five. Must match
/// writeFields, because write uses it to size the outer array.
/// </summary>
public new int getFieldsCount() { return 12;}
public void copyFrom(ProtoProjectile other)
{
reset();
// base.copyFrom follows this class's reset, so both the inherited and the own fields start from
// reset values before copying.
base.copyFrom( other );
prefab = other.prefab;
prefab_cast = other.prefab_cast;
prefab_hit = other.prefab_hit;
sfx.copyFrom( other.sfx );
speed = other.speed;
damage_coeff = other.damage_coeff;
for( int i = 0; other.hit_script != null && i < other.hit_script.Count;i ++ )
{
// Activator.CreateInstance builds an object of the element's runtime type, which needs a public
// parameterless constructor. The dynamic call then binds at run time to the copyFrom overload for
// that exact type, rather than to a ScriptBase-only copy.
var members_hit_script = (ScriptBase)System.Activator.CreateInstance(other.hit_script[i].GetType());
((dynamic)members_hit_script).copyFrom((dynamic)other.hit_script[i]);
hit_script.Add( members_hit_script );
}
}
}

}
