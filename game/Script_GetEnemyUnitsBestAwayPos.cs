/*
 * Serializable script record that extends ScriptBase with a single ConfVarName, var, and
 * implements IMetaStruct for write, read, reset and copy. The array written holds the ScriptBase
 * fields and then var, and readFields expects the same order.
 */
namespace game
{
public class Script_GetEnemyUnitsBestAwayPos: ScriptBase, IMetaStruct
{
	public Script_GetEnemyUnitsBestAwayPos() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 56021369u ;
//#endregion
//#region PUBLIC_FIELDS
	public ConfVarName var = new ConfVarName() ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		// Same literal as STATIC_CLASS_ID.
		return 56021369u;
	}
	public string CLASS_NAME()
	{
		return "Script_GetEnemyUnitsBestAwayPos";
	}
	public void reset()
	{
		base.reset() ;
		// The existing var is reused and reset; only a null field gets a new ConfVarName, so later
		// var.read and var.copyFrom calls have an instance to work on.
		if( var == null ) var  = new ConfVarName() ;
		var.reset();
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
        ret = var.write( writer );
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
        // reset first, so var.read starts from the reset state instead of old data.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
		ret = var.read( reader );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_GetEnemyUnitsBestAwayPos.var', " + ret );
			return ret ;
		}
        return ret ;
    }
    /// <summary>
    /// Counts var only, not the ScriptBase fields.
    /// </summary>
    public int getFieldsCount() { return 1; }

	public void copyFrom( Script_GetEnemyUnitsBestAwayPos other )
	{
		reset();
		base.copyFrom( other );
		// Copies into this object's own var rather than taking other.var's reference.
		var.copyFrom( other.var );
	}
//#endregion
} // class Script_GetEnemyUnitsBestAwayPos
} // namespace game
