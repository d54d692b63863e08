/*
 * Serializable script record that extends ScriptBase with a float radius and a ConfVarName var,
 * and implements IMetaStruct for write, read, reset and copy. writeFields and readFields put the
 * ScriptBase fields first, then var, then radius, though radius is declared first. Each method
 * stops at the first non-success MetaIoError and returns it.
 */
namespace game
{
public class Script_GetRandomPosNearPlayer: ScriptBase, IMetaStruct
{
	public Script_GetRandomPosNearPlayer() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 131258197u ;
//#endregion
//#region PUBLIC_FIELDS
	public float radius ;
	public ConfVarName var = new ConfVarName() ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		// Same literal as STATIC_CLASS_ID.
		return 131258197u;
	}
	public string CLASS_NAME()
	{
		return "Script_GetRandomPosNearPlayer";
	}
	public void reset()
	{
		base.reset() ;
		// var is reset in place and recreated only when null, so its instance survives resets.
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
        ret = var.write( writer );
		if( ret !=  MetaIoError.SUCCESS )
			return ret ;
        // radius is written as a float after var; readFields must read them in this order.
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
        // reset first: a failure on radius leaves it at 0.0f while var keeps what it read.
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
		ret = var.read( reader );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_GetRandomPosNearPlayer.var', " + ret );
			return ret ;
		}
        ret = reader.ReadFloat( ref radius );
		if( ret !=  MetaIoError.SUCCESS )
		{
			MetaHelper.LogError( "Failed read 'Script_GetRandomPosNearPlayer.radius', " + ret );
			return ret ;
		}
        return ret ;
    }
    /// <summary>
    /// Counts var and radius only.
    /// </summary>
    public int getFieldsCount() { return 2; }

	public void copyFrom( Script_GetRandomPosNearPlayer other )
	{
		// reset, then ScriptBase's copy, then var into the existing instance and radius by value.
		reset();
		base.copyFrom( other );
		var.copyFrom( other.var );
		radius = other.radius ;
	}
//#endregion
} // class Script_GetRandomPosNearPlayer
} // namespace game
