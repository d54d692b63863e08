/*
 * Serializable script record that extends ScriptBase with one ConfVarName, var, and implements
 * IMetaStruct for write, read, reset and copy. write and read frame an array around the ScriptBase
 * fields followed by var. readFields resets before decoding, so defaults stand in for anything not
 * read.
 */
namespace game
{
public class Script_SaveActiveArena: ScriptBase, IMetaStruct
{
	public Script_SaveActiveArena() {}
//#region STATIC_FIELDS
	public static uint STATIC_CLASS_ID = 94573417u ;
//#endregion
//#region PUBLIC_FIELDS
	public ConfVarName var = new ConfVarName() ;
//#endregion
//#region PUBLIC_METHODS
	public uint CLASS_ID()
	{
		return 94573417u;
	}
	public string CLASS_NAME()
	{
		return "Script_SaveActiveArena";
	}
	public void reset()
	{
		base.reset() ;
		// Keeps the current var and resets it, creating one only when the field is null.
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
        // var encodes itself through the same writer, right after the ScriptBase fields.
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
        reset();
        ret = base.readFields( reader );
        if( ret != MetaIoError.SUCCESS )
            return ret ;
		ret = var.read( reader );
		if( ret !=  MetaIoError.SUCCESS )
		{
			// The log names the failing field and appends the MetaIoError code.
			MetaHelper.LogError( "Failed read 'Script_SaveActiveArena.var', " + ret );
			return ret ;
		}
        return ret ;
    }
    /// <summary>
    /// Counts var only.
    /// </summary>
    public int getFieldsCount() { return 1; }

	public void copyFrom( Script_SaveActiveArena other )
	{
		reset();
		base.copyFrom( other );
		// Copied into the existing var through ConfVarName.copyFrom, not by sharing other.var.
		var.copyFrom( other.var );
	}
//#endregion
} // class Script_SaveActiveArena
} // namespace game
