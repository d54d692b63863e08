/*
 * Serializable script record that extends ScriptBase with a ConfVarName var and an unsigned
 * base_level, implementing IMetaStruct for write, read, reset and copy. Both field methods handle
 * the ScriptBase fields first, then var, then base_level, and return the first non-success code.
 * base_level starts at 1, not 0, both on construction and after reset.
 */
namespace game
{
public class Script_CalcShortLocationUnitsLevel: ScriptBase, IMetaStruct
{
	public Script_CalcShortLocationUnitsLevel() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 80180625u ;
//#endregion
//#region PUBLIC_FIELDS
	public ConfVarName var = new ConfVarName() ;
	public uint base_level = 1 ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		// Returns the same literal as STATIC_CLASS_ID.
		return 80180625u;
	}
	public string CLASS_NAME()
	{
		return "Script_CalcShortLocationUnitsLevel";
	}
	public void reset()
	{
		base.reset() ;
		if( var == null ) var  = new ConfVarName() ;
		var.reset();
		// 1 matches the field initializer; readFields resets first, so a failed read of base_level
		// leaves 1 rather than 0.
		base_level = 1 ;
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
        // var serializes itself through the shared writer, so its encoding lands between the
        // ScriptBase fields and base_level.
        ret = var.write( writer );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        ret = writer.WriteU32( base_level );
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
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
		ret = var.read( reader );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_CalcShortLocationUnitsLevel.var', " + ret );
			return ret ;
		}
        ret = reader.ReadU32( ref base_level );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_CalcShortLocationUnitsLevel.base_level', " + ret );
			return ret ;
		}
        return ret ;
    }
    /// <summary>
    /// Two own fields; the ScriptBase fields are written but not counted.
    /// </summary>
    public int getFieldsCount() { return 2; }

	public void copyFrom( Script_CalcShortLocationUnitsLevel other )
	{
		// reset first, then base.copyFrom, then the own fields; var is copied into the existing
		// instance, not replaced.
		reset();
		base.copyFrom( other );
		var.copyFrom( other.var );
		base_level = other.base_level ;
	}
//#endregion
} // class Script_CalcShortLocationUnitsLevel
} // namespace game
