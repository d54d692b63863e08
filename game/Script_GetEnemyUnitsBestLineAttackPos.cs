/*
 * Serializable script record that extends ScriptBase with a float radius and a ConfVarName var,
 * and implements IMetaStruct. On the wire var comes before radius, the reverse of the declaration
 * order, after the ScriptBase fields, and readFields must read in that same order. Any step that
 * fails returns its code at once.
 */
namespace game
{
public class Script_GetEnemyUnitsBestLineAttackPos: ScriptBase, IMetaStruct
{
	public Script_GetEnemyUnitsBestLineAttackPos() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 149411975u ;
//#endregion
//#region PUBLIC_FIELDS
	public float radius ;
	public ConfVarName var = new ConfVarName() ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		// Must stay equal to STATIC_CLASS_ID.
		return 149411975u;
	}
	public string CLASS_NAME()
	{
		return "Script_GetEnemyUnitsBestLineAttackPos";
	}
	public void reset()
	{
		base.reset() ;
		// Reuses var when present and creates one only if it is null, so var.read in readFields
		// always has an object.
		if( var == null ) var  = new ConfVarName() ;
		var.reset();
		radius = 0.0f ;
	}
    public MetaIoError write( IDataWriter writer )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;

        ret = writer.BeginArray( getFieldsCount() );
        if( ret != MetaIoError.SUCCESS )
            return ret ;

        ret = writeFields( writer );
        if( ret != MetaIoError.SUCCESS )
            return ret ;

        return writer.EndArray();
    }

    public MetaIoError writeFields( IDataWriter writer )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;
		ret = base.writeFields( writer );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        // var first, then radius; swapping these would break reading data written with this order.
        ret = var.write( writer );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        ret = writer.WriteFloat( radius );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        return ret ;
    }

    public MetaIoError read( IDataReader reader )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;
        ret = reader.BeginArray() ;
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        ret = readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        ret = reader.EndArray() ;
        if( ret != MetaIoError.SUCCESS )
            return ret ;
        return ret ;
    }

    public MetaIoError readFields( IDataReader reader )
    {
        MetaIoError ret = MetaIoError.SUCCESS ;
        // After reset radius is 0.0f, so a failed var.read leaves radius at 0.0f.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
		ret = var.read( reader );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_GetEnemyUnitsBestLineAttackPos.var', " + ret );
			return ret ;
		}
        ret = reader.ReadFloat( ref radius );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_GetEnemyUnitsBestLineAttackPos.radius', " + ret );
			return ret ;
		}
        return ret ;
    }
    /// <summary>
    /// Two own fields; ScriptBase fields are written but not counted.
    /// </summary>
    public int getFieldsCount() { return 2; }

	public void copyFrom( Script_GetEnemyUnitsBestLineAttackPos other )
	{
		reset();
		base.copyFrom( other );
		var.copyFrom( other.var );
		radius = other.radius ;
	}
//#endregion
} // class Script_GetEnemyUnitsBestLineAttackPos
} // namespace game
