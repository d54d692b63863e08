/*
 * Serializable script record that extends ScriptBase with a ConfVarName var and two floats, delta
 * and delta_cap, and implements IMetaStruct. The fields go on the wire as var, delta, delta_cap,
 * which differs from their declaration order; writeFields and readFields must keep that wire order
 * in step. delta_cap defaults to 10.0f both at construction and after reset.
 */
namespace game
{
public class Script_CalcCoopChestUnitsLevel: ScriptBase, IMetaStruct
{
	public Script_CalcCoopChestUnitsLevel() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 181700902u ;
//#endregion
//#region PUBLIC_FIELDS
	public float delta ;
	public ConfVarName var = new ConfVarName() ;
	/// <summary>
	/// Same 10.0f as in reset, so a new object and a reset one agree.
	/// </summary>
	public float delta_cap = 10.0f ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		return 181700902u;
	}
	public string CLASS_NAME()
	{
		return "Script_CalcCoopChestUnitsLevel";
	}
	public void reset()
	{
		base.reset() ;
		// var is kept and reset in place; a new ConfVarName is made only when the field has been
		// set to null.
		if( var == null ) var  = new ConfVarName() ;
		var.reset();
		delta = 0.0f ;
		delta_cap = 10.0f ;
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
        ret = writer.WriteFloat( delta );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        ret = writer.WriteFloat( delta_cap );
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
        // Because reset runs first, a read that fails on delta leaves delta at 0.0f and delta_cap
        // at 10.0f, with var already filled.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
		ret = var.read( reader );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_CalcCoopChestUnitsLevel.var', " + ret );
			return ret ;
		}
        ret = reader.ReadFloat( ref delta );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_CalcCoopChestUnitsLevel.delta', " + ret );
			return ret ;
		}
        ret = reader.ReadFloat( ref delta_cap );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_CalcCoopChestUnitsLevel.delta_cap', " + ret );
			return ret ;
		}
        return ret ;
    }
    /// <summary>
    /// Three own fields; ScriptBase fields are not part of this count.
    /// </summary>
    public int getFieldsCount() { return 3; }

	public void copyFrom( Script_CalcCoopChestUnitsLevel other )
	{
		reset();
		base.copyFrom( other );
		// var is filled through ConfVarName.copyFrom, so this object keeps its own var instance
		// rather than sharing other.var.
		var.copyFrom( other.var );
		delta = other.delta ;
		delta_cap = other.delta_cap ;
	}
//#endregion
} // class Script_CalcCoopChestUnitsLevel
} // namespace game
